extern alias calmedor;
using System;
using System.Data;
using System.Drawing;
using CalmeDor;
using OleDbParameter = calmedor::System.Data.OleDb.OleDbParameter;

namespace CalmeDor.Example
{
    /// <summary>
    /// One fitting session on the shipped databases and the simulated hearing aid; run it in its
    /// output folder, beside the .mdb files.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // Bring the local customer database to the template layout.
            new AcoManagerHelp { versionvalue = "1" }.UpdateMdb("UserInfo.mdb");

            // Add a customer and save an audiogram of the left ear.
            DataAccesscs access = new DataAccesscs();
            MyUserInfo.member = new MyUserInfo.Member { name = "Ann Lee", male = "F", age = "70", mobile = "1390", BuyTime = DateTime.Today.ToString("yyyy-MM-dd") };
            access.UpdateData(AccessHelper.InsertSqlStr(""));
            DataTable found = access.QueryInfo(AccessHelper.SearchSqlStr(AccessHelper.SearchUserInfo_One, "Ann Lee"));
            MyUserInfo.member.id = found.Rows[found.Rows.Count - 1]["客户编号"].ToString();
            MyUserInfo.member.Q_L = new[] { 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70 };
            MyUserInfo.member.LUCL = new[] { 95, 95, 100, 100, 105, 105, 110, 110, 115, 115, 115 };
            AccessHelper.heartime = AccessHelper.nowtime = DateTime.Now.ToString("yyyyMMddHHmmss");
            access.UpdateData("insert into Audiometer(客户编号,测试时间) values(?,?)", new OleDbParameter("@id", MyUserInfo.member.id), new OleDbParameter("@time", AccessHelper.heartime));
            access.UpdateData(AccessHelper.UpdataSoundSqlStr(MyUserInfo.member));
            Console.WriteLine("Customer " + MyUserInfo.member.id + ": " + access.QueryInfo(AccessHelper.SearchSqlStr(AccessHelper.SearchUserSound_One, MyUserInfo.member.id)).Rows[0]["左气导"]);

            // Look the hearing aid's series up in the catalogue.
            string serial = "070112345678";
            string series = AccessHelper.SerNum2SeriesName(serial, 1);
            Console.WriteLine("Serial " + serial + ": " + series + " " + AccessHelper.SerNum2TypeName(serial) + ", types " + string.Join(", ", AccessHelper.GetSeriesType(series, 1)) + ", max gain " + AccessHelper.Search_MAX_Gain_value(serial.Substring(0, 4)));

            // Auto-fit targets from the audiogram.
            EthosHelper fitting = new EthosHelper();
            short mpo = 0, resGain = 0;
            DataForm.ZiDongYP(ref fitting.target[0].sng50, ref fitting.target[0].sng80, ref mpo, ref resGain, MyUserInfo.member, DataForm.RL_L);
            Console.WriteLine("Targets at 50 dB: " + string.Join(" ", fitting.target[0].sng50) + "; MPO " + mpo);

            // Read, auto-fit and measure the hearing aid, then print its I/O curve.
            EthosHelper.ProActi[0] = 0;
            short result = fitting.Open(EthosHelper.InterFace.Simulation, EthosHelper.RL_L);
            if (result == 0) result = fitting.Connect(EthosHelper.RL_L, EthosHelper.Cmd.read);
            if (result == 0) result = fitting.Connect(EthosHelper.RL_L, EthosHelper.Cmd.autofit);
            if (result == 0) result = fitting.Connect(EthosHelper.RL_L, EthosHelper.Cmd.response);
            fitting.CloseChip();
            Console.WriteLine("Hearing aid: " + EthosHelper.ErrorStr(result) + ", matrix_gain " + fitting.para[0].matrix_gain[0]);
            Point[,] io = EthosHelper.ResData2IOData(fitting, EthosHelper.RL_L);
            for (int ch = 0; ch < 8; ch++)
            {
                Console.WriteLine("Channel " + (ch + 1) + ": " + io[ch, 0] + " " + io[ch, 1] + " " + io[ch, 2] + " " + io[ch, 3]);
            }
        }
    }
}
