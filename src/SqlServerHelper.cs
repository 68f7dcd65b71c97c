/*
 * Builds SQL command text for the UserInfo, Audiometer, FreData and related tables, and returns
 * message strings in the language chosen by the static tag field. Most methods only assemble a
 * statement and return it for a caller to run, passing text values through EscapeSql or SqlValue
 * so that single quotes are doubled. InsertSqlStr, UpdateSqlStr and InsertSqlUser take no customer
 * argument and read the shared static MyUserInfo.member instead, so that object must be filled
 * before they are called. GetFreData and InsertFreData are the only methods that reach the
 * database themselves, through DataAccesscs, and they store four rows of BEQ, TK, CR and MPO
 * values as runs of two-character numbers. DataBaseError and UserInterFaceInfo test tag on every
 * call, so changing tag switches the language of later messages at once.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace CalmeDor
{
    public class SqlServerHelper
    {
        /// <summary>
        /// Language selector read by DataBaseError and UserInterFaceInfo through Contains, so any
        /// value holding "English" picks English; the empty start value gives the Chinese texts.
        /// </summary>
        public static string tag = "";
        #region 查询语句
        /// <summary>
        /// This one is a complete statement; the entries below that end in =' are only prefixes.
        /// </summary>
        public static string SearchUserInfo = "select * from UserInfo";
        /// <summary>
        /// These entries hold a bare word rather than SQL text.
        /// </summary>
        public static string SearchUserSound = "SearchUserSound";
        public static string DeleteUserInfo = "DeleteUserInfo";
        public static string DeleteUserSound = "DeleteUserSound";
        public static string DeleteSoundFieldData = "DeleteSoundFieldData";
        /// <summary>
        /// Prefixes that end in an open quote; SearchSqlStr(string, string) appends the escaped
        /// value and the closing quote to finish them.
        /// </summary>
        public static string SearchUserSound_One = "select * from Audiometer where ID='";
        public static string SearchUserInfo_One = "select * from UserInfo where 客户姓名='";
        public static string SearchUserInfo_Phone = "select * from UserInfo where 固定电话='";
        public static string Mic = "Mic";
        public static string Rec = "Rec";
        #endregion
        /// <summary>
        /// SQL数据库的返回错误
        /// </summary>
        public enum DataBaseErrorEnum
        {
            /// <summary>
            /// Codes that DataBaseError maps to text; defaultError has no case of its own and gets
            /// the default "Unknown Error!" or "未知错误!" text.
            /// </summary>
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
        /// 界面输入提示框
        /// </summary>
        public enum InterFaceHint
        {
            /// <summary>
            /// Codes that UserInterFaceInfo maps to text; numbering starts at 1, and a value with
            /// no matching case yields an empty string.
            /// </summary>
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
            selecrUser=11,
            DataEdit = 12
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // it's becomes it''s; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 将字段值转为字符串并转义单引号
        /// </summary>
        private static string SqlValue(object value)
        {
            // Convert.ToString turns a null object into an empty string, so a missing field is
            // written as '' instead of failing; numbers and dates use their default ToString text.
            return EscapeSql(Convert.ToString(value));
        }

        public static string InsertSqlStr()
        {
            string InsertStr = string.Empty;
            // The nine values line up one to one with the nine listed columns, so adding a column
            // means adding its value at the same place; 序号, the serial-number columns, 上传时间 and
            // IP地址 are not set here.
            InsertStr = "insert into UserInfo(客户姓名,性别,年龄,固定电话,手机,联系地址,回访记录,购买日期,上传用户)values('" + SqlValue(MyUserInfo.member.name) + "','" + SqlValue(MyUserInfo.member.male) + "','" + SqlValue(MyUserInfo.member.age) + "','" + SqlValue(MyUserInfo.member.phone) + "','" + SqlValue(MyUserInfo.member.mobile) + "','" + SqlValue(MyUserInfo.member.address) + "','" + SqlValue(MyUserInfo.member.YangpeiJL) + "','" + SqlValue(MyUserInfo.member.BuyTime)+ "','"+SqlValue(MyUserInfo.member.UserIdentifier) +"')";
            return InsertStr;
        }
      
        #region 2110产品佩戴界面
        /// <summary>
        /// 选择直流2110系列的查询语句
        /// </summary>
        /// <returns></returns>
        public static string SelectSeries()
        {
            // Uses backtick-quoted identifiers, as do the other statements in this region; the
            // filter compares inandout with the text '0'.
            string strSelectSeries = "SELECT `sName`  FROM `combseries` WHERE `inandout` ='0'";
            return strSelectSeries;
        }
        /// <summary>
        /// 查询条件下2100系列具体信息的查询语句
        /// </summary>
        /// <param name="series">输出条件系列</param>
        /// <param name="type">处理模式</param>
        /// <param name="sort">形式类型</param>
        /// <returns>返回的查询语句</returns>
        public static string SelectSeriesInfo(string series, string type, string sort)
        {
            // All three filters must match; each argument is escaped before it is placed between
            // quotes.
            string SelectSeriesInfo = "SELECT * FROM `combprice` WHERE `model` ='" + EscapeSql(series) + "'" + "and `type` ='" + EscapeSql(type) + "' AND `type2` ='" + EscapeSql(sort) + "'";
            return SelectSeriesInfo;
        }
        /// <summary>
        /// 查询条件下2100系列的形式类型的查询语句
        /// </summary>
        /// <param name="series">输入条件系列</param>
        /// <param name="type">处理模式</param>
        /// <returns>返回的查询语句</returns>
        public static string SelectSort(string series, string type)
        {
            // Same model and type filters as SelectSeriesInfo, but returns only the type2 column,
            // giving the choices for its sort argument.
            string SelectSort = "SELECT `type2`  FROM `combprice` WHERE `model` ='" + EscapeSql(series) + "'" + "and `type` ='" + EscapeSql(type) + "'";
            return SelectSort;
        }
        /// <summary>
        /// 选择3类电位计产品的系列查询语句
        /// </summary>
        /// <param name="series">输入条件系列名称</param>
        /// <returns></returns>
        public static string SelectName(string series)
        {
            // Returns every column of corrseries rows whose Series equals the escaped argument.
            string SelectName = "SELECT * FROM `corrseries` WHERE `Series` ='" + EscapeSql(series) + "'";
            return SelectName;
        }
        /// <summary>
        /// 选择产品的类型
        /// </summary>
        /// <param name="isOld"></param>
        /// <returns></returns>
        public static string SelectType(bool isOld)
        {
            string SelectType;
            // true reads the Type column from oldtypecode, false from typecode; both tables hold
            // the same column name, so callers can read the result the same way.
            if (isOld)
            {
                SelectType = "SELECT `Type`  FROM `oldtypecode`";
            }
            else
            {
                SelectType = "SELECT `Type`  FROM `typecode`";
            }
            return SelectType;
        }

        #endregion


      

        public static string InsertOne_CP_Order(MyUserInfo.Member MemTemp)
        {

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.AppendFormat("update UserInfo set ");
           
            // SeriNum[0] goes to the 左耳 column and SeriNum[1] to the 右耳 column, so the array needs
            // at least two elements.
            strSQL.AppendFormat("左耳序列号='{0}'", SqlValue(MemTemp.SeriNum[0]));
            strSQL.AppendFormat(",右耳序列号='{0}'", SqlValue(MemTemp.SeriNum[1]));


            
            // The id is inserted without quotes, so 客户编号 is matched by its plain value, e.g. id 12
            // gives 客户编号=12.
            strSQL.AppendFormat("where 客户编号={0}", MemTemp.id);
            return strSQL.ToString();
        }
        #region 创建数据库
        /// <summary>
        /// 创建数据表UserInfo
        /// </summary>
        /// <returns>返回的数据库语句</returns>
        public static string CreatUserInfo()
        {
            // Every create statement in this region declares all columns as TEXT and includes the
            // 上传用户, 上传时间 and IP地址 columns.
            string str = "create table UserInfo(序号 TEXT,客户姓名 TEXT,性别 TEXT,年龄 TEXT,固定电话 TEXT,手机 TEXT,联系地址 TEXT,回访记录 TEXT,左耳序列号 TEXT,右耳序列号 TEXT,购买日期 TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
       

        /// <summary>
        /// 创建数据表ethosParaData
        /// </summary>
        /// <returns>返回的数据库语句</returns>
        public static string CreatethosParaData()
        {
            // Column names here must match the keys used wherever rows of ethosParaData are
            // written or read; renaming one means changing both sides.
            string str = "create table ethosParaData(Rowid TEXT, STime TEXT,Pname TEXT,SeriesNum TEXT,input_mux TEXT,matrix_gain TEXT,Noise_Reduction TEXT,preamp_gain0 TEXT,preamp_gain1 TEXT,TimeConstants TEXT,FBC_Enable TEXT,BEQ1_gain TEXT,BEQ2_gain TEXT,BEQ3_gain TEXT,BEQ4_gain TEXT,BEQ5_gain TEXT,BEQ6_gain TEXT,BEQ7_gain TEXT,BEQ8_gain TEXT,BEQ9_gain TEXT,BEQ10_gain TEXT,BEQ11_gain TEXT,BEQ12_gain TEXT,C1_MPO TEXT,C2_MPO TEXT,C3_MPO TEXT,C4_MPO TEXT,C5_MPO TEXT,C6_MPO TEXT,C7_MPO TEXT,C8_MPO TEXT,C1_Ratio TEXT,C2_Ratio TEXT,C3_Ratio TEXT,C4_Ratio TEXT,C5_Ratio TEXT,C6_Ratio TEXT,C7_Ratio TEXT,C8_Ratio TEXT,C1_TK TEXT,C2_TK TEXT,C3_TK TEXT,C4_TK TEXT,C5_TK TEXT,C6_TK TEXT,C7_TK TEXT,C8_TK TEXT,number_of_programs TEXT,Switch_Mode TEXT,VC_MAP TEXT,VC_Range TEXT,VC_pos TEXT,Dir_Spacing TEXT,AD_Sens TEXT,MANF_ID TEXT,Switch_Tone TEXT,Low_Batt_Warning TEXT,Tone_Frequency TEXT,Tone_Level TEXT,Tone_Reference TEXT,Noise_Level TEXT,ATC TEXT,POL TEXT,POD TEXT,Cal_Input TEXT,Mic_Cal TEXT,EnableHPmode TEXT,PlatformID TEXT,AlgVer_Major TEXT,AlgVer_Minor TEXT,reserved1 TEXT,reserved2 TEXT,test TEXT,MANF_reserve_1 TEXT,MANF_reserve_2 TEXT,MANF_reserve_3 TEXT,MANF_reserve_4 TEXT,MANF_reserve_5 TEXT,MANF_reserve_6 TEXT,MANF_reserve_7 TEXT,MANF_reserve_8 TEXT,MANF_reserve_9 TEXT,MANF_reserve_10 TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }

     

     
        /// <summary>
        /// 创建噪声数据表
        /// </summary>
        /// <returns></returns>
        public static string CreatNoiseTable()
        {
            // Holds one row of noise settings per SeriesNum.
            string str = "create table NoiseTable (SeriesNum Text, TypeNoise TEXT,WhitePinkWideNoiseTrak TEXT,PinkNoiseFre TEXT,WideNoiseMidFre TEXT,WideNoiseWidth TEXT,ProActi TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }

        /// <summary>
        /// 创建 aco210记录的档位数据表
        /// </summary>
        /// <returns></returns>
        public static string Creataco210ParaData()
        {
            // Like the other parameter tables, it starts with Rowid, STime, Pname and SeriesNum
            // before the device settings.
            string str = "create table aco210ParaData(Rowid TEXT,STime TEXT,Pname TEXT,SeriesNum TEXT,input_mux TEXT,preamp_gain0 TEXT,preamp_gain1 TEXT,CRL TEXT,CRH TEXT,threshold TEXT,Mic_Expansion TEXT,Low_Cut TEXT,High_Cut TEXT,FB_Notch TEXT,BEQ1_gain TEXT,BEQ2_gain TEXT,BEQ3_gain TEXT,BEQ4_gain TEXT,BEQ5_gain TEXT,BEQ6_gain TEXT,BEQ7_gain TEXT,BEQ8_gain TEXT,BEQ9_gain TEXT,BEQ10_gain TEXT,BEQ11_gain TEXT,BEQ12_gain TEXT,matrix_gain TEXT,MPO_level TEXT,Mic_Cal TEXT,Cal_Input TEXT,number_of_programs TEXT,VC_MAP TEXT,VC_Range TEXT,VC_pos TEXT,SW_Mode TEXT,TK_MAP TEXT,HC_MAP TEXT,LC_MAP TEXT,MPO_MAP TEXT,FBN_MAP TEXT,T1_DIR TEXT,T2_DIR TEXT,T3_DIR TEXT,CoilPGM TEXT,MANF_ID TEXT,OutMode TEXT,Switch_Tone TEXT,Low_Batt_Warning TEXT,Tone_Frequency TEXT,Tone_Level TEXT,ATC TEXT,TimeConstants TEXT,reserved1 TEXT,reserved2 TEXT,reserved3 TEXT,reserved4 TEXT,test TEXT,T1_POS TEXT,T2_POS TEXT,T3_POS TEXT,MANF_reserve_1 TEXT,MANF_reserve_2 TEXT,MANF_reserve_3 TEXT,MANF_reserve_4 TEXT,MANF_reserve_5 TEXT,MANF_reserve_6 TEXT,MANF_reserve_7 TEXT,MANF_reserve_8 TEXT,MANF_reserve_9 TEXT,MANF_reserve_10 TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
       
        /// <summary>
        /// 创建 audion记录的档位数据表
        /// </summary>
        /// <returns></returns>
        public static string CreataudionParaData()
        {
            // Holds six channels of C*_MPO, C*_Ratio, C*_TK and C*_ExpTK values plus twelve BEQ
            // gains.
            string str = "create table audionParaData(Rowid TEXT,STime TEXT,Pname TEXT,SeriesNum TEXT,BEQ1_gain TEXT,BEQ2_gain TEXT,BEQ3_gain TEXT,BEQ4_gain TEXT,BEQ5_gain TEXT,BEQ6_gain TEXT,BEQ7_gain TEXT,BEQ8_gain TEXT,BEQ9_gain TEXT,BEQ10_gain TEXT,BEQ11_gain TEXT,BEQ12_gain TEXT,C1_ExpTK TEXT,C2_ExpTK TEXT,C3_ExpTK TEXT,C4_ExpTK TEXT,C5_ExpTK TEXT,C6_ExpTK TEXT,C1_MPO TEXT,C2_MPO TEXT,C3_MPO TEXT,C4_MPO TEXT,C5_MPO TEXT,C6_MPO TEXT,C1_Ratio TEXT,C2_Ratio TEXT,C3_Ratio TEXT,C4_Ratio TEXT,C5_Ratio TEXT,C6_Ratio TEXT,C1_TK TEXT,C2_TK TEXT,C3_TK TEXT,C4_TK TEXT,C5_TK TEXT,C6_TK TEXT,Exp_Attack TEXT,Exp_Ratio TEXT,Exp_Release TEXT,FBC_Enable TEXT,input_mux TEXT,matrix_gain TEXT,MPO_Attack TEXT,MPO_Release TEXT,Noise_Reduction TEXT,preamp_gain0 TEXT,preamp_gain1 TEXT,TimeConstants1 TEXT,TimeConstants2 TEXT,TimeConstants3 TEXT,TimeConstants4 TEXT,TimeConstants5 TEXT,TimeConstants6 TEXT,VcPosition TEXT,Auto_Telecoil_Enable TEXT,Cal_Input TEXT,Dir_Spacing TEXT,Low_Battery_Warning TEXT,Mic_Cal TEXT,number_of_programs TEXT,Output_Mode TEXT,Power_On_Delay TEXT,Power_On_Level TEXT,Program_Beep_Enable TEXT,Program_StartUp TEXT,Switch_Mode TEXT,Tone_Frequency TEXT,Tone_Level TEXT,VC_AnalogRange TEXT,VC_Enable TEXT,VC_Mode TEXT,VC_DigitalNumSteps TEXT,VC_StartUp TEXT,VC_DigitalStepSize TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
        /// <summary>
        /// 创建 audion16记录的档位数据表
        /// </summary>
        /// <returns></returns>
        public static string Creataudion16ParaData()
        {
            // Its first column is Swoid rather than the Rowid used by the other parameter tables,
            // and it holds sixteen bands of compressor and MPO values.
            string str = "create table audion16ParaData(Swoid TEXT,STime TEXT,Pname TEXT,SeriesNum TEXT,Input_Mux TEXT,Preamp_Gain_1 TEXT,Preamp_Gain_2 TEXT,Preamp_Gain_Digital_1 TEXT,Preamp_Gain_Digital_2 TEXT,Matrix_Gain TEXT,Feedback_Canceller TEXT,Noise_Reduction TEXT,Low_Level_Expansion TEXT,Input_Filter_Low_Cut TEXT,BEQ_Gain_10 TEXT,BEQ_Gain_1 TEXT,BEQ_Gain_2 TEXT,BEQ_Gain_3 TEXT,BEQ_Gain_4 TEXT,BEQ_Gain_5 TEXT,BEQ_Gain_6 TEXT,BEQ_Gain_7 TEXT,BEQ_Gain_8 TEXT,BEQ_Gain_9 TEXT,BEQ_Gain_11 TEXT,BEQ_Gain_12 TEXT,BEQ_Gain_13 TEXT,BEQ_Gain_14 TEXT,BEQ_Gain_15 TEXT,BEQ_Gain_16 TEXT,Comp_Ratio_1 TEXT,Comp_Ratio_2 TEXT,Comp_Ratio_3 TEXT,Comp_Ratio_4 TEXT,Comp_Ratio_5 TEXT,Comp_Ratio_6 TEXT,Comp_Ratio_7 TEXT,Comp_Ratio_8 TEXT,Comp_Ratio_9 TEXT,Comp_Ratio_10 TEXT,Comp_Ratio_11 TEXT,Comp_Ratio_12 TEXT,Comp_Ratio_13 TEXT,Comp_Ratio_14 TEXT,Comp_Ratio_15 TEXT,Comp_Ratio_16 TEXT,Comp_Time_Consts_1 TEXT,Comp_Time_Consts_2 TEXT,Comp_Time_Consts_3 TEXT,Comp_Time_Consts_4 TEXT,Comp_Time_Consts_5 TEXT,Comp_Time_Consts_6 TEXT,Comp_Time_Consts_7 TEXT,Comp_Time_Consts_8 TEXT,Comp_Time_Consts_9 TEXT,Comp_Time_Consts_10 TEXT,Comp_Time_Consts_11 TEXT,Comp_Time_Consts_12 TEXT,Comp_Time_Consts_13 TEXT,Comp_Time_Consts_14 TEXT,Comp_Time_Consts_15 TEXT,Comp_Time_Consts_16 TEXT,Comp_Threshold_1 TEXT,Comp_Threshold_2 TEXT,Comp_Threshold_3 TEXT,Comp_Threshold_4 TEXT,Comp_Threshold_5 TEXT,Comp_Threshold_6 TEXT,Comp_Threshold_7 TEXT,Comp_Threshold_8 TEXT,Comp_Threshold_9 TEXT,Comp_Threshold_10 TEXT,Comp_Threshold_11 TEXT,Comp_Threshold_12 TEXT,Comp_Threshold_13 TEXT,Comp_Threshold_14 TEXT,Comp_Threshold_15 TEXT,Comp_Threshold_16 TEXT,MPO_Threshold_1 TEXT,MPO_Threshold_2 TEXT,MPO_Threshold_3 TEXT,MPO_Threshold_4 TEXT,MPO_Threshold_5 TEXT,MPO_Threshold_6 TEXT,MPO_Threshold_7 TEXT,MPO_Threshold_8 TEXT,MPO_Threshold_9 TEXT,MPO_Threshold_10 TEXT,MPO_Threshold_11 TEXT,MPO_Threshold_12 TEXT,MPO_Threshold_13 TEXT,MPO_Threshold_14 TEXT,MPO_Threshold_15 TEXT,MPO_Threshold_16 TEXT,MPO_Attack TEXT,MPO_Release TEXT,Switch_Mode TEXT,VC_Mode TEXT,VC_Enable TEXT,Auto_Save TEXT,VC_Prompt_Mode TEXT,Program_Prompt_Mode TEXT,Warning_Prompt_Mode TEXT,Power_On_VC TEXT,Power_On_Program TEXT,VC_Num_Steps TEXT,VC_Step_Size TEXT,VC_Analog_Range TEXT,Num_Programs TEXT,Prompt_Level TEXT,Tone_Frequency TEXT,ADir_Sensitivity TEXT,Auto_Telecoil TEXT,Acoustap_Mode TEXT,Acoustap_Sensitivity TEXT,Power_On_Level TEXT,Power_On_Delay TEXT,Noise_Level TEXT,High_Power_Mode TEXT,Dir_Mic_Cal TEXT,Dir_Mic_Cal_Input TEXT,Dir_Spacingtest TEXT,test TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
        /// <summary>
        /// 创建 aco3910记录的档位数据表
        /// </summary>
        /// <returns></returns>
        public static string Creataco3910ParaData()
        {
            // Holds eight bands of LTH, LLGAIN, UTH and HLGAIN values and sixteen BEQ values.
            string str = "create table aco3910ParaData(Rowid TEXT,STime TEXT,Pname TEXT,SeriesNum TEXT, LTH1 TEXT,LTH2 TEXT,LTH3 TEXT,LTH4 TEXT,LTH5 TEXT,LTH6 TEXT,LTH7 TEXT,LTH8 TEXT,LLGAIN1 TEXT,LLGAIN2 TEXT,LLGAIN3 TEXT,LLGAIN4 TEXT,LLGAIN5 TEXT,LLGAIN6 TEXT,LLGAIN7 TEXT,LLGAIN8 TEXT,UTH1 TEXT,UTH2 TEXT,UTH3 TEXT,UTH4 TEXT,UTH5 TEXT,UTH6 TEXT,UTH7 TEXT,UTH8 TEXT,HLGAIN1 TEXT,HLGAIN2 TEXT,HLGAIN3 TEXT,HLGAIN4 TEXT,HLGAIN5 TEXT,HLGAIN6 TEXT,HLGAIN7 TEXT,HLGAIN8 TEXT,AGCO TEXT,BEQ1 TEXT,BEQ2 TEXT,BEQ3 TEXT,BEQ4 TEXT,BEQ5 TEXT,BEQ6 TEXT,BEQ7 TEXT,BEQ8 TEXT,BEQ9 TEXT,BEQ10 TEXT,BEQ11 TEXT,BEQ12 TEXT,BEQ13 TEXT,BEQ14 TEXT,BEQ15 TEXT,BEQ16 TEXT,WidebandGain TEXT,  VC TEXT,PC TEXT,FEMode TEXT,Beta TEXT,MicAtten TEXT,DAICompCF TEXT,DAICompGain TEXT,LowFreqEQ TEXT,  EC_NRMin TEXT,  EC_NRMax TEXT, EC_TranSpeed TEXT, EC_WB_Weight TEXT, EC_WB_Attact TEXT, EC_WB_Release TEXT, HRX TEXT, FBCAcoDelay TEXT, FeedBackCanceller TEXT, NoiseReduction TEXT, NoiseLCOrder TEXT, NoiseLCCorner TEXT,NoiseHCOrder TEXT, NoiseHCCorner TEXT, NoiseLevel TEXT, NoiseType TEXT, NoiseInsertion TEXT,MSPullUpDown TEXT, MS2PullUpDown TEXT, MSSMode TEXT, DOnly TEXT, MemlndicatorEn TEXT,ExtVC TEXT, ExtVCRange TEXT, VCConfiguration TEXT, AnalogVCMapping TEXT, DVD_MS_Behaviour TEXT,  DVD_MS_LengthTh TEXT,  DigVCThresh TEXT,  DigVCRange TEXT, DigVCDefault TEXT, DigVCStepSize TEXT,DVDUpDnIndicatorEn TEXT,   DVDMinMaxIndicatorEn TEXT,DataloggingEnable  TEXT,   LogInterval TEXT,LogAmbientLevel TEXT,  AmbientThreshold TEXT,LowBatMode TEXT,   LowBatThresh TEXT,StartUpIndicatorEn  TEXT,  PowerOnDelay TEXT,TcoilDebounce  TEXT,PartLocked TEXT, MS2Lock TEXT, Numprog TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }



        /// <summary>
        /// 创建 aco3291记录的档位数据表
        /// </summary>
        /// <returns></returns>
        public static string Creataco3291ParaData()
        {
            // Same columns as aco3910ParaData up to PartLocked, followed by extra columns such as
            // DeviceID, NetworkID and MSSynch.
            string str = "create table aco3291ParaData(Rowid TEXT,STime TEXT,Pname TEXT,SeriesNum TEXT, LTH1 TEXT,LTH2 TEXT,LTH3 TEXT,LTH4 TEXT,LTH5 TEXT,LTH6 TEXT,LTH7 TEXT,LTH8 TEXT,LLGAIN1 TEXT,LLGAIN2 TEXT,LLGAIN3 TEXT,LLGAIN4 TEXT,LLGAIN5 TEXT,LLGAIN6 TEXT,LLGAIN7 TEXT,LLGAIN8 TEXT,UTH1 TEXT,UTH2 TEXT,UTH3 TEXT,UTH4 TEXT,UTH5 TEXT,UTH6 TEXT,UTH7 TEXT,UTH8 TEXT,HLGAIN1 TEXT,HLGAIN2 TEXT,HLGAIN3 TEXT,HLGAIN4 TEXT,HLGAIN5 TEXT,HLGAIN6 TEXT,HLGAIN7 TEXT,HLGAIN8 TEXT,AGCO TEXT,BEQ1 TEXT,BEQ2 TEXT,BEQ3 TEXT,BEQ4 TEXT,BEQ5 TEXT,BEQ6 TEXT,BEQ7 TEXT,BEQ8 TEXT,BEQ9 TEXT,BEQ10 TEXT,BEQ11 TEXT,BEQ12 TEXT,BEQ13 TEXT,BEQ14 TEXT,BEQ15 TEXT,BEQ16 TEXT,WidebandGain TEXT,  VC TEXT,PC TEXT,FEMode TEXT,Beta TEXT,MicAtten TEXT,DAICompCF TEXT,DAICompGain TEXT,LowFreqEQ TEXT,  EC_NRMin TEXT,  EC_NRMax TEXT, EC_TranSpeed TEXT, EC_WB_Weight TEXT, EC_WB_Attact TEXT, EC_WB_Release TEXT, HRX TEXT, FBCAcoDelay TEXT, FeedBackCanceller TEXT, NoiseReduction TEXT, NoiseLCOrder TEXT, NoiseLCCorner TEXT,NoiseHCOrder TEXT, NoiseHCCorner TEXT, NoiseLevel TEXT, NoiseType TEXT, NoiseInsertion TEXT,MSPullUpDown TEXT, MS2PullUpDown TEXT, MSSMode TEXT, DOnly TEXT, MemlndicatorEn TEXT,ExtVC TEXT, ExtVCRange TEXT, VCConfiguration TEXT, AnalogVCMapping TEXT, DVD_MS_Behaviour TEXT,  DVD_MS_LengthTh TEXT,  DigVCThresh TEXT,  DigVCRange TEXT, DigVCDefault TEXT, DigVCStepSize TEXT,DVDUpDnIndicatorEn TEXT,   DVDMinMaxIndicatorEn TEXT,DataloggingEnable  TEXT,   LogInterval TEXT,LogAmbientLevel TEXT,  AmbientThreshold TEXT,LowBatMode TEXT,   LowBatThresh TEXT,StartUpIndicatorEn  TEXT,  PowerOnDelay TEXT,TcoilDebounce  TEXT,PartLocked TEXT, DeviceID TEXT,MSSynch TEXT,VCSynch TEXT,InterAuraIDelay TEXT,TxLevel TEXT,LowPowerDelay TEXT,MS2Lock TEXT ,RelativeMSMaxMerr TEXT,VendorID TEXT,NetworkID TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }



        /// <summary>
        /// 创建 助听器记录的表
        /// </summary>
        /// <returns></returns>
        public static string CreatAudiometer()
        {
            // UpdataSoundSqlStr writes the six threshold columns of this table, and
            // SearchUserSound_One selects from it by ID.
            string str = "create table Audiometer(ID TEXT,右气导 TEXT,右骨导 TEXT,右不舒适阈 TEXT,左气导 TEXT,左骨导 TEXT,左不舒适阈 TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
      
        public static string CreatFreData()
        {
            // Layout read by GetFreData and written by InsertFreData: an ID plus four BEQ, four
            // TK, four CR and four MPO columns, each holding one row of two-character numbers.
            string str = "create table FreData(ID TEXT,BEQ1 TEXT,BEQ2 TEXT,BEQ3 TEXT,BEQ4 TEXT,TK1 TEXT,TK2 TEXT,TK3 TEXT,TK4 TEXT,CR1 TEXT,CR2 TEXT,CR3 TEXT,CR4 TEXT,MPO1 TEXT,MPO2 TEXT,MPO3 TEXT,MPO4 TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
        /// <summary>
        /// 记录声场数据
        /// </summary>
        /// <returns></returns>
        public static string CreatSoundFieldData()
        {
            // Rows are read back by SearchSoundFieldStr, which selects RData and LData by ID.
            string str = "create table SoundFieldData(ID TEXT,RData TEXT,LData TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }

        /// <summary>
        /// 创建验配师记录的表
        /// </summary>
        /// <returns></returns>
        public static string CreatUseData()
        {
            // The last five columns, 姓名 to 电话, are the ones InsertSqlUser fills.
            string str = "create table UseData( UserName TEXT,UserSex TEXT,UseAge TEXT,UseTime TEXT,UseSerieNum TEXT,UseRL TEXT,UseTYSeries TEXT,UseSeriesName TEXT,Satisfaction TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT,姓名 TEXT,性别 TEXT,年龄 TEXT,调配时间 TEXT,电话 TEXT)";
            return str;
        }
        /// <summary>
        /// 只在添加数据时使用
        /// </summary>
        /// <param name="item"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string CreateSqlList(string item, string table)
        {
            // Adds one TEXT column to an existing table, e.g. item Foo and table UseData give
            // "alter table UseData add Foo TEXT ".
            string str = "alter table " + table + " add " + item + " TEXT ";

            return str;

        }

        /// <summary>
        /// 创建验配师记录的表
        /// </summary>
        /// <returns></returns>
        public static string CreatRecordListTable()
        {
            // Stores one text record per row with its time and user name.
            string str = "create table RecordListTable( STime TEXT,UserName TEXT,Record TEXT,上传用户 TEXT,上传时间 TEXT,IP地址 TEXT)";
            return str;
        }
        #endregion

        #region 搜索表格
        /// <summary>
        /// 在相应表格里搜索需要的列
        /// </summary>
        /// <param name="item"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string SearchSqlList(string item, string table)
        {
            // Both names are placed into the statement as given, e.g. ("Mic", "TypeTable") gives
            // "select Mic from TypeTable".
            return "select " + item + " from " + table;
        }
        /// <summary>
        /// 搜索表格里所有的值
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string SearchSqlAll(string table)
        {
            // Returns every row and column of the named table.
            return "select * from " + table;
        }
        public static string SearchSqlStr(string str, string tag)
        {
            // Completes one of the =' prefixes above: SearchUserInfo_One with "A'B" gives ...where
            // 客户姓名='A''B'. The parameter tag hides the static tag field inside this method.
            return str + EscapeSql(tag) + "'";
        }
        /// <summary>
        /// 搜索声场数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string SearchSoundFieldStr(string ID)
        {
            // Returns only RData and LData for the rows whose ID equals the escaped argument.
            string SearchSoundFieldStr = string.Format("select RData,LData" + " from SoundFieldData" + " where ID='" + EscapeSql(ID) + "'");
            return SearchSoundFieldStr;
        }
        public static string SearchSqlStr(int index)
        {
            string SearchStr = string.Empty;
            // The integer is compared unquoted with 客户编号, e.g. 5 gives "select * from UserInfo
            // where 客户编号 =5".
            SearchStr = string.Format("select * from UserInfo where 客户编号 ={0}", index);

            return SearchStr;
        }
        public static string Search_LROrder_Sql(string id)
        {
            string strsql = string.Empty;
            // The id string is placed without quotes, so it must hold the plain number that 客户编号
            // is compared with, e.g. "12" gives 客户编号=12.
            strsql = "select 左耳序列号,右耳序列号 from UserInfo where 客户编号=" + id;
            return strsql;
        }
        /// <summary>
        /// 根据产品ID获得系列和Mic,Rec类型
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static string Search_Type_ModelSql(string order)
        {
            string strsql = string.Empty;
            // Looks up the Series and Type columns of TypeTable by a quoted ID.
            strsql = "select Series,Type from TypeTable where ID='" + EscapeSql(order) + "'";
            return strsql;
        }

        public static string Search_Type_Mic_Rec_Sql(string order)
        {
            string strsql = string.Empty;
            // Same TypeTable lookup by ID, returning the Mic and Rec columns instead.
            strsql = string.Format("select Mic, Rec from TypeTable where ID = '" + EscapeSql(order) + "'");
            return strsql;
        }

        public static string Search_MicID_Sql(int order)
        {
            string strsql = string.Empty;
            // The integer is appended unquoted, e.g. 3 gives "select Mic from MicRecIDTable where
            // ID = 3".
            strsql = string.Format("select Mic from MicRecIDTable where ID = " + order);
            return strsql;
        }
        public static string Search_RecID_Sql(int order)
        {
            string strsql = string.Empty;
            // Same lookup as Search_MicID_Sql, but returns the Rec column.
            strsql = string.Format("select Rec from MicRecIDTable where ID = " + order);
            return strsql;
        }

        public static string Search_TMTTable(string name)
        {
            string strsql = string.Empty;
            // The escaped name is placed between quotes through a format placeholder.
            strsql = string.Format("select * from TMTTable where Name='{0}'", EscapeSql(name));
            return strsql;
        }
        #endregion

        #region 修改表格

        /// <summary>
        /// 修改客户的基本信息
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string UpdateSqlStr(int index)
        {
            // Sets the same eight customer fields that InsertSqlStr writes, all read from
            // MyUserInfo.member, leaving 上传用户 unchanged.
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.AppendFormat("update UserInfo set ");
            strSQL.AppendFormat("客户姓名='{0}'", SqlValue(MyUserInfo.member.name));
            strSQL.AppendFormat(",性别='{0}'", SqlValue(MyUserInfo.member.male));
            strSQL.AppendFormat(",年龄='{0}'", SqlValue(MyUserInfo.member.age));
            strSQL.AppendFormat(",固定电话='{0}'", SqlValue(MyUserInfo.member.phone));
            strSQL.AppendFormat(",手机='{0}'", SqlValue(MyUserInfo.member.mobile));
            strSQL.AppendFormat(",联系地址='{0}'", SqlValue(MyUserInfo.member.address));
            strSQL.AppendFormat(",回访记录='{0}'", SqlValue(MyUserInfo.member.YangpeiJL));
            strSQL.AppendFormat(",购买日期='{0}'", SqlValue(MyUserInfo.member.BuyTime));
            // Only the row whose 客户编号 equals index is updated.
            strSQL.AppendFormat("where 客户编号={0}", index);

            return strSQL.ToString();
        }
        #endregion

        #region 插入数据表
        public static string InsertSqlUser()
        {
            string InsertStr = string.Empty;
            // The time comes from DateTime.Now.ToString(), so its text follows the current
            // culture's format; the mobile field is stored in the 电话 column.
            InsertStr = "insert into UseData (姓名,性别,年龄,调配时间,电话)values( '" + SqlValue(MyUserInfo.member.name) + "','" + SqlValue(MyUserInfo.member.male) + "','" + SqlValue(MyUserInfo.member.age) + "','" + System.DateTime.Now.ToString() + "','" + SqlValue(MyUserInfo.member.mobile) + "')";
            return InsertStr;
        }
        #endregion


        /// <summary>
        /// Turns the six eleven-value threshold arrays of a member into slash-terminated strings
        /// and updates the matching Audiometer row.
        /// </summary>
        public static string UpdataSoundSqlStr(MyUserInfo.Member MemTemp)
        {
            string free_r_str = "";
            string free_l_str = "";

            string bon_r_str = "";
            string bon_l_str = "";

            string uc_r_str = "";
            string uc_l_str = "";

            // Each of Q_R, Q_L, B_R, B_L, RUCL and LUCL must hold at least eleven elements, or
            // indexing throws IndexOutOfRangeException.
            for (int i = 0; i < 11; i++)
            {
                // Each value gets "000" in front and "/" after, e.g. 20 becomes 00020/ and 5
                // becomes 0005/, so values keep their own length and the slashes mark where one
                // ends.
                free_r_str += "000" + MemTemp.Q_R[i].ToString() + "/";
                free_l_str += "000" + MemTemp.Q_L[i].ToString() + "/";

                bon_r_str += "000" + MemTemp.B_R[i].ToString() + "/";
                bon_l_str += "000" + MemTemp.B_L[i].ToString() + "/";

                uc_r_str += "000" + MemTemp.RUCL[i].ToString() + "/";
                uc_l_str += "000" + MemTemp.LUCL[i].ToString() + "/";

            }

            // The Q arrays go to the 气导 columns, the B arrays to the 骨导 columns and the UCL arrays
            // to the 不舒适阈 columns, right and left each into their own columns.
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.AppendFormat("update Audiometer set ");
            strSQL.AppendFormat("右气导='{0}'", free_r_str);
            strSQL.AppendFormat(",右骨导='{0}'", bon_r_str);
            strSQL.AppendFormat(",右不舒适阈='{0}'", uc_r_str);

            strSQL.AppendFormat(",左气导='{0}'", free_l_str);
            strSQL.AppendFormat(",左骨导='{0}'", bon_l_str);
            strSQL.AppendFormat(",左不舒适阈='{0}'", uc_l_str);


            // The member id is escaped and quoted here because Audiometer.ID is a TEXT column.
            strSQL.AppendFormat(" where ID='{0}'", SqlValue(MemTemp.id));
            return strSQL.ToString();
        }


        #region 数据库各种表格的操作

        #region 根据产品系列获得BEQ,TK,CR,MPO表格
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strSeriesNum"></param>
        /// <param name="BEQ"></param>
        /// <param name="TK"></param>
        /// <param name="CR"></param>
        /// <param name="MPO"></param>
        public static void GetFreData(string strSeriesNum, ref short[,] BEQ, ref short[,] TK, ref short[,] CR, ref short[,] MPO)
        {
            //产品全局数据库
            DataAccesscs objSqlvr = new DataAccesscs(DataAccesscs.DataPath);
            // GetFreData fills the caller's BEQ, TK, CR and MPO arrays from the single FreData row
            // whose ID is strSeriesNum; the arrays must already be allocated, at least [4,32] for
            // BEQ and [4,16] for the others.
            DataTable dt = new DataTable();
            string strSqlParameter = string.Empty;
            //BEQ字符串
            string strBEQ = string.Empty;
            //TK字符串
            string strTK = string.Empty;
            //CR字符串
            string strCR = string.Empty;
            //MPO字符串
            string strMPO = string.Empty;
            try
            {
                // The series number is escaped before going into the quoted ID filter.
                strSqlParameter = string.Format("select * from FreData where ID='" + EscapeSql(strSeriesNum) + "'");
                // QueryInfo fills dt with the result; the arrays are only written when exactly one
                // row comes back, so zero or several matching rows leave them as they were.
                objSqlvr.QueryInfo(strSqlParameter, ref dt);
              //查询局的表格
                if (dt.Rows.Count == 1)
                {
                    //这里把BEQ表格内容获得
                    for (int i = 0; i < 4; i++)
                    {

                        // BEQ1 to BEQ4 fill rows 0 to 3 of the BEQ array.
                        strBEQ = dt.Rows[0]["BEQ" + (i + 1).ToString()].ToString();
                        for (int j = 0; j < 32; j++)
                        {
                            // Each entry is two characters at offset 2*j, e.g. "0712..." gives 7
                            // then 12, so a BEQ column needs at least 64 characters for its 32
                            // values.
                            BEQ[i, j] = short.Parse(strBEQ.Substring(2 * j, 2));

                        }

                        strTK = dt.Rows[0]["TK" + (i + 1).ToString()].ToString();
                        strCR = dt.Rows[0]["CR" + (i + 1).ToString()].ToString();
                        strMPO = dt.Rows[0]["MPO" + (i + 1).ToString()].ToString();
                        for (int j = 0; j < 16; j++)
                        {
                            // TK, CR and MPO columns each hold 16 two-character values, so each
                            // needs at least 32 characters.
                            TK[i, j] = short.Parse(strTK.Substring(2 * j, 2));
                            CR[i, j] = short.Parse(strCR.Substring(2 * j, 2));
                            MPO[i, j] = short.Parse(strMPO.Substring(2 * j, 2));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a too-short column or a non-numeric pair, is shown in a
                // message box and not rethrown; rows and columns filled before it keep their new
                // values.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region 还有BEQ,TK,CR,MPO表格添加函数
        /// <summary>
        /// 修改档位函数
        /// </summary>
        /// <param name="strSeriesNum"></param>
        /// <param name="BEQ"></param>
        /// <param name="TK"></param>
        /// <param name="CR"></param>
        /// <param name="MPO"></param>
        public static void InsertFreData(string strSeriesNum, short[,] BEQ, short[,] TK, short[,] CR, short[,] MPO)
        {
            //产品系列全局数据库
            DataAccesscs objSqlvr = new DataAccesscs();
            // InsertFreData does the reverse of GetFreData: it turns the four rows of each array
            // into digit strings and inserts a new FreData row for the series or updates the
            // existing one.
            DataTable dt = new DataTable();
            string strSqlParameter = string.Empty;
            string[] strBEQ = new string[4];
            string[] strTK = new string[4];
            string[] strCR = new string[4];
            string[] strMPO = new string[4];
            //目前看来这里是把从数据库中读取出原来值制成写入数据库命令字符串时的格式
            //输入的时候每个值为0，转化为电脑上是16个0
            //输出为00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00
            for (int i = 0; i < 4; i++)
            {
                // The row length is taken from the array, so BEQ rows may differ in length from TK
                // rows; the outer loop always reads rows 0 to 3, so each array needs at least four
                // rows.
                int len = BEQ.GetLength(1);
                for (int j = 0; j < len; j++)
                {
                    // Each value is padded to two characters and appended with no separator, e.g.
                    // 7 and 12 give "0712"; GetFreData can read a value back only if it renders in
                    // exactly two characters, that is from -9 to 99.
                    strBEQ[i] += BEQ[i, j].ToString().PadLeft(2, '0');
                }

                int len1 = TK.GetLength(1);
                for (int j = 0; j < len1; j++)
                {
                    // TK, CR and MPO share TK's row length, so CR and MPO need at least as many
                    // columns as TK.
                    strTK[i] += TK[i, j].ToString().PadLeft(2, '0');
                    strCR[i] += CR[i, j].ToString().PadLeft(2, '0');
                    strMPO[i] += MPO[i, j].ToString().PadLeft(2, '0');
                }
            }
            // Escaped once and reused in the lookup, the insert and the update.
            string strSeriesNumSql = EscapeSql(strSeriesNum);
            strSqlParameter = string.Format("select * from FreData where ID='" + strSeriesNumSql + "'");
            objSqlvr.QueryInfo(strSqlParameter, ref dt);
            // Zero matching rows means a new series, so a row is inserted; otherwise every row
            // with this ID is overwritten.
            if(dt.Rows.Count==0)//说明新增加了产品系列，把产品系列加入数据库
            {
                // The column list leaves out 上传用户, 上传时间 and IP地址, so a new row gets no value for
                // them.
                strSqlParameter = "insert into FreData(ID,BEQ1,BEQ2,BEQ3,BEQ4,TK1,TK2,TK3,TK4,CR1,CR2,CR3,CR4,MPO1,MPO2,MPO3,MPO4)values('" + strSeriesNumSql + "','" + strBEQ[0] + "','" + strBEQ[1] + "','" + strBEQ[2] + "','" + strBEQ[3] + "','" + strTK[0] + "','" + strTK[1] + "','" + strTK[2] + "','" + strTK[3] + "','" + strCR[0] + "','" + strCR[1] + "','" + strCR[2] + "','" + strCR[3] + "','" + strMPO[0] + "','" + strMPO[1] + "','" + strMPO[2] + "','" + strMPO[3] + "')";
                objSqlvr.UpdateData(strSqlParameter);
            }
            else
            {
            // Rewrites all sixteen value columns in one statement, so partial updates are not
            // possible through this method.
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.AppendFormat("update FreData set ");
            strSQL.AppendFormat("BEQ1='{0}'", strBEQ[0]);
            strSQL.AppendFormat(",BEQ2='{0}'", strBEQ[1]);
            strSQL.AppendFormat(",BEQ3='{0}'", strBEQ[2]);
            strSQL.AppendFormat(",BEQ4='{0}'", strBEQ[3]);
            strSQL.AppendFormat(",TK1='{0}'", strTK[0]);
            strSQL.AppendFormat(",TK2='{0}'", strTK[1]);
            strSQL.AppendFormat(",TK3='{0}'", strTK[2]);
            strSQL.AppendFormat(",TK4='{0}'", strTK[3]);
            strSQL.AppendFormat(",CR1='{0}'", strCR[0]);
            strSQL.AppendFormat(",CR2='{0}'", strCR[1]);
            strSQL.AppendFormat(",CR3='{0}'", strCR[2]);
            strSQL.AppendFormat(",CR4='{0}'", strCR[3]);
            strSQL.AppendFormat(",MPO1='{0}'", strMPO[0]);
            strSQL.AppendFormat(",MPO2='{0}'", strMPO[1]);
            strSQL.AppendFormat(",MPO3='{0}'", strMPO[2]);
            strSQL.AppendFormat(",MPO4='{0}'", strMPO[3]);
            // Restricts the update to rows whose ID equals the escaped series number.
            strSQL.AppendFormat("where ID='{0}'", strSeriesNumSql);
            strSqlParameter = strSQL.ToString();
            objSqlvr.UpdateData(strSqlParameter);
            }
        }
        #endregion
        #endregion
        #region 数据库操作提示

        /// <summary>
        /// 数据库操作出错表格
        /// </summary>
        /// <param name="code">数据查询错误代码</param>
        /// <returns></returns>
        public static string DataBaseError(DataBaseErrorEnum code)
        {
            // Returns the message for a DataBaseErrorEnum code, in English when tag contains
            // "English" and in Chinese otherwise.
            string strError = "";
            // Contains is called on tag, so tag must not be null when this runs.
            if (tag.Contains("English"))
            {
                switch (code)
                {
                    case DataBaseErrorEnum.notDataError:
                        strError = "Please Select A User!";
                        break;
                    case DataBaseErrorEnum.addInfoError:
                        strError = "Add Information Unsuccessfully, Please Retry !";
                        break;
                    case DataBaseErrorEnum.updateInfoError:
                        strError = "Update  Interface Data  Unsuccessfully !";
                        break;
                    case DataBaseErrorEnum.searchInfoError:
                        strError = "Search User Information Unsuccessfully !";
                        break;
                    case DataBaseErrorEnum.notFoundError:
                        strError = "The User Does Not Exist!";
                        break;
                    case DataBaseErrorEnum.modifyError:
                        strError = "Modify User Information Unsuccessfully, Please Retry !";
                        break;
                    case DataBaseErrorEnum.deleteInfoError:
                        strError = "Delete User Information Unsuccessfully !";
                        break;
                    case DataBaseErrorEnum.saveInfoError:
                        strError = "Save Hearing Information Unsuccessfully !";
                        break;
                    case DataBaseErrorEnum.saveChanpinError:
                        strError = "Save Product Information Unsuccessfully !";
                        break;
                    case DataBaseErrorEnum.readDataError:
                        strError = "Data Reads Error!";
                        break;
                    case DataBaseErrorEnum.noSeriesError:
                        strError = "Not find the product in Database!";
                        break;
                    // Codes without their own case, such as defaultError, land here.
                    default:
                        strError = "Unknown Error!";
                        break;
                }
            }
            else
            {
                switch (code)
                {
                    case DataBaseErrorEnum.notDataError:
                        strError = "请选择某个客户!";
                        break;
                    case DataBaseErrorEnum.addInfoError:
                        strError = "添加信息失败！请重新操作";
                        break;
                    case DataBaseErrorEnum.updateInfoError:
                        strError = "更新界面数据失败!";
                        break;
                    case DataBaseErrorEnum.searchInfoError:
                        strError = "查询用户信息失败!";
                        break;
                    case DataBaseErrorEnum.notFoundError:
                        strError = "您查询的用户不存在!";
                        break;
                    case DataBaseErrorEnum.modifyError:
                        strError = "修改用户信息失败！请重新操作";
                        break;
                    case DataBaseErrorEnum.deleteInfoError:
                        strError = "删除用户信息失败!";
                        break;
                    case DataBaseErrorEnum.saveInfoError:
                        strError = "保存听力信息失败！";
                        break;
                    case DataBaseErrorEnum.saveChanpinError:
                        strError = "保存产品信息失败！";
                        break;
                    case DataBaseErrorEnum.readDataError:
                        strError = "读取数据出错！";
                        break;
                    case DataBaseErrorEnum.noSeriesError:
                        strError = "数据库内没有此系列产品!";
                        break;
                    default:
                        strError = "未知错误!";
                        break;
                }

            }

            return strError;

        }

        /// <summary>
        /// 界面提示信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string UserInterFaceInfo(InterFaceHint code)
        {
            // Returns the prompt text for an InterFaceHint code; a code without a case leaves the
            // result empty because none of the switches has a default.
            string strError = "";
            // English is tested before Spanish, so a tag holding both words gets the English
            // branch.
            if (tag.Contains("English"))
            {
                switch (code)
                {
                    case InterFaceHint.userNameInfo:
                        strError = "Please Input The Correct User Name!";
                        break;
                    case InterFaceHint.phoneInfo:
                        strError = "Please Input The Correct Phone Number!";
                        break;
                    case InterFaceHint.modileInfo:
                        strError = "Please Input The Correct Cellphone Number!";
                        break;
                    case InterFaceHint.phoneAndModile:
                        strError = "Phone Number or Cellphone Number Format Is Not Correct!";
                        break;
                    case InterFaceHint.numberPhone:
                        strError = "The Inputted Number Is Not Correct!";
                        break;
                    case InterFaceHint.saveInfo:
                        strError = "Save Information Successfully!";
                        break;
                    case InterFaceHint.userInfo:
                        strError = "Please Input The User Name !";
                        break;
                    case InterFaceHint.chooseInfo:
                        strError = "Please Select  Hearing Aid  Series and Types !";
                        break;
                    case InterFaceHint.chooseMode:
                        strError = "Please Select  A Hearing Aid  Type !";
                        break;
                    case InterFaceHint.enterInfo:
                        strError = "Please Enter The Phone Number or Cellphone Number!";
                        break;
                    case InterFaceHint.selecrUser:
                        strError = "Please Select A User Needs To Operate !";
                        break;
                    case InterFaceHint.DataEdit:
                        strError = "No Data for Operation !";
                        break;
                }
            }
            else if (tag.Contains("Spanish"))
            {
                // This branch returns the same texts as the English branch.
                switch (code)
                {
                    case InterFaceHint.userNameInfo:
                        strError = "Please Input The Correct User Name!";
                        break;
                    case InterFaceHint.phoneInfo:
                        strError = "Please Input The Correct Phone Number!";
                        break;
                    case InterFaceHint.modileInfo:
                        strError = "Please Input The Correct Cellphone Number!";
                        break;
                    case InterFaceHint.phoneAndModile:
                        strError = "Phone Number or Cellphone Number Format Is Not Correct!";
                        break;
                    case InterFaceHint.numberPhone:
                        strError = "The Inputted Number Is Not Correct!";
                        break;
                    case InterFaceHint.saveInfo:
                        strError = "Save Information Successfully!";
                        break;
                    case InterFaceHint.userInfo:
                        strError = "Please Input The User Name !";
                        break;
                    case InterFaceHint.chooseInfo:
                        strError = "Please Select  Hearing Aid  Series and Types !";
                        break;
                    case InterFaceHint.chooseMode:
                        strError = "Please Select  A Hearing Aid  Type !";
                        break;
                    case InterFaceHint.enterInfo:
                        strError = "Please Enter The Phone Number or Cellphone Number!";
                        break;
                    case InterFaceHint.selecrUser:
                        strError = "Please Select A User Needs To Operate !";
                        break;
                    case InterFaceHint.DataEdit:
                        strError = "No Data for Operation !";
                        break;
                }
            }
            else
            {

                // Chinese is the fallback for any tag without "English" or "Spanish", including
                // the empty start value.
                switch (code)
                {
                    case InterFaceHint.userNameInfo:
                        strError = "请输入正确的用户名!";
                        break;
                    case InterFaceHint.phoneInfo:
                        strError = "请输入正确的电话号码!";
                        break;
                    case InterFaceHint.modileInfo:
                        strError = "请输入正确的手机号码!";
                        break;
                    case InterFaceHint.phoneAndModile:
                        strError = "手机号码或电话号码的输入格式不正确!";
                        break;
                    case InterFaceHint.numberPhone:
                        strError = "号码输入不正确!";
                        break;
                    case InterFaceHint.saveInfo:
                        strError = "保存信息成功!";
                        break;
                    case InterFaceHint.userInfo:
                        strError = "请输入用户基本信息!";
                        break;
                    case InterFaceHint.enterInfo:
                        strError = "请输入电话号码或手机号码!";
                        break;
                    case InterFaceHint.selecrUser:
                        strError = "请选择需要操作的客户信息!";
                        break;
                    case InterFaceHint.chooseInfo:
                        strError = "请选择助听器产品系列和类型!";
                        break;
                    case InterFaceHint.chooseMode:
                        strError = "请选择助听器产品类型!";
                        break;
                    case InterFaceHint.DataEdit:
                        strError = "没有数据可进行操作!";
                        break;
                }
            }
            // The empty string is returned for codes that no case matched.
            return strError;

        }

        #endregion
        public static string order
        {
            get;
            set;
        }

    }
}
