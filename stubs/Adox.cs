/*
 * Stand-in for the ADODB and ADOX COM libraries, with only what AcoManagerHelp.UpdateTable uses:
 * open a Jet connection and rename a column of a table. It hands on to the Jet stand-in
 * (System.Data.OleDb over SQLite), where table and column names match without regard to case.
 */
using System;
using System.Data.OleDb;

namespace ADODB
{
    public enum ConnectOptionEnum
    {
        adConnectUnspecified = -1
    }

    public class Connection
    {
        internal string ConnectionString;

        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            this.ConnectionString = ConnectionString;
        }

        public void Close()
        {
            ConnectionString = null;
        }
    }
}

namespace ADOX
{
    public class Catalog
    {
        public ADODB.Connection ActiveConnection;

        public Tables Tables
        {
            get { return new Tables(this); }
        }
    }

    public class Tables
    {
        Catalog catalog;

        internal Tables(Catalog catalog)
        {
            this.catalog = catalog;
        }

        public Table this[string name]
        {
            get { return new Table(catalog, name); }
        }
    }

    public class Table
    {
        internal Catalog Catalog;
        internal string Name;

        internal Table(Catalog catalog, string name)
        {
            Catalog = catalog;
            Name = name;
        }

        public Columns Columns
        {
            get { return new Columns(this); }
        }
    }

    public class Columns
    {
        Table table;

        internal Columns(Table table)
        {
            this.table = table;
        }

        public Column this[string name]
        {
            get { return new Column(table, name); }
        }
    }

    public class Column
    {
        Table table;
        string name;

        internal Column(Table table, string name)
        {
            this.table = table;
            this.name = name;
        }

        /// <summary>
        /// Setting the name renames the column in the database file at once.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                OleDbConnection con = new OleDbConnection(table.Catalog.ActiveConnection.ConnectionString);
                con.Open();
                try
                {
                    new OleDbCommand("alter table [" + table.Name + "] rename column [" + name + "] to [" + value + "]", con).ExecuteNonQuery();
                    name = value;
                }
                finally
                {
                    con.Close();
                }
            }
        }
    }
}
