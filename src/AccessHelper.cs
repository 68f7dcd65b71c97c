/*
 * Builds SQL statements as strings for customer records, audiogram and sound-field results, and
 * per-chip device parameter tables. It also runs lookups against a model catalogue (TypeTable,
 * MicRecIDTable, MicRecNewTable, CalibrationTable, RecTable, MicTable, 产品系列表) and returns gains,
 * 65-point response curves, descriptions and series or type codes. Statement builders only return
 * text for the caller to execute. Lookup methods create their own DataAccesscs on
 * DataAccesscs.DataPath, run QueryInfo and convert the first row. Customer writes read the static
 * MyUserInfo.member, and the audiogram update also reads the static heartime, nowtime and
 * hearcontent, so callers must set these before building the statement. Every value placed inside
 * quotes passes through SqlText first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
namespace CalmeDor
{
    /// <summary>
    /// Every member is static, so no connection or table is kept between calls. Each lookup
    /// constructs a fresh DataAccesscs, and the only shared state is the public static fields
    /// below.
    /// </summary>
    public class AccessHelper
    {

        #region 变量..................................................................................................
        //查询命令段语句..........................................................................................................

        public static string tag="";      //查询字符
        /// <summary>
        /// Complete statement with no filter; it needs no argument and can be executed as it
        /// stands.
        /// </summary>
        public static string SearchUserInfo = "select * from UserInfo";                //查询记录表所有类目
        public static string SearchUserSound = "SearchUserSound";                //查询数据库Audiometer表
        /// <summary>
        /// These three values equal their own names because DeleteSqlStr switches on exactly these
        /// strings. If one value changes without the matching case label, DeleteSqlStr returns an
        /// empty string for it.
        /// </summary>
        public static string DeleteUserInfo = "DeleteUserInfo";                //删除数据记录
        public static string DeleteUserSound = "DeleteUserSound";                //删除数字听力图数据
        public static string DeleteSoundFieldData = "DeleteSoundFieldData";                //删除声场数据记录
        /// <summary>
        /// These three prefixes end with an open quote. SearchSqlStr(string, string) appends the
        /// escaped value and the closing quote, so SearchSqlStr(SearchUserInfo_Phone, "123") yields
        /// select * from UserInfo where 固定电话='123'.
        /// </summary>
        public static string SearchUserSound_One = "select * from Audiometer where 客户编号='";
        public static string SearchUserInfo_One = "select * from UserInfo where 客户姓名='";
        public static string SearchUserInfo_Phone = "select * from UserInfo where 固定电话='";        //检索固定电话

        //--------------------------------------------------
        public static string heartime;      //数据待保存的数据库时间
        public static string nowtime;       //最新的测试时间
        public static string hearcontent;   //听力备注

        /// <summary>
        /// DataBaseError maps each member to a message key. defaultError has no case of its own, so
        /// it gets the unknown-error text, as does any value cast from an unlisted integer.
        /// </summary>
        public enum DataBaseErrorEnum
        {
            defaultError = 0,
            addInfoError = 1,
            updateInfoError = 2,
            searchInfoError = 3,
            notFoundError = 4,
            modifyError = 5,
            deleteInfoError = 6,
            saveInfoError = 7,
            saveChanpinError = 8,
            readDataError = 9,
            notDataError = 10,
            noSeriesError=11,
        }

        /// <summary>
        /// Numbering starts at 1, so default(InterFaceHint), which is 0, matches no case in
        /// UserInterFaceInfo and produces an empty string.
        /// </summary>
        public enum InterFaceHint
        {
            userNameInfo = 1,
            phoneInfo = 2,
            modileInfo = 3,
            phoneAndModile = 4,
            numberPhone = 5,
            saveInfo = 6,
            userInfo = 7,
            chooseInfo = 8,
            chooseMode = 9,
            enterInfo = 10,
            selecrUser = 11,
            DataEdit = 12,

        }

        #endregion
        #region 属性.................................................................................................

        public static int Language;

        /// <summary>订单号</summary>
        public static string order { get; set; }

        #endregion

        #region 通用函数.........................................................................................

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubling each single quote lets the value sit inside a '...' SQL literal: O'Neil
            // becomes O''Neil. Null gives an empty string, and non-string values use their
            // ToString form, so the int 5 becomes "5".
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        #endregion

        #region 插入和更新 用户信息sql

        /// <summary>
        /// 插入用户信息sql 不存序列号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string InsertSqlStr(string id)
        {
            string sqlStr = string.Empty;
            // The new 客户编号 is the current time as yyMMddHHmmss, which is twelve digits with two
            // each for year, month, day, hour, minute and second. Two inserts in the same second
            // therefore get the same number. 登记日期 uses DateTime.Now.ToString() in the current
            // culture's format, and every other field comes from MyUserInfo.member.
            sqlStr = "insert into UserInfo(客户编号,客户姓名,性别,年龄,固定电话,手机,联系地址,回访记录,购买日期,登记日期)values('" + DateTime.Now.ToString("yyMMddHHmmss") + "','" + SqlText(MyUserInfo.member.name) + "','"
                + SqlText(MyUserInfo.member.male) + "','" + SqlText(MyUserInfo.member.age) + "','" + SqlText(MyUserInfo.member.phone) + "','"
                + SqlText(MyUserInfo.member.mobile) + "','" + SqlText(MyUserInfo.member.address) + "','" + SqlText(MyUserInfo.member.YangpeiJL) + "','"

                + SqlText(MyUserInfo.member.BuyTime) + "','" + DateTime.Now.ToString() + "')";

            ;

            return sqlStr;


        }

        /// <summary>
        /// Builds an update that stores SeriNum[0] as the left-ear serial and SeriNum[1] as the
        /// right-ear serial on the UserInfo row whose 客户编号 equals MemTemp.id. SeriNum needs at
        /// least two elements, or the indexing throws before any text is returned.
        /// </summary>
        public static string InsertOne_CP_Order(MyUserInfo.Member MemTemp)
        {

            System.Text.StringBuilder str1 = new System.Text.StringBuilder();
            str1.AppendFormat("update UserInfo set ");   //双声道修改
            str1.AppendFormat(" 左耳序列号='{0}'", SqlText(MemTemp.SeriNum[0]));
            str1.AppendFormat(", 右耳序列号='{0}'", SqlText(MemTemp.SeriNum[1]));
            str1.AppendFormat(" where 客户编号='{0}'", SqlText(MemTemp.id));

            return str1.ToString();

        }



        #endregion

        #region 创建数据表sql

        #region 创建耳机数据表...........................................................................................


        #region 创建ethos数据表

        //创建ethos数据表
        public static string CreatethosParaData()
        {
            // Every parameter column is TEXT, so numeric settings are stored and read back as
            // strings. Rowid is AUTOINCREMENT(0,1), counting from 0 in steps of 1. DeleteSqlPara
            // removes rows from this table by their STime value.
            string sql1 = "create table ethosParaData(Rowid AUTOINCREMENT(0,1), STime TEXT,"
                + "Pname TEXT,SeriesNum TEXT,input_mux TEXT,matrix_gain TEXT,Noise_Reduction TEXT,"
                + "preamp_gain0 TEXT,preamp_gain1 TEXT,TimeConstants TEXT,"
                + "FBC_Enable TEXT,BEQ1_gain TEXT,BEQ2_gain TEXT,"
                + "BEQ3_gain TEXT,BEQ4_gain TEXT,BEQ5_gain TEXT,"
                + "BEQ6_gain TEXT,BEQ7_gain TEXT,BEQ8_gain TEXT,BEQ9_gain TEXT,"
                + "BEQ10_gain TEXT,BEQ11_gain TEXT,BEQ12_gain TEXT,C1_MPO TEXT,"
                + "C2_MPO TEXT,C3_MPO TEXT,C4_MPO TEXT,C5_MPO TEXT,C6_MPO TEXT,"
                + "C7_MPO TEXT,C8_MPO TEXT,C1_Ratio TEXT,C2_Ratio TEXT,C3_Ratio TEXT,C4_Ratio TEXT,C5_Ratio TEXT,"
                + "C6_Ratio TEXT,C7_Ratio TEXT,"
                + "C8_Ratio TEXT,C1_TK TEXT,C2_TK TEXT,C3_TK TEXT,C4_TK TEXT,"
                + "C5_TK TEXT,C6_TK TEXT,C7_TK TEXT,C8_TK TEXT,"
                + "number_of_programs TEXT,Switch_Mode TEXT,VC_MAP TEXT,"
                + "VC_Range TEXT,VC_pos TEXT,Dir_Spacing TEXT,"
                + "AD_Sens TEXT,MANF_ID TEXT,Switch_Tone TEXT,"
                + "Low_Batt_Warning TEXT,Tone_Frequency TEXT,Tone_Level TEXT,"
                + "Tone_Reference TEXT,Noise_Level TEXT,ATC TEXT,POL TEXT,POD TEXT,"
                + "Cal_Input TEXT,Mic_Cal TEXT,EnableHPmode TEXT,PlatformID TEXT,"
                + "AlgVer_Major TEXT,AlgVer_Minor TEXT,reserved1 TEXT,reserved2 TEXT,test TEXT,"
                + "MANF_reserve_1 TEXT,MANF_reserve_2 TEXT,MANF_reserve_3 TEXT,"
                + "MANF_reserve_4 TEXT,MANF_reserve_5 TEXT,MANF_reserve_6 TEXT,MANF_reserve_7 TEXT,"
                + "MANF_reserve_8 TEXT,MANF_reserve_9 TEXT,MANF_reserve_10 TEXT,"
                + "flag TEXT)";

            return sql1;
        }

        /// <summary>创建噪音切换表</summary>
        /// <returns></returns>
        public static string CreatNoiseTable()
        {
            // This table has no auto-numbered row id; rows carry only SeriesNum, the noise
            // settings and flag.
            string sql1 = "create table NoiseTable (SeriesNum Text, TypeNoise TEXT,"
                + "WhitePinkWideNoiseTrak TEXT,PinkNoiseFre TEXT,WideNoiseMidFre TEXT,WideNoiseWidth TEXT,ProActi TEXT,flag TEXT)";


            return sql1;
        }




        #endregion

        #region 创建210 硬件版数据表

        public static string Creataco210ParaData()
        {
            // Same pattern as ethosParaData: an auto-numbered Rowid followed by STime, Pname and
            // SeriesNum, then all settings as TEXT. DeleteSqlPara sends a group of series codes to
            // this table and deletes by STime.
            string sql1 = "create table aco210ParaData(Rowid AUTOINCREMENT(0,1),STime TEXT,"
                + "Pname TEXT,SeriesNum TEXT,input_mux TEXT,preamp_gain0 TEXT,preamp_gain1 TEXT,CRL TEXT,CRH TEXT,threshold TEXT,Mic_Expansion TEXT,"
                + "Low_Cut TEXT,High_Cut TEXT,FB_Notch TEXT,BEQ1_gain TEXT,BEQ2_gain TEXT,BEQ3_gain TEXT,"
                + "BEQ4_gain TEXT,BEQ5_gain TEXT,BEQ6_gain TEXT,BEQ7_gain TEXT,BEQ8_gain TEXT,BEQ9_gain TEXT,BEQ10_gain TEXT,BEQ11_gain TEXT,BEQ12_gain TEXT,"
                + "matrix_gain TEXT,MPO_level TEXT,Mic_Cal TEXT,Cal_Input TEXT,number_of_programs TEXT,"
                + "VC_MAP TEXT,VC_Range TEXT,VC_pos TEXT,SW_Mode TEXT,TK_MAP TEXT,HC_MAP TEXT,"
                + "LC_MAP TEXT,MPO_MAP TEXT,FBN_MAP TEXT,T1_DIR TEXT,T2_DIR TEXT,T3_DIR TEXT,"
                + "CoilPGM TEXT,MANF_ID TEXT,OutMode TEXT,Switch_Tone TEXT,Low_Batt_Warning TEXT,"
                + "Tone_Frequency TEXT,Tone_Level TEXT,ATC TEXT,TimeConstants TEXT,reserved1 TEXT,reserved2 TEXT,"
                + "reserved3 TEXT,reserved4 TEXT,test TEXT,T1_POS TEXT,T2_POS TEXT,"
                + "T3_POS TEXT,MANF_reserve_1 TEXT,MANF_reserve_2 TEXT,MANF_reserve_3 TEXT,MANF_reserve_4 TEXT,"
                + "MANF_reserve_5 TEXT,MANF_reserve_6 TEXT,MANF_reserve_7 TEXT,MANF_reserve_8 TEXT,"
                + "MANF_reserve_9 TEXT,MANF_reserve_10 TEXT,flag TEXT)";
            return sql1;
        }


        #endregion





        #region 创建助听器10||16数据表
        //创建16通道数据表

        public static string CreataudionParaData()
        {
            // Holds twelve BEQ gains and six compressor channels, each with ExpTK, MPO, Ratio and
            // TK, plus six TimeConstants columns. DeleteSqlPara maps its largest group of series
            // codes to this table.
            string sql1 = "create table audionParaData(Rowid AUTOINCREMENT(0,1),STime TEXT,"
                + "Pname TEXT,SeriesNum TEXT,BEQ1_gain TEXT,BEQ2_gain TEXT,BEQ3_gain TEXT,"
                + "BEQ4_gain TEXT,BEQ5_gain TEXT,BEQ6_gain TEXT,BEQ7_gain TEXT,BEQ8_gain TEXT,"
                + "BEQ9_gain TEXT,BEQ10_gain TEXT,BEQ11_gain TEXT,BEQ12_gain TEXT,C1_ExpTK TEXT,"
                + "C2_ExpTK TEXT,C3_ExpTK TEXT,C4_ExpTK TEXT,C5_ExpTK TEXT,C6_ExpTK TEXT,"
                + "C1_MPO TEXT,C2_MPO TEXT,"
                + "C3_MPO TEXT,C4_MPO TEXT,C5_MPO TEXT,C6_MPO TEXT,"
                + "C1_Ratio TEXT,C2_Ratio TEXT,C3_Ratio TEXT,"
                + "C4_Ratio TEXT,C5_Ratio TEXT,C6_Ratio TEXT,"
                + "C1_TK TEXT,C2_TK TEXT,C3_TK TEXT,C4_TK TEXT,"
                + "C5_TK TEXT,C6_TK TEXT,Exp_Attack TEXT,Exp_Ratio TEXT,"
                + "Exp_Release TEXT,FBC_Enable TEXT,input_mux TEXT,"
                + "matrix_gain TEXT,MPO_Attack TEXT,MPO_Release TEXT,"
                + "Noise_Reduction TEXT,preamp_gain0 TEXT,preamp_gain1 TEXT,"
                + "TimeConstants1 TEXT,TimeConstants2 TEXT,TimeConstants3 TEXT,"
                + "TimeConstants4 TEXT,TimeConstants5 TEXT,"
                + "TimeConstants6 TEXT,VcPosition TEXT,Auto_Telecoil_Enable TEXT,"
                + "Cal_Input TEXT,Dir_Spacing TEXT,Low_Battery_Warning TEXT,Mic_Cal TEXT,number_of_programs TEXT,"
                + "Output_Mode TEXT,Power_On_Delay TEXT,Power_On_Level TEXT,Program_Beep_Enable TEXT,"
                + "Program_StartUp TEXT,Switch_Mode TEXT,Tone_Frequency TEXT,"
                + "Tone_Level TEXT,VC_AnalogRange TEXT,VC_Enable TEXT,VC_Mode TEXT,VC_DigitalNumSteps TEXT,"
                + "VC_StartUp TEXT,VC_DigitalStepSize TEXT,flag TEXT)";


            return sql1;
        }






        /// <summary>创建aco16参数表</summary>
        /// <returns></returns>
        public static string Creataudion16ParaData()
        {
            // The auto-numbered key here is named Swoid rather than Rowid, so code that reads the
            // row id by name must use Swoid for this table. Sixteen bands each carry BEQ gain,
            // compression ratio, time constants, threshold and MPO threshold.
            string sql1 = "create table audion16ParaData(Swoid AUTOINCREMENT(0,1),STime TEXT,"
                + "Pname TEXT,SeriesNum TEXT,Input_Mux TEXT,Preamp_Gain_1 TEXT,Preamp_Gain_2 TEXT,"
                + "Preamp_Gain_Digital_1 TEXT,Preamp_Gain_Digital_2 TEXT,Matrix_Gain TEXT,Feedback_Canceller TEXT,"
                + "Noise_Reduction TEXT,Low_Level_Expansion TEXT,Input_Filter_Low_Cut TEXT,BEQ_Gain_10 TEXT,"
                + "BEQ_Gain_1 TEXT,BEQ_Gain_2 TEXT,BEQ_Gain_3 TEXT,BEQ_Gain_4 TEXT,BEQ_Gain_5 TEXT,"
                + "BEQ_Gain_6 TEXT,BEQ_Gain_7 TEXT,BEQ_Gain_8 TEXT,BEQ_Gain_9 TEXT,BEQ_Gain_11 TEXT,"
                + "BEQ_Gain_12 TEXT,BEQ_Gain_13 TEXT,BEQ_Gain_14 TEXT,BEQ_Gain_15 TEXT,BEQ_Gain_16 TEXT,"
                + "Comp_Ratio_1 TEXT,Comp_Ratio_2 TEXT,Comp_Ratio_3 TEXT,Comp_Ratio_4 TEXT,Comp_Ratio_5 TEXT,"
                + "Comp_Ratio_6 TEXT,Comp_Ratio_7 TEXT,Comp_Ratio_8 TEXT,Comp_Ratio_9 TEXT,Comp_Ratio_10 TEXT,"
                + "Comp_Ratio_11 TEXT,Comp_Ratio_12 TEXT,Comp_Ratio_13 TEXT,Comp_Ratio_14 TEXT,Comp_Ratio_15 TEXT,"
                + "Comp_Ratio_16 TEXT,Comp_Time_Consts_1 TEXT,Comp_Time_Consts_2 TEXT,Comp_Time_Consts_3 TEXT,"
                + "Comp_Time_Consts_4 TEXT,Comp_Time_Consts_5 TEXT,Comp_Time_Consts_6 TEXT,Comp_Time_Consts_7 TEXT,"
                + "Comp_Time_Consts_8 TEXT,Comp_Time_Consts_9 TEXT,Comp_Time_Consts_10 TEXT,Comp_Time_Consts_11 TEXT,"
                + "Comp_Time_Consts_12 TEXT,Comp_Time_Consts_13 TEXT,Comp_Time_Consts_14 TEXT,Comp_Time_Consts_15 TEXT,"
                + "Comp_Time_Consts_16 TEXT,Comp_Threshold_1 TEXT,Comp_Threshold_2 TEXT,Comp_Threshold_3 TEXT,"
                + "Comp_Threshold_4 TEXT,Comp_Threshold_5 TEXT,Comp_Threshold_6 TEXT,Comp_Threshold_7 TEXT,"
                + "Comp_Threshold_8 TEXT,Comp_Threshold_9 TEXT,Comp_Threshold_10 TEXT,Comp_Threshold_11 TEXT,"
                + "Comp_Threshold_12 TEXT,Comp_Threshold_13 TEXT,Comp_Threshold_14 TEXT,Comp_Threshold_15 TEXT,"
                + "Comp_Threshold_16 TEXT,MPO_Threshold_1 TEXT,MPO_Threshold_2 TEXT,MPO_Threshold_3 TEXT,"
                + "MPO_Threshold_4 TEXT,MPO_Threshold_5 TEXT,MPO_Threshold_6 TEXT,MPO_Threshold_7 TEXT,"
                + "MPO_Threshold_8 TEXT,MPO_Threshold_9 TEXT,MPO_Threshold_10 TEXT,MPO_Threshold_11 TEXT,"
                + "MPO_Threshold_12 TEXT,MPO_Threshold_13 TEXT,MPO_Threshold_14 TEXT,MPO_Threshold_15 TEXT,"
                + "MPO_Threshold_16 TEXT,MPO_Attack TEXT,MPO_Release TEXT,Switch_Mode TEXT,VC_Mode TEXT,VC_Enable TEXT,"
                + "Auto_Save TEXT,VC_Prompt_Mode TEXT,Program_Prompt_Mode TEXT,Warning_Prompt_Mode TEXT,Power_On_VC TEXT,"
                + "Power_On_Program TEXT,VC_Num_Steps TEXT,VC_Step_Size TEXT,VC_Analog_Range TEXT,Num_Programs TEXT,"
                + "Prompt_Level TEXT,Tone_Frequency TEXT,ADir_Sensitivity TEXT,Auto_Telecoil TEXT,Acoustap_Mode TEXT,"
                + "Acoustap_Sensitivity TEXT,Power_On_Level TEXT,Power_On_Delay TEXT,Noise_Level TEXT,High_Power_Mode TEXT,"
                + "Dir_Mic_Cal TEXT,Dir_Mic_Cal_Input TEXT,Dir_Spacingtest TEXT,test TEXT,flag TEXT)";
            return sql1;
        }



        #endregion






        #region 第三代芯片设计sql


        /// <summary>
        /// 第三代aco3910 soc芯片
        /// </summary>
        /// <returns></returns>
        public static string Creataco3910ParaData()
        {
            // Eight-channel layout: LTH, LLGAIN, UTH and HLGAIN for channels 1 to 8, then AGCO and
            // sixteen BEQ columns, followed by the remaining settings as TEXT and a closing flag
            // column.
            string sql = "create table aco3910ParaData(Rowid AUTOINCREMENT(0,1),STime TEXT,Pname TEXT,SeriesNum TEXT, "
            + "LTH1 TEXT,LTH2 TEXT,LTH3 TEXT,LTH4 TEXT,LTH5 TEXT,LTH6 TEXT,LTH7 TEXT,LTH8 TEXT,LLGAIN1 TEXT,LLGAIN2 TEXT,LLGAIN3 TEXT,LLGAIN4 TEXT,LLGAIN5 TEXT,LLGAIN6 TEXT,LLGAIN7 TEXT,LLGAIN8 TEXT,"
            + "UTH1 TEXT,UTH2 TEXT,UTH3 TEXT,UTH4 TEXT,UTH5 TEXT,UTH6 TEXT,UTH7 TEXT,UTH8 TEXT,HLGAIN1 TEXT,HLGAIN2 TEXT,HLGAIN3 TEXT,HLGAIN4 TEXT,HLGAIN5 TEXT,HLGAIN6 TEXT,HLGAIN7 TEXT,HLGAIN8 TEXT,"
            + "AGCO TEXT,BEQ1 TEXT,BEQ2 TEXT,BEQ3 TEXT,BEQ4 TEXT,BEQ5 TEXT,BEQ6 TEXT,BEQ7 TEXT,BEQ8 TEXT,BEQ9 TEXT,BEQ10 TEXT,BEQ11 TEXT,BEQ12 TEXT,BEQ13 TEXT,BEQ14 TEXT,BEQ15 TEXT,BEQ16 TEXT,WidebandGain TEXT,  "
            + "VC TEXT,PC TEXT,FEMode TEXT,Beta TEXT,MicAtten TEXT,DAICompCF TEXT,DAICompGain TEXT,LowFreqEQ TEXT,  EC_NRMin TEXT,  EC_NRMax TEXT, EC_TranSpeed TEXT, EC_WB_Weight TEXT, EC_WB_Attact TEXT, EC_WB_Release TEXT, HRX TEXT, FBCAcoDelay TEXT, FeedBackCanceller TEXT, NoiseReduction TEXT, NoiseLCOrder TEXT, NoiseLCCorner TEXT,"
            + "NoiseHCOrder TEXT, NoiseHCCorner TEXT, NoiseLevel TEXT, NoiseType TEXT, NoiseInsertion TEXT,"
            + "MSPullUpDown TEXT, MS2PullUpDown TEXT, MSSMode TEXT, DOnly TEXT, MemlndicatorEn TEXT,"
            + "ExtVC TEXT, ExtVCRange TEXT, VCConfiguration TEXT, AnalogVCMapping TEXT, DVD_MS_Behaviour TEXT,  "
            + "DVD_MS_LengthTh TEXT,  DigVCThresh TEXT,  DigVCRange TEXT, DigVCDefault TEXT, DigVCStepSize TEXT,"
            + "DVDUpDnIndicatorEn TEXT,   DVDMinMaxIndicatorEn TEXT,DataloggingEnable  TEXT,   LogInterval TEXT,"
            + "LogAmbientLevel TEXT,  AmbientThreshold TEXT,LowBatMode TEXT,   LowBatThresh TEXT,StartUpIndicatorEn  TEXT,  "
            + "PowerOnDelay TEXT,TcoilDebounce  TEXT,PartLocked TEXT, MS2Lock TEXT, Numprog TEXT,"
            + "flag TEXT)";

            return sql;
        }

        /// <summary>
        /// 第三代aco3291 soc芯片
        /// </summary>
        /// <returns></returns>
        public static string Creataco3291ParaData()
        {
            // Same columns as aco3910ParaData up to PartLocked. After that it adds DeviceID,
            // MSSynch, VCSynch, InterAuraIDelay, TxLevel, LowPowerDelay, RelativeMSMaxMerr,
            // VendorID and NetworkID, and it has no Numprog column.
            string sql = "create table aco3291ParaData(Rowid AUTOINCREMENT(0,1),STime TEXT,Pname TEXT,SeriesNum TEXT, "
            + "LTH1 TEXT,LTH2 TEXT,LTH3 TEXT,LTH4 TEXT,LTH5 TEXT,LTH6 TEXT,LTH7 TEXT,LTH8 TEXT,LLGAIN1 TEXT,LLGAIN2 TEXT,LLGAIN3 TEXT,LLGAIN4 TEXT,LLGAIN5 TEXT,LLGAIN6 TEXT,LLGAIN7 TEXT,LLGAIN8 TEXT,"
            + "UTH1 TEXT,UTH2 TEXT,UTH3 TEXT,UTH4 TEXT,UTH5 TEXT,UTH6 TEXT,UTH7 TEXT,UTH8 TEXT,HLGAIN1 TEXT,HLGAIN2 TEXT,HLGAIN3 TEXT,HLGAIN4 TEXT,HLGAIN5 TEXT,HLGAIN6 TEXT,HLGAIN7 TEXT,HLGAIN8 TEXT,"
            + "AGCO TEXT,BEQ1 TEXT,BEQ2 TEXT,BEQ3 TEXT,BEQ4 TEXT,BEQ5 TEXT,BEQ6 TEXT,BEQ7 TEXT,BEQ8 TEXT,BEQ9 TEXT,BEQ10 TEXT,BEQ11 TEXT,BEQ12 TEXT,BEQ13 TEXT,BEQ14 TEXT,BEQ15 TEXT,BEQ16 TEXT,WidebandGain TEXT,  "
            + "VC TEXT,PC TEXT,FEMode TEXT,Beta TEXT,MicAtten TEXT,DAICompCF TEXT,DAICompGain TEXT,LowFreqEQ TEXT,  EC_NRMin TEXT,  EC_NRMax TEXT, EC_TranSpeed TEXT, EC_WB_Weight TEXT, EC_WB_Attact TEXT, EC_WB_Release TEXT, HRX TEXT, FBCAcoDelay TEXT, FeedBackCanceller TEXT, NoiseReduction TEXT, NoiseLCOrder TEXT, NoiseLCCorner TEXT,"
            + "NoiseHCOrder TEXT, NoiseHCCorner TEXT, NoiseLevel TEXT, NoiseType TEXT, NoiseInsertion TEXT,"
            + "MSPullUpDown TEXT, MS2PullUpDown TEXT, MSSMode TEXT, DOnly TEXT, MemlndicatorEn TEXT,"
            + "ExtVC TEXT, ExtVCRange TEXT, VCConfiguration TEXT, AnalogVCMapping TEXT, DVD_MS_Behaviour TEXT,  "
            + "DVD_MS_LengthTh TEXT,  DigVCThresh TEXT,  DigVCRange TEXT, DigVCDefault TEXT, DigVCStepSize TEXT,"
            + "DVDUpDnIndicatorEn TEXT,   DVDMinMaxIndicatorEn TEXT,DataloggingEnable  TEXT,   LogInterval TEXT,"
            + "LogAmbientLevel TEXT,  AmbientThreshold TEXT,LowBatMode TEXT,   LowBatThresh TEXT,StartUpIndicatorEn  TEXT,  "
            + "PowerOnDelay TEXT,TcoilDebounce  TEXT,PartLocked TEXT, DeviceID TEXT,MSSynch TEXT,VCSynch TEXT,InterAuraIDelay TEXT,TxLevel TEXT,LowPowerDelay TEXT,"
            + "MS2Lock TEXT ,RelativeMSMaxMerr TEXT,VendorID TEXT,NetworkID TEXT,"
            + "flag TEXT)";

            return sql;
        }





        #endregion


        #endregion


        #region 创建检测数据表..........................................................................................

        /// <summary>
        ///创建纯音听阈表
        /// </summary>
        /// <returns></returns>
        public static string CreatAudiometer()
        {
            // Creates one row per ID with right and left air-conduction, bone-conduction and
            // discomfort-threshold columns, all TEXT, plus flag.
            string sql = "create table Audiometer(ID TEXT,右气导 TEXT,右骨导 TEXT,右不舒适阈 TEXT,左气导 TEXT,左骨导 TEXT,左不舒适阈 TEXT,flag TEXT)";
            return sql;
        }



        /// <summary>
        ///创建FreData表
        /// </summary>
        /// <returns></returns>
        public static string CreatFreData()
        {
            //序列号|滤波器系数54|压缩器开启、阈值40|压缩器比率16|最大输出40|
            string sql = "create table FreData(ID TEXT,BEQ1 TEXT,BEQ2 TEXT,BEQ3 TEXT,BEQ4 TEXT,TK1 TEXT,TK2 TEXT,TK3 TEXT,TK4 TEXT,CR1 TEXT,CR2 TEXT,CR3 TEXT,CR4 TEXT,MPO1 TEXT,MPO2 TEXT,MPO3 TEXT,MPO4 TEXT,flag TEXT)";
            return sql;
        }

        /// <summary>
        ///创建SoundFieldData声场表
        /// </summary>
        /// <returns></returns>
        public static string CreatSoundFieldData()//20151229:声场数据修改
        {
            // One row per ID holds right and left sound-field data as text. SearchSoundFieldStr
            // reads RData and LData by ID, and DeleteSqlStr removes rows by the same ID.
            string sql = "create table SoundFieldData(ID TEXT,RData TEXT,LData TEXT,flag TEXT)";
            return sql;
        }
        #endregion

        #region 创建系列类型对照表.................................................................................
        /// <summary>
        /// 创建助听器使用表
        /// </summary>
        /// <returns></returns>
        public static string CreatUseData()
        {
            // Usage log table with English column names, then the columns InsertSqlUser writes, and
            // no auto-numbered key; every column is TEXT.
            string sql = "create table UseData( UserName TEXT,UserSex TEXT,UseAge TEXT,UseTime TEXT,UseSerieNum TEXT,UseRL TEXT,UseTYSeries TEXT,UseSeriesName TEXT,Satisfaction TEXT,flag TEXT,姓名 TEXT,性别 TEXT,年龄 TEXT,调配时间 TEXT,电话 TEXT )";
            return sql;
        }



        #endregion







        /// <summary>增加一列（气导）用于客户自定义记录</summary>
        /// <param name="item"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string CreateSqlList(string item, string table)
        {
            // Both names are inserted exactly as written, with no quoting, so they must be valid
            // identifiers. The new column is always TEXT. For example, CreateSqlList("Note1",
            // "UserInfo") gives alter table UserInfo add Note1 TEXT.
            string sql = "alter table " + table + " add " + item + " TEXT ";//20160923修改
            return sql;

        }




        /// <summary>
        /// 创建记录表(BinRecrodData)
        /// </summary>
        /// <returns></returns>
        public static string CreatRecordListTable()//20151222修改
        {
            //表名/时间/用户名/类型/具体内容
            string sqlStr = "create table RecordListTable( STime TEXT,UserName TEXT,Record TEXT,flag TEXT)";

            return sqlStr;
        }



        #endregion

        #region 检索

        /// <summary>检索记录表类目</summary>
        /// <param name="item"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string SearchSqlList(string item, string table)      //检索记录表类目
        {
            // item and table are used verbatim, so item may be a single column, a comma-separated
            // list or *.
            string sql = "select " + item + " from " + table;
            return sql;
        }

        /// <summary>检索echos数据（包含全部数据）</summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string SearchSqlAll(string table)
        {
            // Returns every column and row of the named table; the name is used verbatim.
            string sql = "select * from " + table;
            return sql;
        }

        ///* <summary>系列序号固定语句+表名</summary>
        /// <param name="str">sql</param>
        /// <param name="tag">表名</param>
        /// <returns></returns>
        public static string SearchSqlStr(string str, string tag)          //检索固定电话
        {
            // The parameter tag hides the static field of the same name, so only the argument is
            // used. str must end with an open quote, as the SearchUser*_One and
            // SearchUserInfo_Phone prefixes do, because this method adds only the value and the
            // closing quote.
            string sql = str + SqlText(tag) + "'";
            return sql;
        }

        /// <summary>系列序号+表名 声场-数据表</summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string SearchSoundFieldStr(string ID)//声场数据检测
        {
            // Selects only the right and left data columns for one sound-field ID. The ID is
            // escaped and quoted.
            string sqlStr = string.Format("select RData,LData from SoundFieldData where ID='" + SqlText(ID) + "'");//20160108修改
            return sqlStr;
        }




        /// <summary>
        /// 检索 客户编号
        /// 检索语句---SearchUserInfo无法传参数
        /// 20160908
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string SearchSqlStr(int index)
        {
            string searchStr = string.Empty;
            // The index is written without quotes, so the comparison is with a number: 42 gives
            // select * from UserInfo where 客户编号 =42.
            searchStr = string.Format("select * from UserInfo where 客户编号 ={0}", index);//20160923修改
            return searchStr;
        }

        /// <summary>
        /// 检索左右耳序列号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Search_LROrder_Sql(string id)
        {
            string searchStr = string.Empty;
            // The id is appended as a bare literal with no quotes around it, so the caller's text
            // becomes part of the statement exactly as given.
            searchStr = "select 左耳序列号,右耳序列号 from UserInfo where 客户编号=" + id;
            return searchStr;
        }


        /// <summary>
        /// 通过SeriesNum 八位序列号 
        /// 找到型号
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static string Search_Type_ModelSql(string order)
        {
            string searchStr = string.Empty;
            // Returns the Series and Type of the catalogue row whose ID equals the escaped order
            // text.
            searchStr = "select Series,Type from TypeTable where ID='" + SqlText(order) + "'";
            return searchStr;
        }

        public static string Search_Type_Mic_Rec_Sql(string order)
        {
            string searchStr = string.Empty;
            // Gives the microphone and receiver names for one TypeTable ID. Back_MicRecID calls it
            // with serID and typeID joined into that ID.
            searchStr = string.Format("select Mic, Rec from TypeTable where ID = '" + SqlText(order) + "'");
            return searchStr;
        }

        public static string Search_MicID_Sql(int order)
        {
            string searchStr = string.Empty;
            // The integer is formatted with ToString and not quoted, so the comparison with
            // MicRecIDTable.ID is numeric.
            searchStr = string.Format("select Mic from MicRecIDTable where ID = " + order.ToString());
            return searchStr;
        }

        public static string Search_RecID_Sql(int order)
        {
            string searchStr = string.Empty;
            // Same shape as Search_MicID_Sql but returns the Rec column of that MicRecIDTable row.
            searchStr = string.Format("select Rec from MicRecIDTable where ID = " + order.ToString());
            return searchStr;
        }



        /// <summary>
        /// 搜索型号Type对应的ME值
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static int Search_MAX_Gain_value(string strSeriesName, string strTypeName, bool ContainEnglish)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            int me = 0;
            try
            {
                string sqlStr;
                // ContainEnglish chooses whether the series name is matched against Series_EN or
                // Series_CN. Type is matched exactly in both cases.
                if (ContainEnglish)
                {
                    sqlStr = string.Format("select MAX_Gain from TypeTable where Series_EN='" + SqlText(strSeriesName) + "'and Type='" + SqlText(strTypeName) + "'");//20160923修改
                }
                else
                {
                    sqlStr = string.Format("select MAX_Gain from TypeTable where Series_CN='" + SqlText(strSeriesName) + "'and Type='" + SqlText(strTypeName) + "'");//20160923修改
                }
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                // Only the first cell of the first matching row is used. An empty result makes
                // Rows[0] throw, the catch shows the message, and this overload returns 0, while
                // the other MAX_Gain overloads fall back to 47.
                me = int.Parse(dt.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return me;
        }

        /// <summary>
        /// 获取MPO曲线造型
        /// </summary>
        /// <param name="serie">系列</param>
        /// <param name="typeid">类型ID</param>
        /// <returns>发回值MPO曲线</returns>
        public static Int32[] GetMPOArray(string serie,string typeid) {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            Int32 arrI = 0;
            // There are exactly 32 slots. Entries past the number of matching columns stay 0, and
            // a 33rd matching column throws IndexOutOfRangeException, which nothing here catches.
            Int32[] result = new Int32[32];
            string sqlStr;
            // Only typeid filters the MPOLimit row; the serie argument is not part of the query.
            sqlStr = string.Format("select * from MPOLimit where TYPE ='{0}'", SqlText(typeid));
            cs.QueryInfo(sqlStr, ref dt);
            // Only a null table returns null. An empty table passes this check and then throws
            // when the first matching column reads Rows[0].
            if(dt == null)
            {
                result = null;
                return result;
            }
            foreach(DataColumn dc in dt.Columns) {
                // String.Contains is ordinal and case-sensitive, so only columns whose names
                // contain lowercase "ch" are read, in table column order. Columns TYPE, ch1 and
                // ch2 fill result[0] and result[1] from the first row.
                if(dc.ColumnName.Contains("ch")) 
                {
                    result[arrI] = Int32.Parse(dt.Rows[0][dc.ColumnName].ToString());
                    arrI++;
                }
            }
            return result;
        }

        public static int Search_MAX_Gain_value(int recNum)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // 47 is returned unchanged when there is no row or the value does not parse, because
            // the empty catch hides the exception.
            int me = 47;
            try
            {
                string sqlStr = string.Format("select MAX_Gain from MicRecIDTable where ID ={0}", recNum);//20160923修改
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                me = int.Parse(dt.Rows[0][0].ToString());
            }
            catch
            {
            }
            return me;
        }

        public static int Search_MAX_Gain_value(string SerID_TypeID)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // Looks up by the full TypeTable ID. On failure it shows the exception message and
            // still returns the default of 47.
            int me = 47;
            try
            {
                string sqlStr = string.Format("select MAX_Gain from TypeTable where ID='" + SqlText(SerID_TypeID) + "'");//20160923修改
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                me = int.Parse(dt.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return me;
        }

        public static int Search_MaxRec_Gain_Value(string PlatFormID, string TypeID, string Rec, string Mic)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // The stored MAX_Gain is treated as an offset added to 47. A stored 6 returns 53, and
            // no matching row returns 47 itself.
            int me = 47;
            try
            {
                string sqlStr = string.Format("select MAX_Gain from MicRecNewTable where PlatformID='"
                    + SqlText(PlatFormID) + "' and TypeID='" + SqlText(TypeID) + "' and Mic='" + SqlText(Mic) + "' and Rec='" + SqlText(Rec) + "'");
                cs.QueryInfo(sqlStr, ref dt);
                // Checking Rows.Count keeps a missing combination of platform, type, mic and rec
                // from raising an exception; only a non-numeric value reaches the catch.
                if (dt.Rows.Count > 0)
                {
                    me = 47 + int.Parse(dt.Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return me;
        }








        /// <summary>
        /// //搜索type产品描述（产品特点）20160114
        /// </summary>
        /// <param name="strSeriesName">系列名称</param>
        /// <param name="TypeName">型号名称</param>
        /// <returns></returns>
        public static string Get_ProductMS_ch(string strSeriesName, string TypeName)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string Remark_ch = string.Empty;
            try
            {
                // Matches the Chinese series name column together with the exact type. With no
                // row, Rows[0] throws, the message is shown, and an empty string is returned.
                string sqlStr = string.Format("select Remark_ch from TypeTable where Series_CN='" + SqlText(strSeriesName) + "' AND Type='" + SqlText(TypeName) + "'");
                cs.QueryInfo(sqlStr, ref dt);
                Remark_ch = dt.Rows[0]["Remark_ch"].ToString();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return Remark_ch;
        }

        /// <summary>
        /// //搜索type产品描述20160114
        /// </summary>
        /// <param name="strSeriesName">系列名称</param>
        /// <param name="TypeName">型号名称</param>
        /// <returns></returns>
        public static string Get_ProductMS_en(string strSeriesName, string TypeName)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string Remark_en = string.Empty;
            try
            {
                // English counterpart of Get_ProductMS_ch: it matches Series_EN and returns
                // Remark_en, or an empty string after showing the error.
                string sqlStr = string.Format("select Remark_en from TypeTable where Series_EN='" + SqlText(strSeriesName) + "' AND Type='" + SqlText(TypeName) + "'");
                cs.QueryInfo(sqlStr, ref dt);
                Remark_en = dt.Rows[0]["Remark_en"].ToString();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return Remark_en;
        }
        public static string Get_ProductMS(string strSeriesName, string language)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string Remark_ch = string.Empty;
            string sqlStr = string.Empty;
            try
            {
                // language is compared exactly and case-sensitively. "Turkish" reads the Remark_cn
                // column and "English" reads Remark_en from 产品系列表 by 系列名, and any other value
                // skips the query.
                if (language == "Turkish")
                {
                    sqlStr = string.Format("select Remark_cn from 产品系列表 where 系列名='" + SqlText(strSeriesName) + "'");
                    cs.QueryInfo(sqlStr, ref dt);
                    Remark_ch = dt.Rows[0]["Remark_cn"].ToString();
                }
                else if (language == "English")
                {
                    sqlStr = string.Format("select Remark_en from 产品系列表 where 系列名='" + SqlText(strSeriesName) + "'");
                    cs.QueryInfo(sqlStr, ref dt);
                    Remark_ch = dt.Rows[0]["Remark_en"].ToString();
                }
            }
            catch (Exception)
            {
            }
            // An empty result has several causes: no row, an empty cell, an unlisted language, or
            // an ignored exception. In every case it is replaced by a prompt to select a model, in
            // Turkish when language is "Turkish" and in English otherwise.
            if (Remark_ch == "")
            {
                Remark_ch = language == "Turkish" ? "Lütfen bir model seçiniz" : "Please select a model";
            }
            return Remark_ch;
        }


        /// <summary>
        /// //搜索type产品描述20160114
        /// </summary>
        /// <param name="strSeriesName">系列名称</param>
        /// <param name="TypeName">型号名称</param>
        /// <returns></returns>
        public static string Get_ProductMS_sp(string strSeriesName, string TypeName)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string Remark_sp = string.Empty;
            try
            {
                // Matches Series_SP together with the exact type and returns Remark_sp, or an
                // empty string after showing the error.
                string sqlStr = string.Format("select Remark_sp from TypeTable where Series_SP='" + SqlText(strSeriesName) + "' AND Type='" + SqlText(TypeName) + "'");
                cs.QueryInfo(sqlStr, ref dt);
                Remark_sp = dt.Rows[0]["Remark_sp"].ToString();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return Remark_sp;
        }



        /// <summary>
        /// 搜索系列类-->获取含有系列类型的型号列表
        /// </summary>
        /// <param name="strSeriesName"></param>
        /// <returns></returns>
        public static string[] GetSeriesType(string strSeriesName, int language)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();

            string sqlStr;
            // language selects the series-name column: 1 uses Series_EN, 2 uses Series_SP, and any
            // other value uses Series_CN. Only the Series_EN query also requires Display=true, so
            // hidden types can appear in the other two lists.
            if (language == 1)
            {
                sqlStr = string.Format("select distinct Type from TypeTable where Display=true and Series_EN='" + SqlText(strSeriesName) + "'");
            }

            else if (language == 2)
            {
                sqlStr = string.Format("select distinct Type from TypeTable where Series_SP='" + SqlText(strSeriesName) + "'");
            }
            else
            {
                sqlStr = string.Format("select distinct Type from TypeTable where Series_CN='" + SqlText(strSeriesName) + "'");
            }

            // There is no try block, so query or conversion errors reach the caller. A query with
            // no rows gives an empty array.
            cs.QueryInfo(sqlStr, ref dt);//20160918修改
            string[] strReturn = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strReturn[i] = dt.Rows[i]["Type"].ToString();
            }
            return strReturn;
        }

        /// <summary>
        /// 搜索type类型-->列表返回含有其的系列名称
        /// </summary>
        /// <param name="strSeriesName"></param>
        /// <returns></returns>
        public static string[] GetTypeSeries(string strTypeName)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // There is no distinct here, so a series name appears once for every TypeTable row
            // with this type.
            string sqlStr = string.Format("select Series from TypeTable where Type='" + SqlText(strTypeName) + "'");//20160918修改

            cs.QueryInfo(sqlStr, ref dt);//20160918修改
            string[] strReturn = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strReturn[i] = dt.Rows[i]["Series"].ToString();
            }
            return strReturn;
        }

        /// <summary>
        /// 搜索系列类数据表，返回序列号前两位
        /// </summary>
        /// <param name="strSeriesName"></param>
        /// <returns></returns>
        public static string GetSeriesCode(string strSeriesName, int language)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string strReturn = string.Empty;
            try
            {
                string sqlStr;
                // Uses the same language-to-column mapping as GetSeriesType: 1 for English, 2 for
                // Spanish, anything else for Chinese.
                if (language == 1)
                {
                    sqlStr = string.Format("select ID from TypeTable where Series_EN='" + SqlText(strSeriesName) + "'");
                }
                else if (language == 2)
                {
                    sqlStr = string.Format("select ID from TypeTable where Series_SP='" + SqlText(strSeriesName) + "'");
                }

                else
                {
                    sqlStr = string.Format("select ID from TypeTable where Series_CN='" + SqlText(strSeriesName) + "'");
                }
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                // The series code is the first two characters of the first matching ID, so ID
                // "0703" gives "07". An ID shorter than two characters, or no row at all, ends in
                // the catch with an empty result.
                strReturn = dt.Rows[0]["ID"].ToString().Substring(0, 2);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return strReturn;
        }

        /// <summary>
        /// 搜索type数据表，返回序列号后两位
        /// </summary>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static string GetTypeCode(string strTypeName, string series)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string strReturn = string.Empty;
            try
            {
                // LIKE with a trailing % keeps only IDs that begin with the series code. The type
                // code is characters 2 and 3, so series "07" with ID "0703" returns "03". Joined
                // together, the two codes form the four-character ID that SerNum2SeriesName and
                // Back_Ric_* query.
                string sqlStr = string.Format("select ID from TypeTable where Type='" + SqlText(strTypeName) + "' and ID Like'" + SqlText(series) + "%'");
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                strReturn = dt.Rows[0]["ID"].ToString().Substring(2, 2);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            return strReturn;
        }

        public static string[,] GetColumValue(string language)
        {
            //判断不同语言版本显示时需要进行区分
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string sqlStr;
            // "Turkish" lists the series flagged in 中文版显示, and every other language uses 英文版显示.
            // Both lists are ordered by 系列名.
            if (language == "Turkish")
            { sqlStr = string.Format("select 系列名,系列编号 from 产品系列表 where 中文版显示 = true order by 系列名"); }
            else
            { sqlStr = string.Format("select 系列名,系列编号 from 产品系列表 where 英文版显示 = true order by 系列名"); }
            cs.QueryInfo(sqlStr, ref dt);
            int row = dt.Rows.Count;
            string[,] v = new string[row, 2];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 0 of the result holds 系列名 and column 1 holds 系列编号, one row per listed
                // series.
                v[i, 0] = dt.Rows[i][0].ToString();
                v[i, 1] = dt.Rows[i][1].ToString();
            }
            return v;
        }


        /// <summary>
        /// 搜索type类数据表
        /// </summary>
        /// <param name="TableFiled">要检索的数据域</param>
        /// <param name="TableName">数据表名称</param>
        /// <returns></returns>
        public static string[] GetColumValue(string ZiDuan, string TableName)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string _sql;
            // Only the first selected column of each row is returned. GetTypeYanPeiValue uses this
            // overload with a model group name as the column.
            _sql = string.Format("select " + ZiDuan + " from " + TableName);
            cs.QueryInfo(_sql, ref dt);//20160918修改
            string[] strReturn = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strReturn[i] = dt.Rows[i][0].ToString();
            }
            return strReturn;

        }


        /// <summary>
        /// 搜索数据库，返回搜索到的结果
        /// </summary>
        /// <param name="TableFiled">要检索的数据域</param>
        /// <param name="TableName">数据表名称</param>
        /// <returns></returns>
        public static DataTable QueryDataCore(string sql)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);

            // Uses the QueryInfo overload that returns the table directly, unlike the
            // ref-parameter calls used elsewhere.
            return cs.QueryInfo(sql);

        }







        #region 根据序列号 判断型号系列



        public static string SerNum2SeriesName(string SerNum, int thislanguage)
        {
            // Two pairs of fixed serial numbers return constant series names before any database
            // access.
            if (SerNum == "1514170413010106" || SerNum == "1514170413020106")
            {//20160508修改
                return "爱系列520";
            }
            else if (SerNum == "6108180329020208" || SerNum == "6108180329010208")
            {
                return "D-1-G";
            }
            else
            {
                string strSeriesName = string.Empty;
                try
                {
                    string sqlStr;
                    DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
                    DataTable dt = new DataTable();
                    // The first four characters of the serial number are the TypeTable ID, so a
                    // serial beginning "0703" is looked up as ID '0703'.
                    string ChannelNum = SerNum.Substring(0, 4);
                    // thislanguage 1 reads Series_EN, 2 reads Series_SP, and every other value
                    // reads Series_CN, the same mapping as language in GetSeriesType.
                    if (thislanguage == 1)//20151027修改
                    {
                        sqlStr = string.Format("select Series_EN from TypeTable where ID='" + SqlText(ChannelNum) + "'");
                    }
                    else if (thislanguage == 2)
                    {
                        sqlStr = string.Format("select Series_SP from TypeTable where ID='" + SqlText(ChannelNum) + "'");
                    }
                    else//20160422修改
                    {
                        sqlStr = string.Format("select Series_CN from TypeTable where ID='" + SqlText(ChannelNum) + "'");
                    }

                    cs.QueryInfo(sqlStr, ref dt);
                    strSeriesName = dt.Rows[0][0].ToString();
                }
                catch (Exception)
                {
                    // A serial that is null or shorter than four characters, or has no matching
                    // row, shows the no-series message and returns an empty string.
                    MessageBox.Show(DataBaseError(DataBaseErrorEnum.noSeriesError));
                    return strSeriesName;
                }
                return strSeriesName;
            }
        }

        public static string SerNum2TypeName(string SerNum)
        {
            string channumber = string.Empty;
            string strTypeName = string.Empty;
            try
            {

                DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
                DataTable dt = new DataTable();
                // Uses the same four-character ID derivation as SerNum2SeriesName but reads the
                // Type column. Failures show the no-series message and return an empty string.
                channumber = SerNum.Substring(0, 4);

                string sqlStr = string.Format("select Type from TypeTable where ID='" + SqlText(channumber) + "'");
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                strTypeName = dt.Rows[0][0].ToString();
            }
            catch (Exception)
            {
                MessageBox.Show(DataBaseError(DataBaseErrorEnum.noSeriesError));
            }
            return strTypeName;
        }


        #endregion



        /// <summary>
        /// 检索型号表（力度）CB099
        /// </summary>
        /// <param name="strSeriesName"></param>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static int GetTypeYanPeiValue(string strTypeName, ref int[] resultY)
        {
            try
            {
                // Return codes: 0 for an empty or null name, 1 when six values were read, and -1
                // for any failure.
                if (strTypeName == "" || strTypeName == null)
                {
                    return 0;
                }
                // Model names are folded into six group names (CIC_P, CIC, RIC_P, BTE_P, BTE and
                // BTE_M). Any name not listed is kept unchanged and used directly as the column
                // name below.
                switch (strTypeName)
                {
                    case "CIC-JHD8SP":
                    case "CIC-JHD12SP":
                    case "CIC-JHD16SP":
                    case "CIC-JHD24SP":
                    case "CIC-JHD32SP":
                    case "CIC-JHD48SP":
                    case "CICX3"://ok20160921
                    case "CIC SP4":
                    case "CIC SP6":
                    case "CIC SP8":
                    case "CIC SP12":
                    case "CIC SP16":
                    case "CIC SP24":
                    case "CIC SP32":
                    case "CIC SP48":
                        strTypeName = "CIC_P";
                        break;
                    case "CIC-JHD8P":
                    case "CIC-JHD12P":
                    case "CIC-JHD16P":
                    case "CIC-JHD24P":
                    case "CIC-JHD32P":
                    case "CIC-JHD48P":
                    case "CICX1":
                    case "CIC X4":
                    case "CIC X6":
                    case "CIC X8":
                    case "CIC X12":
                    case "CIC X16":
                    case "CIC X24":
                    case "CIC X32":
                    case "CIC X48":
                        strTypeName = "CIC";
                        break;
                    case "RIC-JHD8P":
                    case "RIC-JHD12P":
                    case "RIC-JHD16P":
                    case "RIC-JHD24P":
                    case "RIC-JHD32P":
                    case "RIC-JHD48P":
                    case "RICX1":
                    case "RIC X4":
                    case "RIC X6":
                    case "RIC X8":
                    case "RIC X12":
                    case "RIC X16":
                    case "RIC X24":
                    case "RIC X32":
                    case "RIC X48":
                        strTypeName = "RIC_P";
                        break;
                    case "BTE-JHD8SP":
                    case "BTE-JHD12SP":
                    case "BTE-JHD16SP":
                    case "BTE-JHD24SP":
                    case "BTE-JHD32SP":
                    case "BTE-JHD48SP":
                    case "P BTEX1"://ok20160921
                    case "P BTE X4":
                    case "P BTE X6":
                    case "P BTE X8":
                    case "P BTE X12":
                    case "P BTE X16":
                    case "P BTE X24":
                    case "P BTE X48":
                        strTypeName = "BTE_P";
                        break;
                    case "BTE-JHD8P":
                    case "BTE-JHD12P":
                    case "BTE-JHD16P":
                    case "BTE-JHD24P":
                    case "BTE-JHD32P":
                    case "BTE-JHD48P":
                    case "BTEX1"://ok20160921               
                    case "BTE X4":
                    case "BTE X6":
                    case "BTE X8":
                    case "BTE X12":
                    case "BTE X16":
                    case "BTE X24":
                    case "BTE X32":
                    case "BTE X48":
                        strTypeName = "BTE";
                        break;
                    case "M BTEX1"://ok20160921   
                    case "M BTE X4":
                    case "M BTE X6":
                    case "M BTE X8":
                    case "M BTE X12":
                    case "M BTE X16":
                    case "M BTE X24":
                    case "M BTE X32":
                    case "M BTE X48":
                        strTypeName = "BTE_M";
                        break;
                    default:
                        break;
                }
                // The group name is the column read from TypeYanPei, so "CIC X8" becomes "CIC" and
                // runs select CIC from TypeYanPei.
                string[] values = GetColumValue(strTypeName, "TypeYanPei");
                // This needs at least six rows and a resultY with at least six elements. On
                // failure, entries already written stay in resultY even though -1 is returned.
                for (int i = 0; i < 6; i++)
                {
                    resultY[i] = int.Parse(values[i]);
                }
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// //检索麦克表-->数据表
        /// </summary>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static string Search_MicTable(string name)
        {
            string searchStr = string.Empty;
            // Selects the whole MicTable row for one name. BackarrayList_Mic reads its 65 curve
            // values from column 1 onward.
            searchStr = string.Format("select * from MicTable where Name='{0}'", SqlText(name));
            return searchStr;
        }

        /// <summary>
        /// //检索接收器表-->数据表
        /// </summary>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static string Search_Rec(string Rec, string Mic, string PlatformID, string TypeID)
        {
            string searchStr = string.Empty;
            // Filters MicRecNewTable by the same four keys as Search_Rec_Calibration.
            // BackarrayList_Rec(int, int, ...) falls back to this query when no calibration row
            // exists.
            searchStr = "select * from MicRecNewTable where Rec='" + SqlText(Rec) + "' and Mic='" + SqlText(Mic) + "' and PlatformID='" + SqlText(PlatformID) + "' and TypeID='" + SqlText(TypeID) + "'";
            return searchStr;
        }

        /// <summary>
        /// //检索接收器表
        /// </summary>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static string Search_Rec(string Rec)
        {
            string searchStr = string.Empty;
            // The last fallback for a receiver curve: it matches RecTable by name alone, ignoring
            // mic, platform and type.
            searchStr = "select * from RecTable where Name='" + SqlText(Rec) + "'";
            return searchStr;
        }
        /// <summary>
        /// 检索校准表
        /// </summary>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static string Search_Rec_Calibration(string Rec, string Mic, string PlatformID, string TypeID)
        {
            string searchStr = string.Empty;
            // Whole CalibrationTable row matching receiver, microphone, platform and type. Its
            // curve values start at column 6.
            searchStr = "select * from CalibrationTable where Rec='" + SqlText(Rec) + "' and Mic='" + SqlText(Mic) + "' and PlatformID='" + SqlText(PlatformID) + "' and TypeID='" + SqlText(TypeID) + "'";
            return searchStr;
        }

        /// <summary>
        /// 检索TMT表
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string Search_TMTTable(string name)
        {
            string searchStr = string.Empty;
            // Whole TMTTable row for one name, with the name escaped and quoted.
            searchStr = string.Format("select * from TMTTable where Name='{0}'", SqlText(name));
            return searchStr;
        }
        #endregion


        /// <summary>
        /// 更新用户信息sql过程步骤
        /// </summary>
        /// <param name="index">客户编号</param>
        /// <returns></returns>
        public static string UpdateSqlStr(string index)//20160808修改
        {
            //--------------------------------
            System.Text.StringBuilder str1 = new System.Text.StringBuilder();
            // Overwrites all eight profile columns from MyUserInfo.member. 客户编号 and 登记日期 are left
            // untouched, and index is matched as quoted text.
            str1.AppendFormat("update UserInfo set ");
            str1.AppendFormat("客户姓名='{0}'", SqlText(MyUserInfo.member.name));
            str1.AppendFormat(",性别='{0}'", SqlText(MyUserInfo.member.male));
            str1.AppendFormat(",年龄='{0}'", SqlText(MyUserInfo.member.age));
            str1.AppendFormat(",固定电话='{0}'", SqlText(MyUserInfo.member.phone));
            str1.AppendFormat(",手机='{0}'", SqlText(MyUserInfo.member.mobile));
            str1.AppendFormat(",联系地址='{0}'", SqlText(MyUserInfo.member.address));
            str1.AppendFormat(",回访记录='{0}'", SqlText(MyUserInfo.member.YangpeiJL));
            str1.AppendFormat(",购买日期='{0}'", SqlText(MyUserInfo.member.BuyTime));
            str1.AppendFormat("  where 客户编号='{0}'", SqlText(index));
            return str1.ToString();

        }
        /// <summary>
        /// 插入UseData表单
        /// 20161109
        /// </summary>
        /// <returns></returns>
        public static string InsertSqlUser()
        {
            string sql = string.Empty;
            // 调配时间 is the current time in the current culture's format. The other values come from
            // MyUserInfo.member.
            sql = "insert into UseData (姓名,性别,年龄,调配时间,电话)values( '" + SqlText(MyUserInfo.member.name) + "','" +
                    SqlText(MyUserInfo.member.male) + "','" + SqlText(MyUserInfo.member.age) + "','" + DateTime.Now.ToString() + "','" + SqlText(MyUserInfo.member.mobile) + "')";
            return sql;

        }



        /// <summary>
        /// 更新数据
        /// </summary>
        /// <returns></returns>
        public static string UpdataSoundSqlStr(MyUserInfo.Member MemTemp)
        {

            string RQ = "";
            string LQ = "";
            string RG = "";
            string LG = "";
            string RU = "";
            string LU = "";

            // Each of the six lists holds 11 entries written as "000", then the value, then "/".
            // The width varies with the value: 5 becomes "0005/" and 25 becomes "00025/". Readers
            // must therefore split on '/', and the string always ends with a '/'. Arrays shorter
            // than 11 elements throw here.
            for (int i = 0; i < 11; ++i)
            {

                RQ += "000" + MemTemp.Q_R[i].ToString() + "/";
                LQ += "000" + MemTemp.Q_L[i].ToString() + "/";
                RG += "000" + MemTemp.B_R[i].ToString() + "/";
                LG += "000" + MemTemp.B_L[i].ToString() + "/";
                RU += "000" + MemTemp.RUCL[i].ToString() + "/";
                LU += "000" + MemTemp.LUCL[i].ToString() + "/";

            }

            System.Text.StringBuilder str1 = new System.Text.StringBuilder();
            str1.AppendFormat("update Audiometer set ");   //双声道修改
            str1.AppendFormat("右气导='{0}'", RQ);
            str1.AppendFormat(",右骨导='{0}'", RG);
            str1.AppendFormat(",右不舒适阈='{0}'", RU);
            str1.AppendFormat(",左气导='{0}'", LQ);
            str1.AppendFormat(",左骨导='{0}'", LG);
            str1.AppendFormat(",左不舒适阈='{0}'", LU);
            // Each update resets flag to an empty string.
            str1.AppendFormat(",flag='{0}'", "");
            str1.AppendFormat(",测试时间='{0}'", SqlText(nowtime));
            str1.AppendFormat(",备注='{0}'", SqlText(hearcontent));
            // The row is found by its old time (heartime) while 测试时间 is set to nowtime, so the
            // record moves to the new test time. If heartime matches nothing, the statement
            // changes no rows.
            str1.AppendFormat(" where 客户编号='{0}' and 测试时间='{1}'", SqlText(MemTemp.id), SqlText(heartime));
            return str1.ToString();

        }




        /// <summary>
        /// 配合DBDeleteSql修改201500909
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string DeleteSqlStr(string temp, string index)
        {
            string sql = string.Empty;
            // Only the three constant key strings produce a statement; any other value returns an
            // empty string. Each delete removes every row that matches the id.
            switch (temp)
            {
                case "DeleteUserInfo":
                    sql = string.Format("delete from UserInfo where 客户编号 ='{0}'", SqlText(index));
                    break;
                case "DeleteUserSound":
                    sql = string.Format("delete from Audiometer where 客户编号='{0}'", SqlText(index));

                    break;
                case "DeleteSoundFieldData":
                    sql = string.Format("delete from SoundFieldData where ID='{0}'", SqlText(index));

                    break;
            }
            return sql;

        }






        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string DeleteSqlPara(string time, string Series)
        {
            string sql = string.Empty;
            // Series is compared as exact text, so the leading zero matters: "06" matches but "6"
            // does not. Unlisted codes give an empty string, and the statement deletes every row
            // with that STime in the chosen table.
            switch (Series)
            {
                case ConstClass.HBSSERIES1:
                case ConstClass.HBSSERIES2:
                case ConstClass.HBSSERIES3:
                case ConstClass.HBSSeriesLove2_HBS3:
                case ConstClass.HBSSERIES4:
                case ConstClass.HBSSERIESXR:
                case ConstClass.ZHSERIES3:
                case ConstClass.WuYou700:
                case ConstClass.WuYou900_700:
                case ConstClass.ZHSERIES2:
                case ConstClass.ZHSERIES1:
                case ConstClass.WuYou300:
                case ConstClass.WuYou500:
                case ConstClass.Aco1610:
                case ConstClass.Aco1210:
                case ConstClass.Aco810:
                case ConstClass.Aco821:
                case ConstClass.TMT1:
                    sql = string.Format("delete from ethosParaData where STime='{0}'", SqlText(time));
                    break;

                case ConstClass.HBSSeriesLove1:
                case ConstClass.HBSSeriesLove2:
                case ConstClass.HBSSeriesLove3:
                case ConstClass.HBSSeriesLove4:
                case ConstClass.WuYou900:
                case ConstClass.ZHSERIES4:
                    sql = string.Format("delete from audion16ParaData where STime='{0}'", SqlText(time));
                    break;

                case ConstClass.XFSERIES1:
                case ConstClass.Magic1:
                case ConstClass.Magic3:
                case ConstClass.Aco210:
                    sql = string.Format("delete from aco210ParaData where STime='{0}'", SqlText(time));
                    break;

                case ConstClass.XFSERIES2:
                case ConstClass.QingRui2:
                case ConstClass.Ingenious610:
                case ConstClass.Aco430:
                case ConstClass.XFSERIES3:
                case ConstClass.XFSERIESRT:
                case ConstClass.Magic3P:
                case ConstClass.QingRui3:
                case ConstClass.Ingenious810:
                case ConstClass.AW3_Smart:
                case ConstClass.LeQia_3:
                case ConstClass.Smile_3:
                case ConstClass.WuYou100:
                case ConstClass.WuYou200:
                case ConstClass.Magic2:
                case ConstClass.Magic2S:
                case ConstClass.Magic3C:
                case ConstClass.NewMagic1:
                case ConstClass.Magic1S:
                case ConstClass.Magic4_P:
                case ConstClass.XFSERIES1_Plus:
                case ConstClass.QingRui1:
                case ConstClass.Ingenious410:
                case ConstClass.LeQia_2:
                case ConstClass.Smile_2:
                case ConstClass.Smile_1:
                case ConstClass.Aco210a:
                case ConstClass.Aco230:
                case ConstClass.Smart_4:
                case ConstClass.Smart_6:
                case ConstClass.Smart_2:
                case ConstClass.Smooth_2:
                case ConstClass.Aco410:
                case ConstClass.Aco610:
                case ConstClass.QingRui_2_default:
                    sql = string.Format("delete from audionParaData where STime='{0}'", SqlText(time));
                    break;
                //创新芯片
                case ConstClass.AScenic_1:
                case ConstClass.AScenic_2:
                case ConstClass.AScenic_3:
                case ConstClass.AScenic_4:
                case ConstClass.ZHSERIES1_2018:
                case ConstClass.P20:
                case ConstClass.ZHSERIES2_2018:
                case ConstClass.P30:
                case ConstClass.ZHSERIES3_2018:
                case ConstClass.P50:
                case ConstClass.ZHSERIES4_2018:
                case ConstClass.P70:
                case ConstClass.P90:
                case ConstClass.XFSERIES1_2018:
                case ConstClass.XFSERIES2_2018:
                case ConstClass.P10:
                case ConstClass.XFSERIES3_2018:
                case ConstClass.CAHTA:
                case ConstClass.VERTO:
                case ConstClass.PIMA_EQ:
                case ConstClass.PIMA_MQ:
                case ConstClass.SONUS_7E:
                case ConstClass.XLINE_4E:
                case ConstClass.ALITUS:
                case ConstClass.CORTICON:
                    sql = string.Format("delete from scenicParaData where STime='{0}'", SqlText(time));
                    break;
            }



            return sql;
        }







        /// <summary>
        /// //检索FreData返回cs和mpo系数
        /// </summary>
        /// <param name="strSeriesName"></param>
        /// <returns></returns>
        public static void GetFreData(string strSeriesNum, ref short[,] BEQ, ref short[,] TK, ref short[,] CR, ref short[,] MPO)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string sqlStr = string.Empty;
            string BeqStr = string.Empty;
            string TkStr = string.Empty;
            string CrStr = string.Empty;
            string MpoStr = string.Empty;
            try
            {
                sqlStr = string.Format("select * from FreData where ID='" + SqlText(strSeriesNum) + "'");//20160918修改
                cs.QueryInfo(sqlStr, ref dt);//20160918修改
                // Only a result of exactly one row fills the arrays. Zero or several rows leave
                // them untouched and show nothing.
                if (dt.Rows.Count == 1)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        BeqStr = dt.Rows[0]["BEQ" + (i + 1).ToString()].ToString();
                        // Each value is a fixed two-character field, so a BEQ string starting
                        // "0312" gives BEQ[i,0]=3 and BEQ[i,1]=12. The caller must supply arrays
                        // of at least [4,32] for BEQ and [4,16] for TK, CR and MPO.
                        for (int count = 0; count < 32; count++)
                        {
                            BEQ[i, count] = short.Parse(BeqStr.Substring(2 * count, 2));
                        }
                        TkStr = dt.Rows[0]["TK" + (i + 1).ToString()].ToString();
                        CrStr = dt.Rows[0]["CR" + (i + 1).ToString()].ToString();
                        MpoStr = dt.Rows[0]["MPO" + (i + 1).ToString()].ToString();
                        for (int count = 0; count < 16; count++)
                        {
                            TK[i, count] = short.Parse(TkStr.Substring(2 * count, 2));
                            CR[i, count] = short.Parse(CrStr.Substring(2 * count, 2));
                            MPO[i, count] = short.Parse(MpoStr.Substring(2 * count, 2));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // The full exception text is shown. Arrays may already be partly filled when a
                // later field fails to parse.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// //插入记录(检测结果)(序列号+BEQ+TK+CR+MPO)
        /// </summary>
        /// <param name=""></param>
        /// <param name=""></param>
        /// <returns></returns>
        public static void InsertFreData(string strSeriesNum, short[,] BEQ, short[,] TK, short[,] CR, short[,] MPO)
        {
            // Unlike the lookups, this uses the parameterless DataAccesscs constructor and both
            // reads and writes through that one instance.
            DataAccesscs cs = new DataAccesscs();
            DataTable dt = new DataTable();
            string sqlStr = string.Empty;
            string[] BeqStr = new string[] { "", "", "", "" };
            string[] TkStr = new string[] { "", "", "", "" };
            string[] CrStr = new string[] { "", "", "", "" };
            string[] MpoStr = new string[] { "", "", "", "" };
            // Only four rows are encoded, so any rows of the arrays beyond index 3 are ignored.
            for (int i = 0; i < 4; i++)
            {
                int ColumnsNumber = BEQ.GetLength(1);
                for (int j = 0; j < ColumnsNumber; j++)
                {
                    // PadLeft makes 3 into "03". Only values from -9 to 99 fill exactly two
                    // characters; any other value lengthens the string and shifts every later
                    // field that GetFreData reads.
                    BeqStr[i] = BeqStr[i] + BEQ[i, j].ToString().PadLeft(2, '0');
                }
                // TK, CR and MPO are all walked over TK's second dimension, so CR and MPO must be
                // at least as wide as TK.
                ColumnsNumber = TK.GetLength(1);
                for (int j = 0; j < ColumnsNumber; j++)
                {
                    TkStr[i] = TkStr[i] + TK[i, j].ToString().PadLeft(2, '0');
                    CrStr[i] = CrStr[i] + CR[i, j].ToString().PadLeft(2, '0');
                    MpoStr[i] = MpoStr[i] + MPO[i, j].ToString().PadLeft(2, '0');
                }
            }
            sqlStr = string.Format("select * from FreData where ID='" + SqlText(strSeriesNum) + "'");
            cs.QueryInfo(sqlStr, ref dt);//20160918修改
            // Works as an upsert keyed on ID: with no row it inserts, otherwise it updates every
            // row with that ID. The insert leaves flag unset, while the update sets it to '0'.
            if (dt.Rows.Count == 0)
            {

                sqlStr = "insert into FreData(ID,BEQ1,BEQ2,BEQ3,BEQ4,TK1,TK2,TK3,TK4," +
                    "CR1,CR2,CR3,CR4,MPO1,MPO2,MPO3,MPO4)values('" +
                    SqlText(strSeriesNum) + "','" + BeqStr[0] + "','" + BeqStr[1] + "','" + BeqStr[2] + "','" + BeqStr[3] + "','" +
                    TkStr[0] + "','" + TkStr[1] + "','" + TkStr[2] + "','" + TkStr[3] + "','" + CrStr[0] + "','" + CrStr[1] +
                    "','" + CrStr[2] + "','" + CrStr[3] + "','" + MpoStr[0] + "','" + MpoStr[1] + "','" + MpoStr[2] +
                    "','" + MpoStr[3] + "')";

                cs.UpdateData(sqlStr);
            }
            else
            {
                System.Text.StringBuilder str1 = new System.Text.StringBuilder();
                str1.AppendFormat("update FreData set ");   //双声道修改
                str1.AppendFormat("BEQ1='{0}'", BeqStr[0]);
                str1.AppendFormat(",BEQ2='{0}'", BeqStr[1]);
                str1.AppendFormat(",BEQ3='{0}'", BeqStr[2]);
                str1.AppendFormat(",BEQ4='{0}'", BeqStr[3]);
                str1.AppendFormat(",TK1='{0}'", TkStr[0]);
                str1.AppendFormat(",TK2='{0}'", TkStr[1]);
                str1.AppendFormat(",TK3='{0}'", TkStr[2]);
                str1.AppendFormat(",TK4='{0}'", TkStr[3]);


                str1.AppendFormat(",CR1='{0}'", CrStr[0]);
                str1.AppendFormat(",CR2='{0}'", CrStr[1]);
                str1.AppendFormat(",CR3='{0}'", CrStr[2]);
                str1.AppendFormat(",CR4='{0}'", CrStr[3]);
                str1.AppendFormat(",MPO1='{0}'", MpoStr[0]);
                str1.AppendFormat(",MPO2='{0}'", MpoStr[1]);
                str1.AppendFormat(",MPO3='{0}'", MpoStr[2]);
                str1.AppendFormat(",MPO4='{0}'", MpoStr[3]);

                str1.AppendFormat(",flag='{0}'", "0");

                str1.AppendFormat("where ID='{0}'", SqlText(strSeriesNum));
                sqlStr = str1.ToString();
                cs.UpdateData(sqlStr);
            }




        }

        #region 返回耳机型号 2014-05-25
        /// <summary>
        /// 返回RIC低功耗类型
        /// </summary>
        /// <param name="serID"></param>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public static string Back_Ric_LowPowerType(string serID, string typeID)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // The ID is serID followed directly by typeID, so "07" and "03" match '0703'. Rec is
            // returned, or an empty string when no row exists.
            string sqlStr = string.Format("select Mic, Rec, Rec_H from TypeTable where ID = '{0}{1}'", SqlText(serID), SqlText(typeID));
            cs.QueryInfo(sqlStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return "";
            }
            else
            {
                return dt.Rows[0]["Rec"].ToString();
            }
        }

        /// <summary>
        /// 返回RIC高功率类型
        /// </summary>
        /// <param name="serID"></param>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public static string Back_Ric_HighPowerType(string serID, string typeID)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // Same ID lookup as Back_Ric_LowPowerType but returns the Rec_H column.
            string sqlStr = string.Format("select Mic, Rec, Rec_H from TypeTable where ID = '{0}{1}'", SqlText(serID), SqlText(typeID));
            cs.QueryInfo(sqlStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return "";
            }
            else
            {
                return dt.Rows[0]["Rec_H"].ToString();
            }
        }


        /// <summary>
        /// //返回ID耳机的麦克风、接收器ID
        /// </summary>
        /// <param name=""></param>
        /// <param name=""></param>
        /// <returns></returns>
        public static int Back_MicRecID(string serID, string typeID, ref int mic, ref int rec)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            // This is the first of three lookups: TypeTable gives the microphone and receiver
            // names, and MicRecIDTable turns each name into its numeric ID.
            string searchStr = Search_Type_Mic_Rec_Sql(serID + typeID);
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                // -1 means a step found no row. 0 is returned only after both IDs are set.
                return -1;
            }
            string strMic;
            string strRec;

            strMic = dt.Rows[0][0].ToString();
            strRec = dt.Rows[0][1].ToString();
            //----------
            searchStr = "select ID from MicRecIDTable where Mic = '" + SqlText(strMic) + "'";
            dt = new DataTable();
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return -1;
            }
            // mic is written as soon as it is found, so a later -1 from the receiver step leaves
            // mic updated and rec unchanged.
            mic = int.Parse(dt.Rows[0][0].ToString());
            //----------
            searchStr = "select ID from MicRecIDTable where Rec = '" + SqlText(strRec) + "'";
            dt = new DataTable();
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return -1;
            }
            rec = int.Parse(dt.Rows[0][0].ToString());
            return 0;
        }


        /// <summary>
        /// //返回ID麦克风
        /// </summary>
        /// <param name=""></param>
        /// <param name=""></param>
        /// <returns></returns>
        public static float[] BackarrayList_Mic(int MicRecID)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            float[] array = new float[65];
            string searchStr = string.Empty;
            string strName = string.Empty;
            // The ID is resolved to a microphone name through MicRecIDTable, and the name is then
            // matched in MicTable.
            searchStr = Search_MicID_Sql(MicRecID);//通过ID检索出麦克风名称
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            strName = dt.Rows[0][0].ToString();
            searchStr = Search_MicTable(strName);
            dt = new DataTable();
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            // Reads columns 1 to 65, skipping column 0, so the MicTable row needs at least 66
            // columns. A missing or non-numeric cell throws, which nothing here catches, and
            // float.Parse uses the current culture.
            for (int i = 0; i < 65; i++)
            {
                array[i] = float.Parse(dt.Rows[0][i + 1].ToString());//20160918修改
            }
            return array;
        }




        /// <summary>
        /// 返回ID接收器
        /// </summary>
        /// <param name="RecID"></param>
        /// <returns></returns>
        public static float[] BackarrayList_Rec(int recID)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            float[] array = new float[65];
            string searchStr = string.Empty;
            string strName = string.Empty;
            searchStr = Search_RecID_Sql(recID);
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            strName = dt.Rows[0][0].ToString();
            // Resolves the ID to a receiver name and reuses the name-based overload for the
            // RecTable lookup.
            return BackarrayList_Rec(strName);



        }

        /// <summary>
        /// 根据接收器名称返回接收器数组
        /// </summary>
        /// <param name="RecID"></param>
        /// <returns></returns>
        public static float[] BackarrayList_Rec(string recTypeStr)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            float[] array = new float[65];
            string searchStr = string.Empty;
            searchStr = "select * from RecTable where Name='" + SqlText(recTypeStr) + "'";
            cs.QueryInfo(searchStr, ref dt);//20160918修改
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            // Reads 65 values from column 1 onward, the same layout as MicTable rows. A null
            // return means no row matched the name.
            for (int i = 0; i < 65; i++)
            {
                array[i] = float.Parse(dt.Rows[0][i + 1].ToString());//20160918修改
            }
            return array;


        }
        /// <summary>
        /// 是否为定制序列。
        /// </summary>
        /// <param name="se">序列编号</param>
        /// <returns>定制序列</returns>
        public static bool IsCurveAdjustment(string se) {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            // The flag is read from the first column of the first 产品系列表 row with this 系列编号. A
            // missing row returns false.
            String searchStr = "select 是否曲线验配 from 产品系列表 where 系列编号 = '" + SqlText(se) + "'";
            DataTable dt = cs.QueryInfo(searchStr);
            if(dt != null && dt.Rows.Count > 0) {
                // The cast needs a real Boolean in the cell; a DBNull value throws
                // InvalidCastException here.
                if((Boolean)dt.Rows[0][0]) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据麦克风ID，接收器ID，序列ID，类型ID返回校验后的接收器数组
        /// </summary>
        /// <param name="MicID"></param>
        /// <param name="recTypeStr"></param>
        /// <returns></returns>
        public static float[] BackarrayList_Ric_Rec(int MicID, string recTypeStr, string platformID, string typeID)
        {
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            string strMic = string.Empty;
            string searchStr = string.Empty;
            searchStr = Search_MicID_Sql(MicID);
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            strMic = dt.Rows[0][0].ToString();
            float[] array = new float[65];

            // Looks for a calibration row matching this microphone, receiver, platform and type.
            // The microphone name comes from MicID through MicRecIDTable.
            searchStr = string.Format("select * from CalibrationTable where Mic='{0}' and Rec='{1}' and PlatformID='{2}' and TypeID='{3}'", SqlText(strMic), SqlText(recTypeStr), SqlText(platformID), SqlText(typeID));
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                // With no calibration row, the plain RecTable curve for the receiver name is used,
                // ignoring microphone, platform and type. The method returns null only when that
                // lookup also fails.
                array = BackarrayList_Rec(recTypeStr);
                if (array == null)
                {
                    return null;
                }
            }
            else
            {
                for (int i = 0; i < 65; i++)
                {
                    // Calibration rows keep their 65 curve values in columns 6 to 70, after the
                    // leading key columns.
                    array[i] = float.Parse(dt.Rows[0][i + 6].ToString());
                }
            }
            return array;
        }

        /// <summary>
        /// 根据系列编号返回系列信息。
        /// </summary>
        /// <param name="se">系列编号</param>
        /// <returns>信息字典</returns>
        public static Dictionary<String,Object> GetSeriesInfo(String se) {
            Dictionary<String,Object> info = new Dictionary<String,object>();
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            String searchStr = "select * from 产品系列表 where 系列编号 = '" + SqlText(se) + "'";
            DataTable dt = cs.QueryInfo(searchStr);
            if(dt != null && dt.Rows.Count > 0) {
                for(int i = 0;i < dt.Columns.Count;i++) {
                    // Keys are column names and values are the raw cells, so null cells arrive as
                    // DBNull.Value rather than null. A missing row gives an empty dictionary.
                    info.Add(dt.Columns[i].ColumnName, dt.Rows[0][i]);
                }
            }
            return info;
        }

        /// <summary>
        /// //返回ID接收器
        /// </summary>
        /// <param name=""></param>
        /// <param name=""></param>
        /// <returns></returns>
        public static float[] BackarrayList_Rec(int MicID, int RecID, string Series, string TypeID)
        {
            // Val is the column index where the 65 curve values begin: 6 for CalibrationTable and
            // MicRecNewTable rows, and 1 for RecTable rows.
            int Val = 6;
            DataAccesscs cs = new DataAccesscs(DataAccesscs.DataPath);
            DataTable dt = new DataTable();
            float[] array = new float[65];
            string searchStr = string.Empty;
            string strMic = string.Empty;
            string strRec = string.Empty;
            //Mic
            searchStr = Search_MicID_Sql(MicID);
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            strMic = dt.Rows[0][0].ToString();

            //Rec
            searchStr = Search_RecID_Sql(RecID);
            dt = new DataTable();
            cs.QueryInfo(searchStr, ref dt);
            if (dt == null || dt.Rows.Count < 1)
            {
                return null;
            }
            string Rec = dt.Rows[0][0].ToString();

            //查找校准表格
            searchStr = Search_Rec_Calibration(Rec, strMic, Series, TypeID);
            dt = new DataTable();
            cs.QueryInfo(searchStr, ref dt);
            // The fallback order is CalibrationTable, then MicRecNewTable for the same four keys,
            // then RecTable by receiver name only. Whichever query supplies the row determines
            // Val.
            if (dt == null || dt.Rows.Count < 1)
            {

                //未找到校准表格
                searchStr = Search_Rec(Rec, strMic, Series, TypeID);
                dt = new DataTable();
                cs.QueryInfo(searchStr, ref dt);
                if (dt == null || dt.Rows.Count < 1)
                {

                    searchStr = Search_Rec(Rec);
                    dt = new DataTable();
                    cs.QueryInfo(searchStr, ref dt);
                    if (dt == null || dt.Rows.Count < 1)
                    {
                        return null;
                    }
                    // RecTable rows start their curve at column 1. A MicRecNewTable match keeps
                    // Val at 6.
                    Val = 1;
                }


            }

            for (int i = 0; i < 65; i++)
            {
                // Every cell must parse as a float in the current culture; a failure throws to the
                // caller.
                array[i] = float.Parse(dt.Rows[0][i + Val].ToString());//20160918修改
            }
            return array;
        }

        #endregion
        /// <summary>
        /// 数据库错误提示
        /// 201911027
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string DataBaseError(DataBaseErrorEnum code)
        {
            string str;
            // Each error code becomes a message key looked up through ReturnXMLString. Codes
            // without their own case, including defaultError, use DataBase_UnKnown.
            switch (code)
            {
                case DataBaseErrorEnum.notDataError:
                    str = ReturnXMLString.GetXMLString("DataBase_NotDataError");
                    break;
                case DataBaseErrorEnum.addInfoError:
                    str = ReturnXMLString.GetXMLString("DataBase_AddInfoError"); ;
                    break;
                case DataBaseErrorEnum.updateInfoError:
                    str = ReturnXMLString.GetXMLString("DataBase_UpdateInfoError");

                    break;
                case DataBaseErrorEnum.searchInfoError:
                    str = ReturnXMLString.GetXMLString("DataBase_SearchInfoError");

                    break;
                case DataBaseErrorEnum.notFoundError:
                    str = ReturnXMLString.GetXMLString("DataBase_NotFoundError");

                    break;
                case DataBaseErrorEnum.modifyError:
                    str = ReturnXMLString.GetXMLString("DataBase_ModifyError");

                    break;
                case DataBaseErrorEnum.deleteInfoError:
                    str = ReturnXMLString.GetXMLString("DataBase_DeleteInfoError");

                    break;
                case DataBaseErrorEnum.saveInfoError:
                    str = ReturnXMLString.GetXMLString("DataBase_SaveInfoError");

                    break;
                case DataBaseErrorEnum.saveChanpinError:
                    str = ReturnXMLString.GetXMLString("DataBase_SaveChanpinError");

                    break;
                case DataBaseErrorEnum.readDataError:
                    str = ReturnXMLString.GetXMLString("DataBase_ReadDataError");

                    break;
                case DataBaseErrorEnum.noSeriesError:
                    str = ReturnXMLString.GetXMLString("DataBase_NoSeriesError");
                    break;
                default:
                    str = ReturnXMLString.GetXMLString("DataBase_UnKnown");
                    break;
            }
            return str;
        }

        /// <summary>
        /// 用户主界面返回系列信息提示
        /// 201911027
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string UserInterFaceInfo(InterFaceHint code)
        {
            string str = "";
            // Each hint becomes a message key looked up through ReturnXMLString. Unlisted values
            // leave str as an empty string.
            switch (code)
            {
                case InterFaceHint.userNameInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_UserNameInfo");
                    break;
                case InterFaceHint.phoneInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_PhoneInfo");
                    break;
                case InterFaceHint.modileInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_ModileInfo");
                    break;
                case InterFaceHint.phoneAndModile:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_PhoneAndModile");
                    break;
                case InterFaceHint.numberPhone:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_NumberPhone");//201911025
                    break;
                case InterFaceHint.saveInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_SaveInfo");
                    break;
                case InterFaceHint.userInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_UserInfo");
                    break;
                case InterFaceHint.enterInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_EnterInfo");
                    break;
                case InterFaceHint.selecrUser:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_SelecrUser");
                    break;
                case InterFaceHint.chooseInfo:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_ChooseInfo");
                    break;
                case InterFaceHint.chooseMode:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_ChooseMode");
                    break;
                case InterFaceHint.DataEdit:
                    str = ReturnXMLString.GetXMLString("InterFaceHint_DataEdit");
                    break;
                default:
                    break;
            }
            return str;
        }












        #region 爱系列520 调配软件新增功能——检测 2015-05-05
        public static string Mic = "Mic";
        public static string Rec = "Rec";
        #endregion
    }

}
