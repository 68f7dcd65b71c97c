/*
 * Holds shared codes: program flags, chip platform numbers, ear side, product model codes and
 * hearing-aid shell codes. All are compile-time constants, so callers can compare against them
 * directly or use them as switch case labels. ConstClass.Series maps an index from 0 to 35 to one
 * character, 0 to 9 and then A to Z, so Series[12] is "C". Array.IndexOf on it gives the reverse
 * mapping from character to index.
 */
using System;
using System.Windows.Forms;

namespace CalmeDor
{
    public class ProgramSign
    {
        public const int NoHideProgram = 0;
        public const int ClickEarProgram = 4;
    }

    /// <summary>
    /// 芯片平台编号，平台均从10开始，新增非芯片产品均从00开始
    /// </summary>
    public class PlatformAidID
    {
        /// <summary>
        /// Platform numbers are short, so comparing them with int values widens them implicitly,
        /// while assigning an int to a short field needs a cast.
        /// </summary>
        public const short Essential = 18;//minispeaker 平台
        public const short Audion6 = 20;//科恩 6通道旧平台
        public const short Ethos = 10;//希而清睿T200 平台

        public const short SerPort = 15;			/*ACO620专业听力机 (Aco210P)*/
        public const short Asenmei3910 = 16;   /*艾森美3910芯片平台*/
        public const short Asenmei3291 = 17;    /*艾森美3291芯片平台*/
        /// <summary>
        /// NotChip equals the default value of short, so a short field that was never set reads as
        /// a non-chip product.
        /// </summary>
        public const short NotChip = 0;          /*非芯片产品*/
        public const short Audion16 = 24;      //科恩信芯片平台
        public const short Scenic = 8;      //清峰信芯片平台
    }

    /// <summary>
    /// Left and Right are 0 and 1, so they can index a two-element per-ear array; Both is a
    /// separate third value.
    /// </summary>
    public class Right_Left
    {
        public const int Left = 0;
        public const int Right = 1;
        public const int Both = 2;
    }
    public class ConstClass
    {
        /// <summary>
        /// Model codes are strings, not numbers, so "01" and "1" differ and sorting is by text. For
        /// example, "10" &lt; "100" &lt; "11", which places the three-digit codes 100 to 104 among
        /// the 1x codes in a sorted list.
        /// </summary>
        public const string Aco210 = "01";
        public const string Aco210a = "58";
        public const string Aco220 = "31";//ACO220动态听力学分析仪[彩色]（Aco220)
        public const string Aco230 = "67";//ACO230动态听力学分析仪（含声场测试）

        public const string Aco410 = "02";//Aco410故意做成2位，使之能在ComboBox中排在01之后
        public const string Aco420 = "32";//ACO420动态听力学分析仪[彩色]（Aco420)
        public const string Aco421 = "51";//ACO421多功能听力学分析仪
        public const string Aco430 = "64";//ACO430多功能听力学分析仪

        public const string Aco610 = "03";
        public const string Aco620 = "34";//ACO620专业级听力机 （Aco610)
        public const string Aco810 = "04";
        public const string Aco821 = "05";//SB1040(Aco821)
        public const string Aco1210 = "06";
        public const string Aco1610 = "40";

        public const string Smile_1 = "82";
        public const string Smile_2 = "83";
        public const string Smile_3 = "84";
        public const string XFSERIESRT = "86";
        public const string Ingenious410 = "88";
        public const string Ingenious610 = "89";
        public const string Ingenious810 = "90";
        public const string XFSERIES1 = "07";
        public const string XFSERIES1_Plus = "52";
        public const string XFSERIES2 = "08";
        public const string XFSERIES3 = "09";
        public const string AW3_Smart = "76";

        public const string HBSSERIES1 = "13";
        public const string HBSSERIES2 = "14";
        public const string HBSSERIES3 = "15";
        public const string HBSSERIES4 = "16";
        public const string HBSSERIESXR = "18";
        public const string HBSSeriesLove1 = "43";
        public const string HBSSeriesLove2 = "44";
        public const string HBSSeriesLove3 = "45";
        public const string HBSSeriesLove4 = "46";
        public const string HBSSeriesLove2_HBS3 = "77";

