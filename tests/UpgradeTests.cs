/*
 * Tests the database upgrade in AcoManagerHelp.UpdateMdb on a database in an old layout. A helper
 * builds that layout from the library's own create statements and adds one customer and one
 * audiometer row keyed by number. The tests then upgrade with a target version of "3" and read
 * schema and data back through the same DataAccesscs. They check renamed, added and recreated
 * parts, the version row, a repeat run at the version, and a database already at the version.
 */
using System.Data;
using System.Linq;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    public class UpgradeTests
    {
        /// <summary>
        /// An old-layout database made by the library's own create statements: UserInfo keeps its
        /// customer number in 序号 and Audiometer in ID.
        /// </summary>
        static DataAccesscs OldLayout()
        {
            // The default connection is taken to reach the database LocalDb prepared, since the
            // tests upgrade db.Path and then read the results through this object.
            DataAccesscs access = new DataAccesscs();
            string[] creates = { SqlServerHelper.CreatUserInfo(), AccessHelper.CreatAudiometer(), AccessHelper.Creataco210ParaData(), AccessHelper.Creataco3291ParaData(), AccessHelper.Creataco3910ParaData(), AccessHelper.Creataudion16ParaData(), AccessHelper.CreataudionParaData(), AccessHelper.CreatethosParaData(), AccessHelper.CreatFreData(), AccessHelper.CreatRecordListTable(), AccessHelper.CreatSoundFieldData(), AccessHelper.CreatUseData(), AccessHelper.CreatNoiseTable() };
            foreach (string create in creates)
            {
                // UpdateData returning 0 is taken as success here and below.
                Assert.Equal(0, access.UpdateData(create));
            }
            Assert.Equal(0, access.UpdateData("insert into UserInfo(序号,客户姓名) values('42','Ann')"));
            Assert.Equal(0, access.UpdateData("insert into Audiometer(ID,右气导) values('42','00010/')"));
            return access;
        }

        static string[] Columns(DataAccesscs access, string table)
        {
            // The always-false condition returns no rows, so only the table's column schema is
            // read.
            return access.QueryInfo("select * from " + table + " where false").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        [Fact]
        public void OldLayoutIsBroughtToTheTemplateAndCustomerNumbersFilled()
        {
            using (LocalDb db = new LocalDb(empty: true))
            {
                DataAccesscs access = OldLayout();
                // Dropping NoiseTable makes the upgrade create it again from the template.
                Assert.Equal(0, access.UpdateData("drop table NoiseTable"));
                // Both customer numbers keep their data under the new name.
                new AcoManagerHelp { versionvalue = "3" }.UpdateMdb(db.Path);
                Assert.Equal("42", access.QueryInfo("select 客户编号 from UserInfo where 客户姓名='Ann'").Rows[0][0]);
                Assert.Equal("42", access.QueryInfo("select 客户编号 from Audiometer where 右气导='00010/'").Rows[0][0]);
                Assert.Contains("登记日期", Columns(access, "UserInfo"));
                Assert.Contains("测试时间", Columns(access, "Audiometer"));
                // UseData columns are compared as sorted names, so their order is ignored, while
                // NoiseTable below must match the template in order as well.
                Assert.Equal(Columns(new DataAccesscs("Data source=ModelUserInfo.mdb"), "UseData").OrderBy(c => c), Columns(access, "UseData").OrderBy(c => c));
                // A missing table is made in the template's layout.
                Assert.Equal(Columns(new DataAccesscs("Data source=ModelUserInfo.mdb"), "NoiseTable"), Columns(access, "NoiseTable"));
                Assert.Equal("3", access.QueryInfo("select 值 from mdbversion where 项目='版本'").Rows[0][0]);

                // At the version, only the empty customer numbers are filled, by name.
                Assert.Equal(0, access.UpdateData("insert into ethosParaData(STime,Pname) values('t1','Ann')"));
                Assert.Equal(0, access.UpdateData("insert into UseData(UserName) values('Bob')"));
                // Second run at the same version: Ann's ethosParaData row gets 42 from UserInfo by
                // name, while Bob has no UserInfo row, so his UseData number stays null.
                new AcoManagerHelp { versionvalue = "3" }.UpdateMdb(db.Path);
                Assert.Equal("42", access.QueryInfo("select 客户编号 from ethosParaData").Rows[0][0]);
                Assert.Equal(System.DBNull.Value, access.QueryInfo("select 客户编号 from UseData").Rows[0][0]);
            }
        }

        [Fact]
        public void DatabaseAtTheVersionIsNotUpgraded()
        {
            using (LocalDb db = new LocalDb(empty: true))
            {
                DataAccesscs access = OldLayout();
                // A version table already holding 3 makes the upgrade skip, so 序号 stays and 登记日期
                // is never added.
                access.UpdateData("create table MdbVersion(ID TEXT,项目 TEXT,值 TEXT)");
                access.UpdateData("insert into mdbversion (id,项目,值) values ('1','版本','3')");
                new AcoManagerHelp { versionvalue = "3" }.UpdateMdb(db.Path);
                Assert.Contains("序号", Columns(access, "UserInfo"));
                Assert.DoesNotContain("登记日期", Columns(access, "UserInfo"));
            }
        }
    }
}
