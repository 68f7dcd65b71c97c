/*
 * Stand-in for the Jet database engine behind System.Data.OleDb, which Mono does not implement.
 * It holds only the members that DataAccesscs and AcoManagerHelp call and hands every statement
 * on to SQLite through Mono.Data.Sqlite: the connection string's "Data source" names the database
 * file, which must exist; ? parameters bind by position; "select top N ..." and
 * AUTOINCREMENT(s,i) are translated, all other SQL passes as it is. Integer columns read back as
 * Int32, as Jet's Long does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Match file = Regex.Match(connectionString, @"data source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            Sqlite = new SqliteConnection("Data Source=" + file.Groups[1].Value.Trim() + ";FailIfMissing=True");
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    public class OleDbParameter
    {
        public object Value;

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }
    }

    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> Items = new List<OleDbParameter>();

        public void AddRange(OleDbParameter[] values)
        {
            Items.AddRange(values);
        }
    }

    public class OleDbCommand
    {
        string sql;
        OleDbConnection con;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            sql = cmdText;
            con = connection;
        }

        /// <summary>
        /// The SQLite command for this statement, with Jet's own syntax translated.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            string text = Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"AUTOINCREMENT\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            SqliteCommand cmd = new SqliteCommand(text, con.Sqlite);
            foreach (OleDbParameter p in Parameters.Items)
            {
                cmd.Parameters.Add(new SqliteParameter { Value = p.Value });
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = new DataTable();
            using (SqliteDataReader reader = SelectCommand.ToSqlite().ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    Type type = reader.GetFieldType(i);
                    table.Columns.Add(reader.GetName(i), type == typeof(long) ? typeof(int) : type);
                }
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }
}
