/*
 * Runs AccessHelper's customer, audiogram, use-log, sound-field and device-setting statements
 * through DataAccesscs on a LocalDb database, then checks the rows they leave. The builders read
 * shared static state: MyUserInfo.member, and AccessHelper's heartime, nowtime and hearcontent.
 * Each fact therefore sets that state before building a statement, and expects UpdateData to
 * return 0 for every statement it checks.
 */
using System.Data;
using System.Linq;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    public class CustomerRecordTests
    {
        /// <summary>
        /// The apostrophe in the name checks that the insert and search statements accept a single
        /// quote.
        /// </summary>
        static MyUserInfo.Member Ann()
        {
            return new MyUserInfo.Member { name = "Ann O'Neil", male = "F", age = "70", phone = "0101", mobile = "1390", address = "1 Main St", YangpeiJL = "", BuyTime = "2026-01-05" };
        }

        [Fact]
        public void CustomerIsAddedFoundUpdatedGivenSerialsAndDeleted()
        {
            using (new LocalDb())
            {
                DataAccesscs access = new DataAccesscs();
                MyUserInfo.member = Ann();
                Assert.Equal(0, access.UpdateData(AccessHelper.InsertSqlStr("")));
                DataTable found = access.QueryInfo(AccessHelper.SearchSqlStr(AccessHelper.SearchUserInfo_One, "Ann O'Neil"));
                // The new customer number is expected to be twelve characters long, the same
                // length as 261218000001 used below.
                string id = found.Rows[0]["客户编号"].ToString();
                Assert.Equal(12, id.Length);

                MyUserInfo.member.id = id;
                MyUserInfo.member.SeriNum = new[] { "070112345678", "100187654321" };
                // SeriNum holds the left serial and then the right, and Search_LROrder_Sql is
                // expected to return them in that order.
                Assert.Equal(0, access.UpdateData(AccessHelper.InsertOne_CP_Order(MyUserInfo.member)));
                MyUserInfo.member.phone = "0202";
                // UpdateSqlStr takes the new phone from MyUserInfo.member, since only the id is
                // passed.
                Assert.Equal(0, access.UpdateData(AccessHelper.UpdateSqlStr(id)));
                DataTable byPhone = access.QueryInfo(AccessHelper.SearchSqlStr(AccessHelper.SearchUserInfo_Phone, "0202"));
                Assert.Equal("Ann O'Neil", byPhone.Rows[0]["客户姓名"]);
                DataTable serials = access.QueryInfo(AccessHelper.Search_LROrder_Sql(id));
                Assert.Equal(new object[] { "070112345678", "100187654321" }, serials.Rows[0].ItemArray);

                Assert.Equal(0, access.UpdateData(AccessHelper.DeleteSqlStr(AccessHelper.DeleteUserInfo, id)));
                Assert.Empty(access.QueryInfo(AccessHelper.SearchSqlAll("UserInfo")).Rows);
            }
        }

        [Fact]
        public void AudiogramIsSavedUnderItsNewTestTime()
        {
            using (new LocalDb())
            {
                DataAccesscs access = new DataAccesscs();
                MyUserInfo.Member ann = Ann();
                ann.id = "261218000001";
                for (int i = 0; i < 11; i++) ann.Q_R[i] = 10 * i;
                Assert.Equal(0, access.UpdateData("insert into Audiometer(客户编号,测试时间) values('261218000001','t1')"));
                AccessHelper.heartime = "t1";
                AccessHelper.nowtime = "t2";
                AccessHelper.hearcontent = "after noise";
                // UpdataSoundSqlStr is expected to find the row by heartime t1 and rewrite its
                // test time to nowtime t2 and its remark to hearcontent.
                Assert.Equal(0, access.UpdateData(AccessHelper.UpdataSoundSqlStr(ann)));
                DataRow row = access.QueryInfo(AccessHelper.SearchSqlStr(AccessHelper.SearchUserSound_One, ann.id)).Rows[0];
                // Q_R[i] = 10 * i is stored as each value after 000 and followed by a slash. For
                // example, 20 becomes 00020/ and 100 becomes 000100/.
                Assert.Equal("0000/00010/00020/00030/00040/00050/00060/00070/00080/00090/000100/", row["右气导"]);
                Assert.Equal(new object[] { "t2", "after noise" }, new[] { row["测试时间"], row["备注"] });

                Assert.Equal(0, access.UpdateData(AccessHelper.DeleteSqlStr(AccessHelper.DeleteUserSound, ann.id)));
                Assert.Empty(access.QueryInfo(AccessHelper.SearchSqlAll("Audiometer")).Rows);
            }
        }

        [Fact]
        public void UseLogSoundFieldExtraColumnAndDeviceSettingsByTime()
        {
            using (new LocalDb())
            {
                DataAccesscs access = new DataAccesscs();
                MyUserInfo.member = Ann();
                // InsertSqlUser is expected to store the mobile, 1390, under 电话 rather than the
                // phone 0101.
                Assert.Equal(0, access.UpdateData(AccessHelper.InsertSqlUser()));
                Assert.Equal("1390", access.QueryInfo(AccessHelper.SearchSqlList("电话", "UseData")).Rows[0][0]);
                Assert.Equal(0, access.UpdateData(AccessHelper.CreateSqlList("备用", "UserInfo")));
                Assert.True(access.QueryInfo(AccessHelper.SearchUserInfo).Columns.Contains("备用"));

                Assert.Equal(0, access.UpdateData("insert into SoundFieldData(ID,RData,LData) values('s1','r','l')"));
                Assert.Equal(new object[] { "r", "l" }, access.QueryInfo(AccessHelper.SearchSoundFieldStr("s1")).Rows[0].ItemArray);
                Assert.Equal(0, access.UpdateData(AccessHelper.DeleteSqlStr(AccessHelper.DeleteSoundFieldData, "s1")));
                Assert.Empty(access.QueryInfo(AccessHelper.SearchSoundFieldStr("s1")).Rows);

                // The series code picks the table of the chip.
                access.UpdateData("insert into ethosParaData(STime) values('t1')");
                access.UpdateData("insert into audion16ParaData(STime) values('t1')");
                // Series 10 deletes only from ethosParaData, while series 43 deletes from
                // audion16ParaData. An unknown series or delete kind gives an empty string rather
                // than a statement.
                Assert.Equal(0, access.UpdateData(AccessHelper.DeleteSqlPara("t1", "10")));
                Assert.Empty(access.QueryInfo("select * from ethosParaData").Rows);
                Assert.Single(access.QueryInfo("select * from audion16ParaData").Rows);
                Assert.Equal(0, access.UpdateData(AccessHelper.DeleteSqlPara("t1", "43")));
                Assert.Empty(access.QueryInfo("select * from audion16ParaData").Rows);
                Assert.Equal("", AccessHelper.DeleteSqlPara("t1", "6"));
                Assert.Equal("", AccessHelper.DeleteSqlStr("DeleteAll", "1"));
            }
        }
    }
}
