using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Sends the rows of a GridView, as shown, to the browser as a file (an HTML table that Excel and
/// Word open), in place of the page. Buttons, links, lists and boxes in the cells become their text.
/// </summary>
public static class GridViewExportUtil
{
    public static void Export(string fileName, GridView gv)
    {
        Send(fileName, "application/ms-excel", gv);
    }

    public static void ExportToWord(string fileName, GridView gv)
    {
        Send(fileName, "application/msword", gv);
    }

    private static void Send(string fileName, string contentType, GridView gv)
    {
        HttpResponse response = HttpContext.Current.Response;
        response.Clear();
        response.AddHeader("content-disposition", "attachment; filename=" + fileName);
        response.ContentType = contentType;
        using (StringWriter sw = new StringWriter())
        using (HtmlTextWriter htw = new HtmlTextWriter(sw))
        {
            Table table = new Table();
            table.GridLines = gv.GridLines;
            if (gv.HeaderRow != null)
                table.Rows.Add(AsText(gv.HeaderRow));
            foreach (GridViewRow row in gv.Rows)
                table.Rows.Add(AsText(row));
            if (gv.FooterRow != null && gv.ShowFooter)
                table.Rows.Add(AsText(gv.FooterRow));
            table.RenderControl(htw);
            response.Write(sw.ToString());
        }
        response.End();
    }

    /// <summary>
    /// Replaces every control in the row that needs a form or a postback by a literal of its text.
    /// </summary>
    private static TableRow AsText(TableRow row)
    {
        ReplaceControls(row);
        return row;
    }

    private static void ReplaceControls(Control control)
    {
        for (int i = 0; i < control.Controls.Count; i++)
        {
            Control current = control.Controls[i];
            string text = null;
            if (current is LinkButton) text = ((LinkButton)current).Text;
            else if (current is ImageButton) text = ((ImageButton)current).AlternateText;
            else if (current is HyperLink) text = ((HyperLink)current).Text;
            else if (current is Button) text = ((Button)current).Text;
            else if (current is DropDownList) text = ((DropDownList)current).SelectedItem != null ? ((DropDownList)current).SelectedItem.Text : "";
            else if (current is CheckBox) text = ((CheckBox)current).Checked ? "True" : "False";
            else if (current is TextBox) text = ((TextBox)current).Text;
            if (text != null)
            {
                control.Controls.Remove(current);
                if (current.Visible)
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(text)));
                else
                    i--;
            }
            else if (current.HasControls())
                ReplaceControls(current);
        }
    }
}