        public const string ZHSERIES1 = "10";
        public const string ZHSERIES2 = "11";
        public const string ZHSERIES3 = "12";
        public const string ZHSERIES4 = "61";

        public const string Magic1 = "24";
        public const string Magic2 = "25";
        public const string Magic3 = "26";
        public const string Magic3C = "37";
        public const string NewMagic1 = "53";
        public const string Magic4_P = "57";
        public const string Magic1S = "62";
        public const string Magic2S = "63";

        public const string Smooth_2 = "29";
        public const string Smart_2 = "54";
        public const string Smart_4 = "55";
        public const string Smart_6 = "56";
        public const string LeQia_1 = "73";
        public const string LeQia_2 = "74";
        public const string LeQia_3 = "75";

        public const string TMT1 = "17";
        public const string NXTMT1 = "38";
        public const string NXTMT2 = "41";

        public const string SB3910 = "39";
        public const string SA3291 = "42";

        public const string WuYou100 = "47";
        public const string WuYou200 = "48";
        public const string WuYou300 = "49";
        public const string WuYou500 = "50";
        public const string WuYou700 = "59";
        public const string WuYou900 = "60";
        public const string WuYou900_700 = "65";
        public const string QingRui_2_default = "68";
        public const string QingRui_6_default = "72";
        public const string Magic3P = "78";
        public const string QingRui1 = "79";
        public const string QingRui2 = "80";
        public const string QingRui3 = "81";

        public const string AScenic_1 = "91";
        public const string AScenic_2 = "92";
        public const string AScenic_3 = "93";
        public const string AScenic_4 = "94";

        public const string ZHSERIES1_2018 = "95";
        public const string P20 = "100";
        public const string ZHSERIES2_2018 = "96";
        public const string P30 = "101";
        public const string ZHSERIES3_2018 = "97";
        public const string P50 = "102";
        public const string ZHSERIES4_2018 = "98";
        public const string P70 = "103";
        public const string P90 = "104";

        public const string XFSERIES1_2018 = "69";
        public const string XFSERIES2_2018 = "70";
        public const string P10 = "99";
        public const string XFSERIES3_2018 = "71";

        /// <summary>
        /// VERTO, PIMA_EQ and SONUS_7E use the same strings "31", "32" and "34" as Aco220, Aco420
        /// and Aco620. A code alone therefore cannot tell the two members of a pair apart, and both
        /// cannot be case labels in one switch.
        /// </summary>
        public const string CAHTA = "30";
        public const string VERTO = "31";
        public const string PIMA_EQ = "32";
        public const string PIMA_MQ = "33";
        public const string SONUS_7E = "34";
        public const string XLINE_4E = "35";
        public const string ALITUS = "28";
        public const string CORTICON = "36";

        /// <summary>
        /// 芯片分类标识：0-9,10-35
        /// </summary>
        public static string[] Series = new string[] 
        {
            "0","1","2","3","4","5","6","7","8","9",
            "A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"
        };

        // 助听器外壳形状编号
        public class TypeCode
        {
            /// <summary>
            /// Shell codes come in pairs, with each _P variant one above its base, from CIC 01 and
            /// CIC_P 02 up to OF 11 and OF_P 12; single codes follow from IF 13. The class is
            /// nested, so callers write ConstClass.TypeCode.CIC.
            /// </summary>
            public const string CIC = "01";
            public const string CIC_P = "02";
            public const string ITC = "03";
            public const string ITC_P = "04";
            public const string ITE = "05";
            public const string ITE_P = "06";
            public const string BTE = "07";
            public const string BTE_P = "08";
            public const string RIC = "09";
            public const string RIC_P = "10";
            public const string OF = "11";
            public const string OF_P = "12";
            public const string IF = "13";
			public const string IIC = "14";
			public const string HS = "15"; //高端助听器
			public const string MINI_BTE = "16"; //小型耳背机
            /// <summary>
            /// The PM_ codes 17 to 21 follow the order CIC, ITC, ITE, BTE, OF of the pairs above.
            /// </summary>
            public const string PM_CIC = "17";
            public const string PM_ITC = "18";
            public const string PM_ITE = "19";
            public const string PM_BTE = "20";
            public const string PM_OF = "21";
            public const string IF_PLUS = "22"; // PLUS耳内机
            public const string BTE_PLUS = "23"; // PLUS耳背机
        }
    }
}
