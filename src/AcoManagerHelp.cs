/*
 * Fills shared static lookup tables for organisations, staff and product attributes from the
 * central MySQL database, limited to one center and one system number. It also keeps the local
 * Access customer database in step with a template database. UpdateMdb compares a stored version
 * string with versionvalue. On a mismatch, GetModelTable reads each listed table's columns from
 * ModelUserInfo.mdb, UpdateTable adds whatever the local table lacks, and the new version is then
 * recorded. Whether or not an upgrade ran, CreateCustomeNO then fills empty customer numbers in
 * record tables by matching names against userinfo, while gettable and createtable copy one local
 * table's column layout into a new MySQL table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CalmeDor
{
    /// <summary>
    /// 类名：AcoManagerHelp
    /// 类作用：公共属性对象
    /// 开发日期：09/09/25
    /// </summary>
    public class AcoManagerHelp
    {
        //deal with mdb update
        DataAccesscs access = new DataAccesscs();
        /// <summary>
        /// access works on UserInfo.mdb through the default DataAccesscs constructor, while
        /// modelaccess only reads the template ModelUserInfo.mdb; both are given as relative file
        /// names.
        /// </summary>
        DataAccesscs modelaccess = new DataAccesscs("Provider=Microsoft.Jet.OLEDB.4.0;Data source=ModelUserInfo.mdb");//ModelUserInfo

        //smh
        MySqlHelper smh = new MySqlHelper();

        /// <summary>
        /// Members take the values 0 to 5 in declaration order, from normal hearing to the most
        /// severe loss, so comparing them as numbers follows severity.
        /// </summary>
        public enum HearingLoss  //听损类型
        {
            Normalhearing,		//正常听力
            Mildhearingloss, 	//轻度听损
            Moderatehearingloss,	//中度听损
            Moderatelyseverehearingloss,//中重度听损
            Severehearingloss,	//重度听损
            Extremelyseverehearingloss	//极重度听损
        }

        #region Attribute
        /// <summary>
        /// Filled by init_combox: maps each organisation name in dt_Center to a one-column table of
        /// that organisation's staff names, plus a " " key whose table holds a single blank name.
        /// </summary>
        public static Dictionary<string, DataTable> dic_Staff = null;//字典数据：Center-->Staff

        /// <summary>
        /// These tables are static and shared by every instance; each init_combox call replaces
        /// them, and each one ends with an extra row holding a single space.
        /// </summary>
        public static DataTable dt_Center = null;  //机构单位
        public static DataTable dt_Staff = null;	//工作人员
        public static DataTable dt_MacBrand = null;//产品品牌
        public static DataTable dt_MacName = null;	//产品名称
        public static DataTable dt_MacSeries = null; //产品系列
        public static DataTable dt_MacProvider = null;//供应商
        public static DataTable dt_FstType = null;//一级类别
        public static DataTable dt_ScdType = null;//二级类别
        public static DataTable dt_ThdType = null;//三级类别

        public static string Message;
        public static List<string> SendMessage = new List<string>();

        public const string mintime = "19000101";

        /// <summary>
        /// CenterID must parse as an integer, since int.Parse throws otherwise; a negative value
        /// returns at once and leaves the previous lists in place. Every query is limited to
        /// SystemId, which is escaped before it is placed between quotes.
        /// </summary>
        public void init_combox(string CenterID, string SystemId)
        {
            if (int.Parse(CenterID) < 0)
                return;

            DataTable dt = null;
            // Dropping and recreating the dictionary means staff from a previous center or system
            // never linger.
            AcoManagerHelp.dic_Staff=null;
            dic_Staff = new Dictionary<string, DataTable>();
            MySqlHelper SmartSys = new MySqlHelper();
            string systemIdLiteral = EscapeMySql(SystemId);
            // FIND_IN_SET keeps only system rows whose ownid appears in the comma-separated list
            // that getsystemchild returns for this center number; for example, CenterID "7" gives
            // getsystemchild(7).
            string getOrg = "select distinct(组织名称) from system where FIND_IN_SET(ownid,getsystemchild(" + int.Parse(CenterID).ToString() + ")) and 系统编号='" + systemIdLiteral + "'   ";

            dt_Center = SmartSys.QueryInfo(getOrg);
            // A null result leaves dic_Staff empty and every product table as it was before the
            // call.
            if (dt_Center == null)
                return;

            // dr[0] is a distinct organisation name; distinct matters because Dictionary.Add
            // throws on a repeated key.
            foreach (DataRow dr in dt_Center.Rows)
            {
                string getStaff = "select distinct(姓名) from 用户数据 where 组织名称='" + EscapeMySql(dr[0].ToString()) + "' and 系统编号='" + systemIdLiteral + "'";
                dt = SmartSys.QueryInfo(getStaff);

                if (dt != null)
                {
                    dt.Rows.Add(" ");
                    dic_Staff.Add(dr[0].ToString(), dt);
                }
            }
            // The blank organisation row is added only after the loop, so no staff query is run
            // for it; its staff list is built by hand just below.
            dt_Center.Rows.Add(" ");


            // Key " " gets a one-row table with the column 姓名, so choosing the blank organisation
            // still finds a staff table holding one blank name.
            dt = new DataTable();
            dt.Columns.Add("姓名", typeof(string));
            dt.Rows.Add(" ");
            dic_Staff.Add(" ", dt);

            #region
            // Each product list below is one distinct column from 产品数据 for the same system number,
            // followed by its blank row; a failed query leaves that list null.
            string getMacBrand = "select distinct (产品品牌) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_MacBrand = SmartSys.QueryInfo(getMacBrand);
            dt_MacBrand?.Rows.Add(" ");


            string getMacName = "select distinct (产品名称) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_MacName = SmartSys.QueryInfo(getMacName);
            dt_MacName?.Rows.Add(" ");

            string getSeries = "select distinct(产品系列) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_MacSeries = SmartSys.QueryInfo(getSeries);
            dt_MacSeries?.Rows.Add(" ");

            string getProviders = "select distinct(供应商) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_MacProvider = SmartSys.QueryInfo(getProviders);
            dt_MacProvider?.Rows.Add(" ");

            string getFstType = "select distinct(一级类别) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_FstType = SmartSys.QueryInfo(getFstType);
            dt_FstType?.Rows.Add(" ");

            string getScdType = "select distinct(二级类别) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_ScdType = SmartSys.QueryInfo(getScdType);
            dt_ScdType?.Rows.Add(" ");

            string getThdType = "select distinct(三级类别) from 产品数据 where  系统编号='" + systemIdLiteral + "'";
            dt_ThdType = SmartSys.QueryInfo(getThdType);
            dt_ThdType?.Rows.Add(" ");

            #endregion

        }

        /// <summary>
        /// A null value becomes an empty string; EscapeString from MySQL Connector/NET escapes
        /// quotes and backslashes so the result can sit between single quotes in the SQL text.
        /// </summary>
        private static string EscapeMySql(string value)
        {
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value ?? string.Empty);
        }

        #endregion Attribute
       
        /// <summary>
        /// versionvalue must be set before UpdateMdb runs; it is the value compared with, and then
        /// written to, the 值 column of the 版本 row.
        /// </summary>
        public string versionvalue;//版本信息
        /// <summary>
        /// path is used only for the ADOX connection opened in UpdateTable; every other statement
        /// goes through access, which is bound to UserPath.
        /// </summary>
        public void UpdateMdb(string path)
        {
            //查看是否有mdbversion 信息表
            DataTable dt = new DataTable(); 
            string sql = "select * from mdbversion ";
            // QueryInfo returns -1 on any failure, which is taken to mean mdbversion is missing;
            // the table is then created with version '0', so the check below fails unless
            // versionvalue is "0".
            int i = access.QueryInfo(sql, ref dt);
            if (i < 0)
            { 
                //创建表
                sql = "create table MdbVersion(ID TEXT,项目 TEXT,值 TEXT)";
                access.UpdateData(sql);
                sql = "insert into mdbversion (id,项目,值) values ('1','版本','0')";
                access.UpdateData(sql);
            }
            // Example: a stored 值 of '2' and a versionvalue of "3" find no row, so the upgrade
            // runs and 值 becomes '3'; the next call finds the row and only fills customer numbers.
            sql = "select * from mdbversion where 项目='版本' and 值='" + versionvalue + "'  ";
            i= access.QueryInfo(sql, ref dt);
            // dt now holds this second query's result; a row means the schema is already at
            // versionvalue.
            if (i == 0 && dt!=null)
            {//格式相同……
                if (dt.Rows.Count > 0)
                {
                    dt = null;
                    CreateCustomeNO();
                    return;//格式已经更新
                }
            }

            // These tables are brought up to the template layout; each name must exist in
            // ModelUserInfo.mdb, because GetModelTable reads its columns from there.
            String[] sqlarray ={ "userinfo", "audiometer", "aco210ParaData", "aco3291ParaData", "aco3910ParaData", "audion16ParaData", "audionParaData", "ethosParaData", "FreData", "RecordListTable", "SoundFieldData", "UseData", "NoiseTable" };
            foreach (string stemp in sqlarray)
            {
                UpdateTable(path, GetModelTable(stemp), stemp);
            }
            //更新版本信息
            sql = "update mdbversion set 项目='版本',值='" + versionvalue + "' where 项目='版本'";
            // The version is written after the loop whatever UpdateTable managed to change, since
            // UpdateTable ignores failed statements.
            access.UpdateData(sql);
            CreateCustomeNO();
        }
        /// <summary>
        /// The name column differs by table: device parameter tables use Pname, while
        /// RecordListTable and UseData use UserName. Each processed table must have a 客户编号 column,
        /// or reading drTemp throws.
        /// </summary>
        public void CreateCustomeNO()
        {
            string username = "";
            String[] sqlarray ={ "aco210ParaData", "aco3291ParaData", "aco3910ParaData", "audion16ParaData", "audionParaData", "ethosParaData", "RecordListTable", "SoundFieldData", "UseData", "NoiseTable" };
            foreach (string stemp in sqlarray)
            {
                switch (stemp)
                {
                    case "aco210ParaData":
                    case "aco3291ParaData":
                    case "aco3910ParaData":
                    case "audion16ParaData":
                    case "audionParaData":
                    case "ethosParaData":
                        username = "Pname";
                        break;
                    case "RecordListTable":
                    case "UseData":
                        username = "UserName";
                        break;
                    // SoundFieldData and NoiseTable fall through to here and are skipped, so they
                    // are never filled.
                    default:
                        continue;
                }
                string sql = "select * from " + stemp;
                DataTable dt = access.QueryInfo(sql);
                if (dt == null)
                {
                    continue;
                }
                if (dt.Rows.Count < 1)
                {
                    continue;
                }
                foreach (DataRow drTemp in dt.Rows)
                {

                    // A DBNull value becomes an empty string through ToString, so null and empty
                    // both count as missing.
                    if (string.IsNullOrEmpty(drTemp["客户编号"].ToString()))
                    {
                        // OLE DB placeholders are positional and the parameter names are not
                        // matched. When several userinfo rows share a name, the first one's number
                        // is used; when none match, the row stays empty.
                        sql = "select 客户编号 from userinfo where 客户姓名=?";
                        DataTable dtTemp = access.QueryInfo(sql, new OleDbParameter("@name", drTemp[username].ToString().Trim()));
                        if (dtTemp == null)
                        {
                            continue;
                        }
                        if (dtTemp.Rows.Count < 1)
                        {
                            continue;
                        }
                        // The update sets every row with that name, not only the current one;
                        // later rows with the same name still look empty in the snapshot dt and
                        // repeat the same update.
                        sql = " update " + stemp + " set 客户编号=? where " + username + " =? ";
                        access.UpdateData(sql, new OleDbParameter("@no", dtTemp.Rows[0][0].ToString()), new OleDbParameter("@name", drTemp[username].ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// 更新字段
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dt"></param>
        /// <param name="tablename"></param>
        public void UpdateTable(string path,DataTable dt,string tablename)
        {//pl版本适合
            // Compares the local table's columns with the template rows in dt (name in column 0,
            // .NET type name in column 1) and adds the missing ones. All failures are swallowed,
            // so nothing reports which columns were added.
            DataTable dtex = new DataTable();
            List<string> fields = new List<string>();
            // where false returns no rows but still yields the column layout of the local table.
            string sql2 = "select * from " + tablename+" where false ";

            string sql4 = "alter table "+tablename+" drop constraint primarykey";
            //ACCESS 备注字段不让修改
            string sqlmemo = "alter table " + tablename + "  ALTER COLUMN [序号] longtext  ";//成功与否发都不知道???
            string sqlmemo1 = "alter table " + "Audiometer" + "  ALTER COLUMN [id] longtext  ";//成功与否发都不知道???
            // These three statements run for every table, and a failure in any of them has no
            // effect on the rest; the Audiometer statement runs whatever tablename is.
            string[] sqlarray = { sql4, sqlmemo,sqlmemo1 };
            try
            {
                dtex = access.QueryInfo(sql2);
                // A null result is taken to mean the table is missing; it is created with the
                // template's first column, and every other template column is added below.
                if (dtex == null)
                {
                    string sql3 = "create table " + tablename + " ([" + dt.Rows[0][0].ToString() + "] " + (dt.Rows[0][1].ToString().StartsWith("Int") ? "int" : dt.Rows[0][1].ToString()) + ")";
                    access.UpdateData(sql3);//没有表创建表
                    fields.Add(dt.Rows[0][0].ToString());
                }
            }
            catch
            { }
            //删除等没事
            for (int i = 0; i < sqlarray.Length; i++)
            {
                try
                { 
                   access.UpdateData(sqlarray[i]);
                }
                catch
                {}
            }
                       

            if (dtex != null)
            { 
                foreach (DataColumn dc in dtex.Columns)
                {
                    if (!fields.Contains(dc.ColumnName))
                    {
                        fields.Add(dc.ColumnName);
                    }
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (!fields.Contains(dr[0].ToString()))
                {
                    // 客户编号 goes through ADOX instead: userinfo renames its 序号 column and
                    // audiometer renames its id column, keeping their data, while other tables add
                    // it as a new column.
                    if (dr[0].ToString().Equals("客户编号"))
                    {
                        ADODB.Connection cnn = new ADODB.Connection();
                        cnn.Open(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path, null, null, (int)ADODB.ConnectOptionEnum.adConnectUnspecified);
                        ADOX.Catalog cat = new ADOX.Catalog();
                        cat.ActiveConnection = cnn;
                        ADOX.Table _table = cat.Tables[tablename];
                        try
                        {
                            if(tablename.Equals("userinfo"))
                            _table.Columns["序号"].Name = "客户编号";
                            else if (tablename.Equals("audiometer"))
                                _table.Columns["id"].Name = "客户编号";
                            else
                            {
                                string tempsql = "alter table [" + tablename + "] add column [" + dr[0].ToString() + "]  " + dr[1].ToString();
                                access.UpdateData(tempsql);
                            }
                        }
                        catch { }
                        cnn.Close();
                    }
                    else
                    { 
                        string sql1 = "alter table [" + tablename + "] add column [" + dr[0].ToString() + "]  " + dr[1].ToString();
                        // A template type of Int32 has the prefix "Int", so the column is
                        // added as int; String passes through unchanged, giving add column [x]
                        // String; a type of exactly datetime becomes longtext.
                        if (dr[1].ToString().Substring(0, 3).Equals("int") || dr[1].ToString().Substring(0, 3).Equals("Int32") || dr[1].ToString().Substring(0, 3).Equals("Int"))
                            sql1 = "alter table [" + tablename + "] add column [" + dr[0].ToString() + "]  int ";
                        if(dr[1].ToString().Equals("datetime"))
                            sql1 = "alter table [" + tablename + "] add column [" + dr[0].ToString() + "]  longtext ";
                        access.UpdateData(sql1);
                    }
                }

            }
        }
        /// <summary>
        /// 获取操作表结构信息
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        DataTable GetModelTable(string table)
        {//corticon适合
            // Builds a two-column name/type table from the template database; top 1 is enough
            // because only the column layout is read. Example: a text column 客户编号 yields the row
            // (客户编号, String).
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("name", typeof(string)), new DataColumn("type", typeof(string)) });

            string sql = "select top 1 * from " + table + " ";
            DataTable dt1 = modelaccess.QueryInfo(sql);
            for (int i = 0; i < dt1.Columns.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = dt1.Columns[i].ColumnName;
                dr[1] = dt1.Columns[i].DataType.Name;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 获取数据库所有
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public void gettable(string table)
        {
            // Reads one local table's layout and recreates it in MySQL: Int32 columns become int,
            // and string columns and any other type become varchar (50).
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("name", typeof(string)), new DataColumn("type", typeof(string)), new DataColumn("table", typeof(string)) });

            string sql = "select top 1 * from " + table + " ";
            DataTable dt1 = access.QueryInfo(sql);
            for (int i = 0; i < dt1.Columns.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = dt1.Columns[i].ColumnName;
                string sqltype = "varchar (50)";
                if (dt1.Columns[i].DataType.Equals(typeof(Int32)))
                    sqltype = "int";
                if (dt1.Columns[i].DataType.Equals(typeof(string)))
                    sqltype = "varchar (50)";
                dr[1] = sqltype;
                dr[2] = table;
                dt.Rows.Add(dr);
            }
            createtable(dt, table);
        }
        public void createtable(DataTable dt, string table)
        {
            // Example: columns a (int) and b (varchar (50)) of table t give CREATE TABLE  t( id
            // int not null primary key,a  int,b  varchar (50)); the statement runs through smh,
            // not the Access connection.
            string sql = "CREATE TABLE  " + table + "( id int not null primary key,";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sql = sql + dt.Rows[i][0].ToString() + "  " + dt.Rows[i][1].ToString() + ",";
            }
            // Removes the trailing comma; with no rows it removes the comma after the primary key,
            // leaving a table with only id.
            sql = sql.Substring(0, sql.Length - 1) + ")";
            smh.UpdateData(sql);
        }
    }
}
