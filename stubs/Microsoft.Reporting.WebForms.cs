// Stand-in for Microsoft.Reporting.WebForms (the SSRS ReportViewer web control), which is not served
// for Mono. It renders the rows of each data source of its LocalReport as a plain HTML table (the .rdlc
// layout is not read). A data source is a ReportDataSource with a Value (DataTable, DataView or any
// list) or with the DataSourceId of a data source control on the page.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode { Local, Remote }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }

        public string Name { get; set; }
        public object Value { get; set; }
        public string DataSourceId { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LocalReport
    {
        public string ReportPath { get; set; }
        public string DisplayName { get; set; }
        public bool EnableExternalImages { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>
        /// Does nothing, because the viewer reads its data sources afresh each time it renders; the
        /// real Refresh makes the report process its data again.
        /// </summary>
        public void Refresh() { }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ReportViewer : WebControl
    {
        public ReportViewer() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>
        /// Remote is not served here, so the data always comes from LocalReport.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }
        /// <summary>
        /// No toolbar is rendered, so these toolbar flags change nothing, unlike the real viewer's
        /// print and export toolbar.
        /// </summary>
        public bool ShowToolBar { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;
        public bool ShowExportControls { get; set; } = true;
        public bool AsyncRendering { get; set; } = true;
        public bool SizeToReportContent { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(LocalReport.DisplayName))
                writer.Write("<h3>" + HttpUtility.HtmlEncode(LocalReport.DisplayName) + "</h3>");
            foreach (ReportDataSource source in LocalReport.DataSources)
                RenderTable(writer, Rows(source));
        }

        IEnumerable Rows(ReportDataSource source)
        {
            object value = source.Value;
            if (value == null && !string.IsNullOrEmpty(source.DataSourceId))
            {
                IDataSource control = NamingContainer.FindControl(source.DataSourceId) as IDataSource;
                if (control == null) throw new HttpException("ReportViewer: no data source control '" + source.DataSourceId + "'.");
                control.GetView("").Select(DataSourceSelectArguments.Empty, data => value = data);
            }
            if (value is DataTable) return ((DataTable)value).DefaultView;
            if (value is DataSet) return ((DataSet)value).Tables[0].DefaultView;
            return value as IEnumerable ?? new object[0];
        }

        static void RenderTable(HtmlTextWriter writer, IEnumerable rows)
        {
            PropertyDescriptorCollection columns = null;
            writer.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">");
            foreach (object row in rows)
            {
                if (columns == null)
                {
                    columns = TypeDescriptor.GetProperties(row);
                    writer.Write("<tr>");
                    foreach (PropertyDescriptor c in columns) writer.Write("<th>" + HttpUtility.HtmlEncode(c.Name) + "</th>");
                    writer.Write("</tr>");
                }
                writer.Write("<tr>");
                foreach (PropertyDescriptor c in columns) writer.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(c.GetValue(row))) + "</td>");
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }
    }
}
