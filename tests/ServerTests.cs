/*
 * Checks the database helpers against a live server: the AcoManagerHelp lookup lists, copying a
 * local table layout with gettable, the failure answers of UpdateData and QueryInfo, and the SQL
 * text that SqlServerHelper builds for users, audiograms and products. The facts drop, create or
 * rename server tables and rely on center, staff and product rows already present. UpdateData
 * answers 0 when a statement succeeds and -1 when it fails; a failing QueryInfo answers null.
 */
using System.Data;
using System.Linq;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    /// <summary>
    /// Runs on the central server that .ci/run starts (MySqlHelper.ConnStr).
    /// </summary>
    public class ServerTests
    {
        static string[] Column(DataTable table)
        {
            // Takes the first column of each row as text.
            return table.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void LookupListsOfOneCenterAndSystem()
        {
            // init_combox fills static tables, and each list ends with a blank " " entry.
            // dic_Staff is keyed by center name, the blank included.
            new AcoManagerHelp().init_combox("2", "S01");
            Assert.Equal(new[] { "North Branch", "North Kiosk", " " }, Column(AcoManagerHelp.dt_Center));
            Assert.Equal(new[] { "Bo Chen", "Cy Wu", " " }, Column(AcoManagerHelp.dic_Staff["North Branch"]));
            // A center with no staff lists only the blank.
            Assert.Equal(new[] { " " }, Column(AcoManagerHelp.dic_Staff["North Kiosk"]));
            Assert.Equal(new[] { " " }, Column(AcoManagerHelp.dic_Staff[" "]));
            Assert.Equal(new[] { "CalmeDor", " " }, Column(AcoManagerHelp.dt_MacBrand));
            Assert.Equal(new[] { "XF One", "ZH One", " " }, Column(AcoManagerHelp.dt_MacSeries));
            Assert.Equal(new[] { "Eight channels", " " }, Column(AcoManagerHelp.dt_ThdType));

            // A negative center leaves the lists as they were; the whole tree below the head office
            // is listed.
            new AcoManagerHelp().init_combox("-1", "S01");
            // The three rows from center 2 are kept.
            Assert.Equal(3, AcoManagerHelp.dt_Center.Rows.Count);
            new AcoManagerHelp().init_combox("1", "S01");
            Assert.Equal(new[] { "Head Office", "North Branch", "North Kiosk", " " }, Column(AcoManagerHelp.dt_Center));

            // A failing staff query leaves its organisation out; the product lists are still filled.
            MySqlHelper server = new MySqlHelper();
            // Renaming the staff table makes its query fail; the finally block renames it back.
            server.UpdateData("rename table 用户数据 to staff_away");
            try
            {
                new AcoManagerHelp().init_combox("2", "S01");
            }
            finally
            {
                server.UpdateData("rename table staff_away to 用户数据");
            }
            // Only the blank key remains, but the product lists are filled as before.
            Assert.Equal(new[] { " " }, AcoManagerHelp.dic_Staff.Keys);
            Assert.Equal(new[] { "Eight channels", " " }, Column(AcoManagerHelp.dt_ThdType));
        }

        [Fact]
        public void LocalTableLayoutIsCopiedToTheServer()
        {
            MySqlHelper server = new MySqlHelper();
            // The table is dropped first so that gettable creates it from the local layout.
            server.UpdateData("drop table if exists ethosParaData");
            // LocalDb points UserPath at a copy of UserInfo.mdb and restores the path on dispose.
            using (new LocalDb())
            {
                new AcoManagerHelp().gettable("ethosParaData");
            }
            DataColumnCollection copy = server.QueryInfo("select * from ethosParaData").Columns;
            // The copy has 86 columns, and the first three keep their names and types.
            Assert.Equal(86, copy.Count);
            Assert.Equal(new[] { "id", "Rowid", "STime" }, new[] { copy[0], copy[1], copy[2] }.Select(c => c.ColumnName));
            Assert.Equal(new[] { typeof(int), typeof(int), typeof(string) }, new[] { copy[0], copy[1], copy[2] }.Select(c => c.DataType));
        }

        [Fact]
        public void FailingStatementsAnswerMinusOneAndNull()
        {
            Assert.Equal(-1, new MySqlHelper().UpdateData("insert into no_such_table values(1)"));
            Assert.Null(new MySqlHelper().QueryInfo("select * from no_such_table"));
            Assert.Equal(-1, new DataAccesscs(DataAccesscs.DataPath).UpdateData("insert into no_such_table values(1)"));
            Assert.Null(new DataAccesscs(DataAccesscs.DataPath).QueryInfo("select * from no_such_table"));
            // The ref form keeps the caller's table.
            DataTable table = new DataTable("kept");
            // The ref form answers -1 and leaves the caller's table object in place.
            Assert.Equal(-1, new DataAccesscs(DataAccesscs.DataPath).QueryInfo("select * from no_such_table", ref table));
            Assert.Equal("kept", table.TableName);
            // A connection to a file that does not exist also gives null.
            Assert.Null(new DataAccesscs("Data source=no_such_file.mdb").QueryInfo("select 1"));
        }

        [Fact]
        public void ServerStatementsForUsersAudiogramsAndProducts()
        {
            MySqlHelper server = new MySqlHelper();
            string[] creates = { SqlServerHelper.CreatUserInfo(), SqlServerHelper.CreatAudiometer(), SqlServerHelper.CreatethosParaData(), SqlServerHelper.CreatNoiseTable(), SqlServerHelper.Creataco210ParaData(), SqlServerHelper.CreataudionParaData(), SqlServerHelper.Creataudion16ParaData(), SqlServerHelper.Creataco3910ParaData(), SqlServerHelper.Creataco3291ParaData(), SqlServerHelper.CreatFreData(), SqlServerHelper.CreatSoundFieldData(), SqlServerHelper.CreatUseData(), SqlServerHelper.CreatRecordListTable() };
            foreach (string create in creates)
            {
                // Splitting "create table Name(" on spaces and '(' puts the table name at index 2.
                server.UpdateData("drop table if exists " + create.Split(' ', '(')[2]);
                Assert.Equal(0, server.UpdateData(create));
            }
            Assert.Equal(0, server.UpdateData(SqlServerHelper.CreateSqlList("客户编号", "UserInfo")));
            server.UpdateData("drop table if exists TypeTable");
            Assert.Equal(0, server.UpdateData("create table TypeTable(ID varchar(4), Series varchar(10), Type varchar(10))"));
            server.UpdateData("insert into TypeTable values('1001', 'ZH1', 'RIC X8')");
            // Search_Type_ModelSql selects the Series and Type of one ID.
            Assert.Equal(new object[] { "ZH1", "RIC X8" }, server.QueryInfo(SqlServerHelper.Search_Type_ModelSql("1001")).Rows[0].ItemArray);

            // A name containing an apostrophe still inserts with an answer of 0.
            MyUserInfo.member = new MyUserInfo.Member { name = "Ann O'Neil", male = "F", age = "70", phone = "0101", UserIdentifier = "fitter1" };
            Assert.Equal(0, server.UpdateData(SqlServerHelper.InsertSqlStr()));
            // The id is set to 7 by a direct statement so that UpdateSqlStr(7) and SearchSqlStr(7)
            // find the row.
            Assert.Equal(0, server.UpdateData("update UserInfo set 客户编号='7'"));
            MyUserInfo.member.mobile = "1390";
            Assert.Equal(0, server.UpdateData(SqlServerHelper.UpdateSqlStr(7)));
            // InsertSqlUser copies the member into UseData, and the mobile number updated above is
            // what comes back.
            Assert.Equal(0, server.UpdateData(SqlServerHelper.InsertSqlUser()));
            Assert.Equal("1390", server.QueryInfo("select 电话 from UseData").Rows[0][0]);
            MyUserInfo.member.id = "7";
            MyUserInfo.member.SeriNum = new[] { "070112345678", "100187654321" };
            // The search by name returns the updated mobile, the UserIdentifier and the second of
            // the two serial numbers.
            Assert.Equal(0, server.UpdateData(SqlServerHelper.InsertOne_CP_Order(MyUserInfo.member)));
            DataRow user = server.QueryInfo(SqlServerHelper.SearchSqlStr(SqlServerHelper.SearchUserInfo_One, "Ann O'Neil")).Rows[0];
            Assert.Equal(new object[] { "1390", "fitter1", "100187654321" }, new[] { user["手机"], user["上传用户"], user["右耳序列号"] });
            Assert.Equal("0101", server.QueryInfo(SqlServerHelper.SearchSqlStr(7)).Rows[0]["固定电话"]);

            // An Audiometer row for ID 7 must exist before UpdataSoundSqlStr can update it.
            Assert.Equal(0, server.UpdateData("insert into Audiometer(ID) values('7')"));
            MyUserInfo.member.Q_L[10] = 85;
            Assert.Equal(0, server.UpdateData(SqlServerHelper.UpdataSoundSqlStr(MyUserInfo.member)));
            // Each threshold is stored as five digits between slashes, so 85 ends the stored text
            // as /00085/.
            Assert.EndsWith("/00085/", (string)server.QueryInfo(SqlServerHelper.SearchSqlStr(SqlServerHelper.SearchUserSound_One, "7")).Rows[0]["左气导"]);

            Assert.Equal(new[] { "DC 2110" }, Column(server.QueryInfo(SqlServerHelper.SelectSeries())));
            Assert.Equal(new[] { "BTE", "ITE" }, Column(server.QueryInfo(SqlServerHelper.SelectSort("DC 2110", "Linear"))));
            Assert.Equal(1100, server.QueryInfo(SqlServerHelper.SelectSeriesInfo("DC 2110", "Linear", "ITE")).Rows[0]["price"]);
            Assert.Equal("Three trimmer BTE", server.QueryInfo(SqlServerHelper.SelectName("XF One")).Rows[0]["Name"]);
            // SelectType(true) gives the two distinct types, while SelectType(false) gives three
            // rows.
            Assert.Equal(new[] { "BTE", "ITE" }, Column(server.QueryInfo(SqlServerHelper.SelectType(true))));
            Assert.Equal(3, server.QueryInfo(SqlServerHelper.SelectType(false)).Rows.Count);
        }
    }
}
