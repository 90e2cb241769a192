// Stand-in for the Excel OLE DB providers (Microsoft.ACE.OLEDB.12.0 / Microsoft.Jet.OLEDB.4.0) that the upload pages
// open through System.Data.OleDb: Windows-only, and Mono's OleDb has no provider here. Called members only: a
// connection on "Data Source=<file>", the sheet list (GetOleDbSchemaTable Tables: TABLE_NAME = "<sheet>$", column 2),
// and "SELECT * FROM [<sheet>$]" filled into a DataTable, read with NPOI (.xls and .xlsx) as HDR=Yes/IMEX=1 read it:
// the first row names the columns (F<n> where empty), every cell as text, rows left wholly empty skipped.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbConnection : IDisposable
    {
        internal IWorkbook Workbook;
        readonly string file;

        public OleDbConnection(string connectionString)
        {
            // Only Data Source is read from the connection string: this stub ignores Provider and
            // Extended Properties, so HDR and IMEX settings change nothing, while the real
            // providers honour them.
            file = Regex.Match(connectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
        }

        public void Open()
        {
            try
            {
                using (var stream = File.OpenRead(file)) Workbook = WorkbookFactory.Create(stream);
            }
            catch (Exception e)
            {
                throw new OleDbException("External table is not in the expected format.", e);
            }
        }

        /// <summary>
        /// Both arguments are ignored in this stub: it always lists the sheets, whereas the real
        /// OleDbConnection returns the schema rowset the GUID names, filtered by the restrictions.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            var dt = new DataTable();
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) dt.Columns.Add(c);
            for (int i = 0; i < Workbook.NumberOfSheets; i++) dt.Rows.Add(null, null, Workbook.GetSheetName(i) + "$", "TABLE");
            return dt;
        }

        public void Close() { Workbook = null; }

        public void Dispose() { Close(); }
    }

    public class OleDbDataAdapter : IDisposable
    {
        readonly string sql;
        readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sql = selectCommandText;
            connection = selectConnection;
        }

        public int Fill(DataTable dt)
        {
            string name = Regex.Match(sql, @"\[([^\]]*)\$\]").Groups[1].Value;
            ISheet sheet = connection.Workbook.GetSheet(name);
            if (sheet == null) throw new OleDbException("The Microsoft Access database engine could not find the object '" + name + "$'.", null);
            var format = new DataFormatter();
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            int width = header == null ? 0 : header.LastCellNum;
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                if (sheet.GetRow(i) != null) width = Math.Max(width, sheet.GetRow(i).LastCellNum);
            for (int c = 0; c < width; c++)
            {
                string title = header == null ? "" : format.FormatCellValue(header.GetCell(c)).Trim();
                if (title == "" || dt.Columns.Contains(title)) title = "F" + (c + 1);
                dt.Columns.Add(title, typeof(string));
            }
            int rows = 0;
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;
                var values = new List<object>();
                for (int c = 0; c < width; c++)
                {
                    string text = format.FormatCellValue(row.GetCell(c));
                    values.Add(text == "" ? (object)DBNull.Value : text);
                }
                if (values.TrueForAll(v => v == DBNull.Value)) continue;
                dt.Rows.Add(values.ToArray());
                rows++;
            }
            return rows;
        }

        public void Dispose() { }
    }
}
