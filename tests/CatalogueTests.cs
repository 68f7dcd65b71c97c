/*
 * Checks AccessHelper's catalogue lookups and frequency tables by the values they are expected to
 * return from the shipped catalogue data. Most facts only read the catalogue. The frequency-table
 * fact also writes, inside a LocalDb block, and compares SqlServerHelper's GetFreData and
 * InsertFreData with AccessHelper's. Lookups that find no row are expected to return a fixed
 * default, null, an empty string or an empty collection. Two of them are also expected to show a
 * message box, which Boxes.Shown collects as strings.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void ProductLookupsReadTheCatalogue()
        {
            // The same max gain is asked for in several ways: by series and type name in English
            // (true) or Chinese (false), by an int, and by a four-character code such as the first
            // four characters of a serial.
            Assert.Equal(45, AccessHelper.Search_MAX_Gain_value("XF One", "BTE X8", true));
            Assert.Equal(40, AccessHelper.Search_MAX_Gain_value("晓峰一代", "CIC X8", false));
            Assert.Equal(55, AccessHelper.Search_MAX_Gain_value(2));
            Assert.Equal(50, AccessHelper.Search_MAX_Gain_value("1001"));
            Assert.Equal(53, AccessHelper.Search_MaxRec_Gain_Value("10", "02", "RecB", "MicB"));
            // The MPO array for series 07, type 01 is expected to rise from 100 by 2 over eight
            // values and then hold 0. Only the first nine entries are compared.
            Assert.Equal(new[] { 100, 102, 104, 106, 108, 110, 112, 114, 0 }, AccessHelper.GetMPOArray("07", "01").Take(9));
            Assert.Equal("耳背式八通道", AccessHelper.Get_ProductMS_ch("晓峰一代", "BTE X8"));
            Assert.Equal("Receiver in the canal", AccessHelper.Get_ProductMS_en("ZH One", "RIC X8"));
            Assert.Equal("Intracanal, ocho canales", AccessHelper.Get_ProductMS_sp("XF Uno", "CIC X8"));
            // Get_ProductMS takes a series name and a language name. The other Get_ProductMS
            // variants fix the language by their suffix and also take a type.
            Assert.Equal("First series", AccessHelper.Get_ProductMS("XF One", "English"));
            Assert.Equal("İkinci seri", AccessHelper.Get_ProductMS("ZH One", "Turkish"));
            Assert.Equal(new[] { "XF1" }, AccessHelper.GetTypeSeries("BTE X8"));
            Assert.Equal("10", AccessHelper.GetSeriesCode("ZH One", 1));
            Assert.Equal("02", AccessHelper.GetTypeCode("BTE X4", "10"));
            Assert.Equal(new[] { "10", "12", "14", "16", "18", "20" }, AccessHelper.GetColumValue("CIC", "TypeYanPei"));
            // TypeTable is expected to hold four rows. The statement from Search_Type_ModelSql for
            // code 1001 is expected to yield a row of exactly two fields.
            Assert.Equal(4, AccessHelper.QueryDataCore("select * from TypeTable").Rows.Count);
            Assert.Equal(new object[] { "ZH1", "RIC X8" }, AccessHelper.QueryDataCore(AccessHelper.Search_Type_ModelSql("1001")).Rows[0].ItemArray);
            // The second argument picks the language of the returned name: 1 gives XF One and 2
            // gives ZH Uno. These serials begin with 07 and 10, the codes paired with XF One and
            // ZH One in the Turkish list below.
            Assert.Equal("XF One", AccessHelper.SerNum2SeriesName("070112345678", 1));
            Assert.Equal("ZH Uno", AccessHelper.SerNum2SeriesName("100112345678", 2));
            Assert.Equal("RIC X8", AccessHelper.SerNum2TypeName("100112345678"));
            Assert.Equal("RecC", AccessHelper.Back_Ric_LowPowerType("10", "01"));
            Assert.Equal("RecC_H", AccessHelper.Back_Ric_HighPowerType("10", "01"));
            Assert.True(AccessHelper.IsCurveAdjustment("10"));
            Assert.False(AccessHelper.IsCurveAdjustment("07"));
            // GetSeriesInfo returns the series row as a dictionary keyed by column name, with
            // typed values such as the bool in 英文版显示.
            Dictionary<string, object> info = AccessHelper.GetSeriesInfo("07");
            Assert.Equal("XF One", info["系列名"]);
            Assert.Equal(true, info["英文版显示"]);
        }

        [Fact]
        public void SeriesListsFollowLanguageAndDisplay()
        {
            // Only the English list leaves out types that are not displayed.
            Assert.Equal(new[] { "BTE X8" }, AccessHelper.GetSeriesType("XF One", 1));
            Assert.Equal(new[] { "BTE X8", "CIC X8" }, AccessHelper.GetSeriesType("晓峰一代", 0));
            Assert.Equal(new[] { "BTE X8", "CIC X8" }, AccessHelper.GetSeriesType("XF Uno", 2));
            // GetColumValue with a language gives one row for each series, holding its name and
            // then its code. Turkish lists both series, while English lists only one.
            string[,] turkish = AccessHelper.GetColumValue("Turkish");
            Assert.Equal(new[] { "XF One", "07", "ZH One", "10" }, new[] { turkish[0, 0], turkish[0, 1], turkish[1, 0], turkish[1, 1] });
            Assert.Equal(1, AccessHelper.GetColumValue("English").GetLength(0));
            // An unknown language is expected to give the English prompt, and an unknown series
            // the prompt in the requested language.
            Assert.Equal("Please select a model", AccessHelper.Get_ProductMS("XF One", "German"));
            Assert.Equal("Lütfen bir model seçiniz", AccessHelper.Get_ProductMS("No Such", "Turkish"));
            Assert.False(AccessHelper.IsCurveAdjustment("99"));
            Assert.Empty(AccessHelper.GetSeriesInfo("99"));
        }

        [Fact]
        public void LookupsWithoutARowFallBackToTheirDefaults()
        {
            // When no row matches, both max-gain lookups are expected to return 47.
            Assert.Equal(47, AccessHelper.Search_MAX_Gain_value(99));
            Assert.Equal(47, AccessHelper.Search_MaxRec_Gain_Value("10", "09", "RecB", "MicB"));
            // The fixed serial numbers are named before the catalogue is asked.
            Assert.Equal("爱系列520", AccessHelper.SerNum2SeriesName("1514170413010106", 0));
            string name = null;
            // Boxes.Shown runs the action and returns the texts of the boxes it showed. An unknown
            // series code is expected to give an empty name and one box.
            List<string> boxes = Boxes.Shown(() => name = AccessHelper.SerNum2SeriesName("990112345678", 1));
            Assert.Equal("", name);
            Assert.Equal(new[] { "Not find the product in Database!" }, boxes);
            int gain = 0;
            boxes = Boxes.Shown(() => gain = AccessHelper.Search_MAX_Gain_value("9901"));
            Assert.Equal(47, gain);
            Assert.Single(boxes);
        }

        [Fact]
        public void YanPeiValuesComeFromTheTypeGroupColumn()
        {
            int[] values = new int[6];
            // A known type group returns 1 and fills six values, here 25 to 35 in steps of 2. An
            // empty name returns 0.
            Assert.Equal(1, AccessHelper.GetTypeYanPeiValue("P BTE X8", ref values));
            Assert.Equal(new[] { 25, 27, 29, 31, 33, 35 }, values);
            Assert.Equal(0, AccessHelper.GetTypeYanPeiValue("", ref values));
            // A name outside the groups is taken as the column itself.
            Assert.Equal(-1, AccessHelper.GetTypeYanPeiValue("ITE X2", ref values));
        }

        [Fact]
        public void MicAndReceiverIdsAndCurves()
        {
            int mic = 0, rec = 0;
            // Back_MicRecID returns 0 and sets the mic and receiver ids through ref, here 2 and 3.
            // An unknown series returns -1.
            Assert.Equal(0, AccessHelper.Back_MicRecID("10", "01", ref mic, ref rec));
            Assert.Equal(new[] { 2, 3 }, new[] { mic, rec });
            Assert.Equal(-1, AccessHelper.Back_MicRecID("99", "01", ref mic, ref rec));
            // A mic curve has 65 points, matching the 65 points of Ethos_Response. An unknown id
            // gives null.
            Assert.Equal(0f, AccessHelper.BackarrayList_Mic(1)[0]);
            Assert.Equal(65, AccessHelper.BackarrayList_Mic(2).Length);
            Assert.Null(AccessHelper.BackarrayList_Mic(9));
            Assert.Equal(106.2f, AccessHelper.BackarrayList_Rec(3)[0]);
            // RecA's plain curve starts at 100, while its RIC calibration row below starts at 98.
            Assert.Equal(100f, AccessHelper.BackarrayList_Rec("RecA")[0]);
            Assert.Null(AccessHelper.BackarrayList_Rec("RecZ"));
            // The RIC receiver: its calibration row, else the plain receiver curve.
            Assert.Equal(98f, AccessHelper.BackarrayList_Ric_Rec(1, "RecA", "10", "01")[0]);
            Assert.Equal(110.5f, AccessHelper.BackarrayList_Ric_Rec(1, "RecB", "10", "01")[0]);
        }

        [Fact]
        public void ReceiverCurveFallsBackFromCalibrationToMicRecNewToReceiverTable()
        {
            // Trace of the fallback: mic 1 with receiver 1 for 10/01 is expected to start at the
            // calibrated 98. Receiver 3 for 10/02 is expected to start at 106.2, the first point
            // of receiver table row 3 above.
            Assert.Equal(98f, AccessHelper.BackarrayList_Rec(1, 1, "10", "01")[0]);
            Assert.Equal(108.5f, AccessHelper.BackarrayList_Rec(2, 2, "10", "02")[0]);
            Assert.Equal(106.2f, AccessHelper.BackarrayList_Rec(2, 3, "10", "02")[0]);
            // An unknown mic or receiver id gives null rather than an empty curve.
            Assert.Null(AccessHelper.BackarrayList_Rec(9, 1, "10", "01"));
            Assert.Null(AccessHelper.BackarrayList_Rec(1, 9, "10", "01"));
        }

        [Fact]
        public void FrequencyTablesAreReadFromTheCatalogueAndSavedLocally()
        {
            // Each frequency table has four rows. The BEQ table has 32 columns, and the TK, ratio
            // and MPO tables have 16 each.
            short[,] beq = new short[4, 32], tk = new short[4, 16], cr = new short[4, 16], mpo = new short[4, 16];
            AccessHelper.GetFreData("07", ref beq, ref tk, ref cr, ref mpo);
            Assert.Equal(new short[] { 7, 8, 38, 0 }, new[] { beq[1, 0], beq[1, 1], beq[1, 31], beq[3, 19] });
            Assert.Equal(new short[] { 1, 3, 1 }, new[] { tk[1, 0], cr[1, 0], mpo[1, 0] });
            short[,] beq2 = new short[4, 32], tk2 = new short[4, 16], cr2 = new short[4, 16], mpo2 = new short[4, 16];
            SqlServerHelper.GetFreData("07", ref beq2, ref tk2, ref cr2, ref mpo2);
            // The server reader is expected to fill the same BEQ and MPO tables as the local one
            // for series 07.
            Assert.Equal(beq, beq2);
            Assert.Equal(mpo, mpo2);

            using (new LocalDb())
            {
                DataAccesscs access = new DataAccesscs();
                // TK1 stores row 0 of tk as two-digit values, so its first sixteen characters read
                // 00 to 07. The first save leaves flag null.
                AccessHelper.InsertFreData("10", beq, tk, cr, mpo);
                DataRow row = access.QueryInfo("select * from FreData where ID='10'").Rows[0];
                Assert.Equal("0001020304050607", ((string)row["TK1"]).Substring(0, 16));
                Assert.Equal(System.DBNull.Value, row["flag"]);
                // A second save of the same ID updates it.
                tk[0, 0] = 5;
                // After tk[0,0] becomes 5, the second save rewrites TK1's first pair as 05 and
                // sets flag to the string "0", keeping a single row.
                AccessHelper.InsertFreData("10", beq, tk, cr, mpo);
                DataTable rows = access.QueryInfo("select * from FreData where ID='10'");
                Assert.Single(rows.Rows);
                Assert.Equal("05", ((string)rows.Rows[0]["TK1"]).Substring(0, 2));
                Assert.Equal("0", rows.Rows[0]["flag"]);
                // Two server saves of ID 11 are expected to leave exactly one ID 11 row in the
                // local FreData. Its BEQ4 should equal the one saved under ID 10, since only tk
                // was changed.
                SqlServerHelper.InsertFreData("11", beq, tk, cr, mpo);
                SqlServerHelper.InsertFreData("11", beq, tk, cr, mpo);
                Assert.Equal(((string)row["BEQ4"]), access.QueryInfo("select BEQ4 from FreData where ID='11'").Rows.Cast<DataRow>().Single()[0]);
            }
        }
    }
}
