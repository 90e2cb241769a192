using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    /// <summary>
    /// The site's application class. The original host found files whatever the case of the path,
    /// and the code relies on it (IndexLogout.aspx, Indexlogout.aspx, adminpage.aspx ...): a request
    /// for a file that isn't there goes to the file whose path matches it case-insensitively.
    /// Mono's GridView draws its footer row by ShowFooter alone, while the pages show and hide it by
    /// FooterRow.Visible, as the framework honours: before a page renders, each grid's ShowFooter
    /// follows its footer row.
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.PhysicalPath;
            if (File.Exists(path) || Directory.Exists(path)) return;
            string found = Request.PhysicalApplicationPath.TrimEnd('/', '\\');
            string url = "~";
            foreach (string part in Request.AppRelativeCurrentExecutionFilePath.Substring(2).Split('/'))
            {
                if (part.Length == 0) continue;
                string match = Directory.Exists(found)
                    ? Directory.EnumerateFileSystemEntries(found).Select(Path.GetFileName)
                        .FirstOrDefault(n => string.Equals(n, part, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (match == null) return;
                found = Path.Combine(found, match);
                url += "/" + match;
            }
            Context.RewritePath(url, Request.PathInfo, Request.QueryString.ToString());
        }

        protected void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            Page page = Context.Handler as Page;
            if (page != null) page.PreRenderComplete += (s, a) => FooterAsShown(page);
        }

        static void FooterAsShown(Control control)
        {
            GridView grid = control as GridView;
            if (grid != null && grid.FooterRow != null) grid.ShowFooter = grid.FooterRow.Visible;
            foreach (Control child in control.Controls)
                if (child.Visible) FooterAsShown(child);
        }
    }
}
