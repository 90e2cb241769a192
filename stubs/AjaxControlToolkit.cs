// Stand-in for AjaxControlToolkit (the ASP.NET AJAX Control Toolkit), which is not served for Mono.
// Only the controls the code names, with the properties their markup sets. They do their work plainly:
// extenders act on their target through a small startup script or an HTML attribute (a filter on the
// keys a text box takes, a placeholder, a popup panel shown and hidden), the tab container shows one
// panel at a time and posts back its active tab, and the line chart draws its series as inline SVG.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>Base of the extenders: a control without markup of its own that acts on TargetControlID.</summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }
        /// <summary>
        /// No extender here registers a client object under BehaviorID, so page script that looks
        /// one up with $find gets null, while the toolkit registers each extender's behavior under
        /// that ID.
        /// </summary>
        public string BehaviorID { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>Finds a control by ID the way the toolkit does: in the naming container, then upwards.</summary>
        protected Control FindTarget(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            for (Control c = NamingContainer; c != null; c = c.NamingContainer)
            {
                Control found = c.FindControl(id);
                if (found != null) return found;
            }
            return null;
        }

        protected string ClientIdOf(string id)
        {
            Control c = FindTarget(id);
            return c != null ? c.ClientID : id;
        }

        protected void RegisterScript(string script)
        {
            ScriptManager.RegisterStartupScript(this, typeof(ExtenderControlBase), ClientID, script, true);
        }

        protected static string Js(string s)
        {
            return "'" + HttpUtility.JavaScriptStringEncode(s ?? "") + "'";
        }
    }

    /// <summary>The toolkit's script manager; Mono's ScriptManager does its work.</summary>
    public class ToolkitScriptManager : ScriptManager
    {
        /// <summary>
        /// CombineScripts is stored and never read; the toolkit's manager uses it to merge its
        /// script files into one download.
        /// </summary>
        public bool CombineScripts { get; set; }
    }

    /// <summary>Date box helper: the date is typed into the target text box in Format; shows the format as placeholder.</summary>
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format { get; set; } = "d";
        public string PopupButtonID { get; set; }
        public string CssClass { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? SelectedDate { get; set; }
        public FirstDayOfWeek FirstDayOfWeek { get; set; } = FirstDayOfWeek.Default;
        public string PopupPosition { get; set; }
        public bool Animated { get; set; } = true;
        public string TodaysDateFormat { get; set; }
        public string DaysModeTitleFormat { get; set; }
        public string OnClientDateSelectionChanged { get; set; }

        /// <summary>
        /// No calendar pops up here. The box only gets the date pattern as its placeholder and
        /// SelectedDate as its text, and StartDate, EndDate, PopupButtonID and
        /// OnClientDateSelectionChanged have no effect, whereas the toolkit opens a calendar to
        /// click.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            TextBox box = FindTarget(TargetControlID) as TextBox;
            if (box == null || !Enabled) return;
            string pattern = Format == "d" ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : Format;
            if (string.IsNullOrEmpty(box.Attributes["placeholder"])) box.Attributes["placeholder"] = pattern;
            if (SelectedDate.HasValue && box.Text.Length == 0) box.Text = SelectedDate.Value.ToString(pattern);
        }
    }

    [Flags]
    public enum FilterTypes { Custom = 1, Numbers = 2, UppercaseLetters = 4, LowercaseLetters = 8 }

    public enum FilterModes { ValidChars = 1, InvalidChars = 2 }

    /// <summary>Lets the target text box take only the characters FilterType/ValidChars allow (or refuses InvalidChars).</summary>
    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilterTypes FilterType { get; set; } = FilterTypes.Custom;
        public FilterModes FilterMode { get; set; } = FilterModes.ValidChars;
        public string ValidChars { get; set; } = "";
        public string InvalidChars { get; set; } = "";
        /// <summary>
        /// FilterInterval is never read here; in the toolkit it is the interval in milliseconds at
        /// which the box's contents are filtered.
        /// </summary>
        public int FilterInterval { get; set; } = 250;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!Enabled || FindTarget(TargetControlID) == null) return;
            string chars = "", deny = "false";
            if (FilterMode == FilterModes.InvalidChars)
            {
                chars = InvalidChars ?? "";
                deny = "true";
            }
            else
            {
                if ((FilterType & FilterTypes.Numbers) != 0) chars += "0123456789";
                if ((FilterType & FilterTypes.UppercaseLetters) != 0) chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                if ((FilterType & FilterTypes.LowercaseLetters) != 0) chars += "abcdefghijklmnopqrstuvwxyz";
                if ((FilterType & FilterTypes.Custom) != 0) chars += ValidChars ?? "";
            }
            RegisterScript("(function(){var t=document.getElementById(" + Js(ClientIdOf(TargetControlID)) + "),c=" + Js(chars) + ",d=" + deny + ";" +
                "if(!t)return;function ok(ch){return (c.indexOf(ch)<0)==d;}" +
                "t.addEventListener('keypress',function(e){var k=e.key||String.fromCharCode(e.which);" +
                "if(e.ctrlKey||e.altKey||e.metaKey||k.length!=1)return;if(!ok(k))e.preventDefault();});" +
                "t.addEventListener('input',function(){var v=t.value,o='';for(var i=0;i<v.length;i++)if(ok(v.charAt(i)))o+=v.charAt(i);if(o!=v)t.value=o;});})();");
        }
    }

    /// <summary>Shows PopupControlID over the page when the target is clicked or Show() is called; OK/Cancel hide it.</summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        bool shown;

        public string PopupControlID { get; set; }
        public string BackgroundCssClass { get; set; }
        public string OkControlID { get; set; }
        public string CancelControlID { get; set; }
        public string OnOkScript { get; set; }
        public string OnCancelScript { get; set; }
        /// <summary>
        /// DropShadow, PopupDragHandleControlID and RepositionMode are kept but not used, so the
        /// popup here has no shadow, cannot be dragged and is not repositioned, as the toolkit's
        /// can be.
        /// </summary>
        public string PopupDragHandleControlID { get; set; }
        public bool DropShadow { get; set; }
        public int X { get; set; } = -1;
        public int Y { get; set; } = -1;
        public string RepositionMode { get; set; }

        public void Show() { shown = true; }

        public void Hide() { shown = false; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!Enabled) return;
            RegisterScript("(function(){var p=document.getElementById(" + Js(ClientIdOf(PopupControlID)) + ");if(!p)return;" +
                "var b=document.createElement('div');b.className=" + Js(BackgroundCssClass) + ";" +
                "b.style.cssText='position:fixed;left:0;top:0;width:100%;height:100%;z-index:10000;display:none';" +
                "document.body.appendChild(b);" +
                "function show(){b.style.display='block';p.style.display='block';p.style.visibility='visible';p.style.position='fixed';p.style.zIndex=10001;" +
                (X >= 0 && Y >= 0 ? "p.style.left='" + X + "px';p.style.top='" + Y + "px';"
                                  : "p.style.left='50%';p.style.top='50%';p.style.transform='translate(-50%,-50%)';") + "}" +
                "function hide(){b.style.display='none';p.style.display='none';}" +
                "function on(id,f){var c=id&&document.getElementById(id);if(c)c.addEventListener('click',function(e){e.preventDefault();hide();f&&eval(f);});}" +
                "var t=document.getElementById(" + Js(ClientIdOf(TargetControlID)) + ");if(t)t.addEventListener('click',function(e){e.preventDefault();show();});" +
                "on(" + Js(string.IsNullOrEmpty(OkControlID) ? "" : ClientIdOf(OkControlID)) + "," + Js(OnOkScript) + ");" +
                "on(" + Js(string.IsNullOrEmpty(CancelControlID) ? "" : ClientIdOf(CancelControlID)) + "," + Js(OnCancelScript) + ");" +
                (shown ? "show();" : "hide();") + "})();");
        }
    }

    /// <summary>Shows WatermarkText in the empty target text box (as its placeholder).</summary>
    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }
        /// <summary>
        /// WatermarkCssClass is never applied, since the watermark is the browser's placeholder;
        /// the toolkit puts that class on the box while the watermark shows.
        /// </summary>
        public string WatermarkCssClass { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl box = FindTarget(TargetControlID) as WebControl;
            if (box != null && Enabled) box.Attributes["placeholder"] = WatermarkText;
        }
    }

    /// <summary>The callout around a validator's message; the validator shows its own message, so nothing is added.</summary>
    public class ValidatorCalloutExtender : ExtenderControlBase
    {
        public Unit Width { get; set; }
        public string HighlightCssClass { get; set; }
        public string WarningIconImageUrl { get; set; }
        public string CloseImageUrl { get; set; }
        public string CssClass { get; set; }
        public string PopupPosition { get; set; }
    }

    public class TabPanelCollection : List<TabPanel> { }

    /// <summary>Tabs: a row of headers and the active panel; a click shows another panel and, with AutoPostBack, posts back.</summary>
    [ParseChildren(typeof(TabPanel))]
    [PersistChildren(false)]
    public class TabContainer : WebControl, IPostBackDataHandler
    {
        public TabContainer() : base(HtmlTextWriterTag.Div) { }

        public event EventHandler ActiveTabChanged;

        public bool AutoPostBack { get; set; }
        public string OnClientActiveTabChanged { get; set; }
        public ScrollBars ScrollBars { get; set; }

        public int ActiveTabIndex
        {
            get { object o = ViewState["ActiveTabIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        public TabPanelCollection Tabs
        {
            // Tabs is a new list on each get, so adding to it or removing from it leaves the
            // container unchanged, unlike the toolkit's Tabs, which adds or removes tabs.
            get { TabPanelCollection tabs = new TabPanelCollection(); tabs.AddRange(Controls.OfType<TabPanel>()); return tabs; }
        }

        public TabPanel ActiveTab
        {
            get { TabPanelCollection tabs = Tabs; return ActiveTabIndex >= 0 && ActiveTabIndex < tabs.Count ? tabs[ActiveTabIndex] : null; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
                if (AutoPostBack) Page.ClientScript.GetPostBackEventReference(this, "");
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            TabPanelCollection tabs = Tabs;
            // The client handler gets an object whose only member is get_activeTabIndex, and null
            // as its arguments, where the toolkit passes its whole tab container behavior.
            string select = "var h=document.getElementById('" + ClientID + "_state');h.value=i;" +
                "for(var j=0;j<" + tabs.Count + ";j++){var p=document.getElementById('" + ClientID + "_body_'+j);if(p)p.style.display=(j==i)?'block':'none';}" +
                (string.IsNullOrEmpty(OnClientActiveTabChanged) ? "" :
                    "var f=window['" + HttpUtility.JavaScriptStringEncode(OnClientActiveTabChanged) + "'];if(f)f({get_activeTabIndex:function(){return i;}},null);") +
                (AutoPostBack ? "__doPostBack('" + UniqueID + "','');" : "") + "return false;";
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_state\" name=\"" + UniqueID + "\" value=\"" + ActiveTabIndex + "\" />");
            writer.Write("<div class=\"ajax__tab_header\">");
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible) continue;
                writer.Write("<span class=\"" + (i == ActiveTabIndex ? "ajax__tab_active" : "ajax__tab_tab") + "\"><a href=\"#\" onclick=\"var i=" + i + ";" + HttpUtility.HtmlAttributeEncode(select) + "\">");
                writer.Write(HttpUtility.HtmlEncode(tabs[i].HeaderText));
                writer.Write("</a></span> ");
            }
            writer.Write("</div><div class=\"ajax__tab_body\">");
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible) continue;
                writer.Write("<div id=\"" + ClientID + "_body_" + i + "\" style=\"display:" + (i == ActiveTabIndex ? "block" : "none") + "\">");
                tabs[i].RenderControl(writer);
                writer.Write("</div>");
            }
            writer.Write("</div>");
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            int index;
            if (!int.TryParse(postCollection[postDataKey], out index) || index == ActiveTabIndex) return false;
            ActiveTabIndex = index;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            if (ActiveTabChanged != null) ActiveTabChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>One tab: its header text and its content template (whose controls are the page's fields).</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl
    {
        public TabPanel() : base(HtmlTextWriterTag.Div) { }

        public string HeaderText { get; set; }
        /// <summary>
        /// OnClientClick and HeaderTemplate are never used: headers show only HeaderText and a
        /// click runs no panel script, whereas the toolkit renders HeaderTemplate and calls
        /// OnClientClick.
        /// </summary>
        public string OnClientClick { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        [Browsable(false)]
        public ITemplate ContentTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        public ITemplate HeaderTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            if (ContentTemplate != null) ContentTemplate.InstantiateIn(this);
            base.OnInit(e);
        }
    }

    public class LineChartSeries
    {
        public string Name { get; set; }
        public decimal[] Data { get; set; }
        public string LineColor { get; set; }
    }

    public class LineChartSeriesCollection : List<LineChartSeries> { }

    /// <summary>A line chart of Series over CategoriesAxis (comma separated), drawn as inline SVG.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class LineChart : WebControl
    {
        static readonly string[] colors = { "#418CF0", "#FCB441", "#E0400A", "#056492", "#BFBFBF", "#1A3B69", "#FFE382", "#129CDD" };

        public LineChart() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LineChartSeriesCollection Series { get; } = new LineChartSeriesCollection();
        public string CategoriesAxis { get; set; }
        public string ChartTitle { get; set; }
        public string ChartWidth { get; set; } = "300";
        public string ChartHeight { get; set; } = "300";
        /// <summary>
        /// ChartType and the three line colors below are never read, so each series is drawn as its
        /// own line over gray axes, while the toolkit can stack series and color these lines.
        /// </summary>
        public string ChartType { get; set; }
        public string ChartTitleColor { get; set; }
        public string CategoryAxisLineColor { get; set; }
        public string ValueAxisLineColor { get; set; }
        public string BaseLineColor { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string[] cats = (CategoriesAxis ?? "").Split(',');
            int w = int.Parse(ChartWidth, CultureInfo.InvariantCulture), h = int.Parse(ChartHeight, CultureInfo.InvariantCulture);
            const int left = 50, top = 30, right = 20;
            int bottom = 30 + 12 * Series.Count;
            decimal max = Series.Where(s => s.Data != null).SelectMany(s => s.Data).DefaultIfEmpty(0).Max();
            decimal min = Math.Min(0, Series.Where(s => s.Data != null).SelectMany(s => s.Data).DefaultIfEmpty(0).Min());
            if (max == min) max = min + 1;
            int n = Math.Max(cats.Length, Series.Where(s => s.Data != null).Select(s => s.Data.Length).DefaultIfEmpty(0).Max());
            double step = n > 1 ? (w - left - right) / (double)(n - 1) : 0;
            Func<decimal, double> yOf = v => top + (double)(max - v) / (double)(max - min) * (h - top - bottom);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\" font-family=\"Arial\" font-size=\"10\">", w, h);
            if (!string.IsNullOrEmpty(ChartTitle))
                sb.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"{0}\" y=\"16\" text-anchor=\"middle\" font-size=\"12\" fill=\"{2}\">{1}</text>", w / 2, HttpUtility.HtmlEncode(ChartTitle), ChartTitleColor ?? "black");
            sb.AppendFormat(CultureInfo.InvariantCulture, "<line x1=\"{0}\" y1=\"{1}\" x2=\"{0}\" y2=\"{2}\" stroke=\"gray\"/><line x1=\"{0}\" y1=\"{2}\" x2=\"{3}\" y2=\"{2}\" stroke=\"gray\"/>", left, top, h - bottom, w - right);
            sb.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"{0}\" y=\"{1}\" text-anchor=\"end\">{2}</text><text x=\"{0}\" y=\"{3}\" text-anchor=\"end\">{4}</text>", left - 4, top + 4, max, h - bottom, min);
            for (int i = 0; i < cats.Length; i++)
                sb.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"{0:0.#}\" y=\"{1}\" text-anchor=\"middle\">{2}</text>", left + i * step, h - bottom + 14, HttpUtility.HtmlEncode(cats[i]));
            for (int s = 0; s < Series.Count; s++)
            {
                if (Series[s].Data == null) continue;
                string color = Series[s].LineColor ?? colors[s % colors.Length];
                sb.AppendFormat("<polyline fill=\"none\" stroke=\"{0}\" stroke-width=\"2\" points=\"", color);
                for (int i = 0; i < Series[s].Data.Length; i++)
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#},{1:0.#} ", left + i * step, yOf(Series[s].Data[i]));
                sb.Append("\"/>");
                sb.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"{0}\" y=\"{1}\" fill=\"{2}\">{3}</text>", left, h - bottom + 28 + 12 * s, color, HttpUtility.HtmlEncode(Series[s].Name));
            }
            sb.Append("</svg>");
            writer.Write(sb.ToString());
        }
    }
}
