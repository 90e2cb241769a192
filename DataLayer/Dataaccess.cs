using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace DataLayer
{
    /// <summary>
    /// Runs the program's stored procedures on MariaDB, through the connection string "Reverseauction".
    /// The Hashtable holds the parameters as "@Name" = value; the procedure name is called as written (quoted, as the
    /// [brackets] of some callers quoted it for SQL Server).
    /// </summary>
    public class Dataaccess
    {
        MySqlCommand Command(MySqlConnection con, string procedure, Hashtable parameters)
        {
            MySqlCommand cmd = new MySqlCommand("`" + procedure.Trim('[', ']') + "`", con);
            cmd.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
                foreach (DictionaryEntry p in parameters)
                    cmd.Parameters.AddWithValue(p.Key.ToString().TrimStart('@'), p.Value ?? DBNull.Value);
            // A parameter the procedure declares and the caller leaves out goes as NULL, as an optional "= NULL"
            // parameter of the original procedures did (MySqlConnector refuses a call that lacks one).
            foreach (string name in Declared(con, procedure.Trim('[', ']')))
                if (!cmd.Parameters.Contains(name))
                    cmd.Parameters.AddWithValue(name, DBNull.Value);
            return cmd;
        }

        static readonly ConcurrentDictionary<string, List<string>> declared = new ConcurrentDictionary<string, List<string>>();

        static List<string> Declared(MySqlConnection con, string procedure)
        {
            return declared.GetOrAdd(procedure, p =>
            {
                if (con.State != ConnectionState.Open) con.Open();
                MySqlCommand cmd = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @p AND PARAMETER_NAME IS NOT NULL", con);
                cmd.Parameters.AddWithValue("@p", p);
                List<string> names = new List<string>();
                using (MySqlDataReader r = cmd.ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
                return names;
            });
        }

        MySqlConnection Connection()
        {
            return new MySqlConnection(ConfigurationManager.ConnectionStrings["Reverseauction"].ConnectionString);
        }

        public DataSet GetDatasetExecuteStoreProcedure(string procedure, Hashtable parameters = null)
        {
            DataSet ds = new DataSet();
            using (MySqlConnection con = Connection())
                new MySqlDataAdapter(Command(con, procedure, parameters)).Fill(ds);
            return ds;
        }

        public DataTable GetDatatableExecuteStoreProcedure(string procedure, Hashtable parameters = null)
        {
            DataTable dt = new DataTable();
            using (MySqlConnection con = Connection())
                new MySqlDataAdapter(Command(con, procedure, parameters)).Fill(dt);
            return dt;
        }

        public int ExecuteStoreProcedureWithReturn(string procedure, Hashtable parameters = null)
        {
            using (MySqlConnection con = Connection())
            {
                con.Open();
                return Command(con, procedure, parameters).ExecuteNonQuery();
            }
        }

        public void ExecuteStoreProcedure(string procedure, Hashtable parameters = null)
        {
            ExecuteStoreProcedureWithReturn(procedure, parameters);
        }
    }
}

