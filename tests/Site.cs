using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

// libgdiplus, which draws the captchas, has crashed the site under concurrent requests: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A browser-like client of the running site: keeps cookies, follows redirects (noting them in <see cref="Hops"/>), posts
/// forms back with their hidden fields (__VIEWSTATE, __EVENTVALIDATION ...) and reads the captcha from its image as a user would.
/// </summary>
public class Site
{
    public static readonly string Root = (Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/') + "/";
    readonly HttpClient http;
    public Uri Url { get; private set; }
    public string Html { get; private set; }
    /// <summary>The paths the last request was redirected to, in order.</summary>
    public List<string> Hops { get; private set; } = new List<string>();

    public Site()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        http.Timeout = TimeSpan.FromMinutes(2);
    }

    public string Get(string path)
    {
        return Read(Send(() => http.GetAsync(Resolve(path)).Result));
    }

    /// <summary>Posts the page's form back as a click on <paramref name="control"/> (a button, image button or link button);
    /// with <paramref name="files"/> (field = file name and content) as multipart/form-data, as a file upload does.</summary>
    public string Post(string control, Dictionary<string, string> fields = null, bool linkButton = false,
        Dictionary<string, Tuple<string, byte[]>> files = null)
    {
        var form = Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase).Cast<Match>()
            .Where(m => Attr(m.Value, "type") == "hidden" && Attr(m.Value, "name") != null)
            .ToDictionary(m => Attr(m.Value, "name"), m => Attr(m.Value, "value") ?? "");
        foreach (var f in fields ?? new Dictionary<string, string>()) form[f.Key] = f.Value;
        if (linkButton) { form["__EVENTTARGET"] = control; form["__EVENTARGUMENT"] = ""; }
        else if (Regex.IsMatch(Html, "<input[^>]*type=\"image\"[^>]*name=\"" + Regex.Escape(control) + "\"")) { form[control + ".x"] = "5"; form[control + ".y"] = "5"; }
        else form[control] = Attr(Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(control) + "\"[^>]*>").Value, "value") ?? control;
        string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Read(Send(() =>
        {
            HttpContent content = new FormUrlEncodedContent(form);
            if (files != null)
            {
                var multipart = new MultipartFormDataContent();
                foreach (var f in form) multipart.Add(new StringContent(f.Value), f.Key);
                foreach (var f in files) multipart.Add(new ByteArrayContent(f.Value.Item2), f.Key, f.Value.Item1);
                content = multipart;
            }
            return http.PostAsync(new Uri(Url, action), content).Result;
        }));
    }

    /// <summary>Sends a request; when the site refuses it as too many (Registration answers 429 and forgotPassword an error page
    /// after 20 requests a minute from one address, counted together), waits the minute out and sends it once more, as a user would.</summary>
    HttpResponseMessage Send(Func<HttpResponseMessage> request)
    {
        var response = request();
        if ((int)response.StatusCode != 429 && !response.Content.ReadAsStringAsync().Result.Contains("Too many requests")) return response;
        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(61));
        return request();
    }

    /// <summary>Signs a member in on Index.aspx.</summary>
    public Site SignIn(string user, string password)
    {
        Get("~/Index.aspx");
        Post("btnLogin", new Dictionary<string, string> { { "txtUserName", user }, { "txtPassword", password } });
        return this;
    }

    /// <summary>Signs a seller in as a member, picks his purchasing group <paramref name="group"/> and signs in to it.</summary>
    public Site SignInToGroup(string user, string password, string group, string pgLogin, string pgPassword)
    {
        SignIn(user, password);
        Post(LinkTarget(group), null, true);
        Post("IbtnLogin", new Dictionary<string, string> { { "txtUsername", pgLogin }, { "txtPassword", pgPassword } });
        return this;
    }

    /// <summary>Posts the form back as the event __doPostBack(<paramref name="target"/>, <paramref name="argument"/>) of a link or grid.</summary>
    public string Event(string target, string argument = "", Dictionary<string, string> fields = null)
    {
        // Post adds a field named after the clicked control: a name no control has keeps it out of the way.
        return Post("__none", new Dictionary<string, string>(fields ?? new Dictionary<string, string>())
            { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = argument });
    }

    /// <summary>Posts back the grid command (Edit$n, Select$n ...) of the link <paramref name="text"/> in the row of <paramref name="key"/>.</summary>
    public string GridCommand(string key, string text, Dictionary<string, string> fields = null, string also = "")
    {
        var m = Regex.Match(Row(key, also), @"__doPostBack\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\)""[^>]*>" + text + "<");
        return Event(m.Groups[1].Value, m.Groups[2].Value, fields);
    }

    /// <summary>The first table row of the page that holds <paramref name="key"/> (and <paramref name="also"/>, when given).</summary>
    public string Row(string key, string also = "")
    {
        return Regex.Matches(Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(key) && m.Value.Contains(also)).Value;
    }

    /// <summary>The posted name of the control <paramref name="id"/> in the row of <paramref name="key"/> (see <see cref="Row"/>).</summary>
    public string RowField(string key, string id, string also = "")
    {
        return Regex.Match(Row(key, also), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
    }

    /// <summary>The posted name (__doPostBack target) of the link button whose id ends in <paramref name="id"/>.</summary>
    public string LinkField(string id)
    {
        return Regex.Match(Html, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;").Groups[1].Value;
    }

    /// <summary>The __doPostBack target of the link button that shows <paramref name="text"/>.</summary>
    public string LinkTarget(string text)
    {
        return Regex.Match(Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\"[^>]*>" + Regex.Escape(text) + "<").Groups[1].Value;
    }

    /// <summary>Posts the form with the captcha read into <paramref name="captchaField"/>; on a misread, again with a new image.</summary>
    public Site PostCaptcha(string control, string captchaField, Dictionary<string, string> fields)
    {
        for (int i = 0; i < 8; i++)
        {
            Post(control, new Dictionary<string, string>(fields) { [captchaField] = Captcha() });
            if (!Html.Contains("Invalid captcha code!")) break;
        }
        return this;
    }

    /// <summary>The posted name of the control whose id ends in <paramref name="id"/> (ctl00$...$id inside a master page).</summary>
    public string Field(string id)
    {
        return Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"").Groups[1].Value;
    }

    /// <summary>Fetches a new captcha image (which sets the code in the session) and reads it.</summary>
    public string Captcha(string path = "~/Forward/CaptchaImage.aspx")
    {
        string jpg = Path.GetTempFileName(), png = jpg + ".png";
        File.WriteAllBytes(jpg, http.GetByteArrayAsync(Resolve(path)).Result);
        Run("convert", jpg + " -shave 3x3 -resize 400% -colorspace gray -threshold 55% -bordercolor white -border 20 " + png);
        string text = Run("tesseract", png + " - --psm 7 -c tessedit_char_whitelist=0123456789abcdef").Trim();
        File.Delete(jpg); File.Delete(png);
        return text;
    }

    /// <summary>Runs a query on the site's database and returns the first column of each row.</summary>
    public static List<string> Query(string sql)
    {
        string db = Environment.GetEnvironmentVariable("DB_NAME") ?? "auction_test";
        return Run("mariadb", "-N -B " + db + " -e \"" + sql.Replace("\"", "\\\"") + "\"")
            .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>The one value (first column) of a query of one row; null when it gives none.</summary>
    public static string One(string sql)
    {
        return Query(sql).SingleOrDefault();
    }

    /// <summary>The MemberId of the member signing in as <paramref name="login"/>.</summary>
    public static string MemberId(string login)
    {
        return One("SELECT MemberId FROM Member WHERE IELoginName = '" + login + "'");
    }

    /// <summary>Form fields from pairs: name, value, name, value ...</summary>
    public static Dictionary<string, string> Fields(params string[] nameValues)
    {
        var fields = new Dictionary<string, string>();
        for (int i = 0; i < nameValues.Length; i += 2) fields[nameValues[i]] = nameValues[i + 1];
        return fields;
    }

    /// <summary>The newest mail to <paramref name="to"/> that the SMTP sink kept in MAIL_DIR (run.sh) since <paramref name="since"/>, or null.</summary>
    public static string Mail(string to, DateTime since)
    {
        string dir = Path.Combine(Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/auction-run-8080/mail", "new");
        return new DirectoryInfo(dir).GetFiles().Where(f => f.LastWriteTimeUtc >= since).OrderByDescending(f => f.LastWriteTimeUtc)
            .Select(f => File.ReadAllText(f.FullName)).FirstOrDefault(m => Regex.IsMatch(m, "^To: .*" + Regex.Escape(to), RegexOptions.Multiline));
    }

    /// <summary>"~/x" is taken from the site's root, other paths from the current page.</summary>
    Uri Resolve(string path)
    {
        return path.StartsWith("~/") ? new Uri(new Uri(Root), path.Substring(2)) : new Uri(Url ?? new Uri(Root), path);
    }

    string Read(HttpResponseMessage response)
    {
        Hops = new List<string>();
        while (new[] { 301, 302, 303 }.Contains((int)response.StatusCode) && Hops.Count < 10)
        {
            var uri = new Uri(response.RequestMessage.RequestUri, response.Headers.Location);
            Hops.Add(uri.AbsolutePath);
            response = http.GetAsync(uri).Result;
        }
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }

    /// <summary>The decoded value of attribute <paramref name="name"/> of the html <paramref name="tag"/>, or null.</summary>
    public static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    static string Run(string file, string args)
    {
        var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }
}
