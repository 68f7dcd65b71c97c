/*
 * Keeps per-ear fitting state for a hearing aid, moves it to and from the device through the
 * static Ethos interface, and turns that state into values that can be drawn. Public entry points
 * such as Open, EthosInit or Ethos_Connect set the interface type, initialise the device and pick
 * the ear channel. The read, write, response and auto-fit routines then exchange the para, config,
 * mic, rec and target arrays, all indexed by ear. Response routines fill TestRes and GainRes,
 * which ResData2IOData and Res2Point turn into input/output and frequency-response points. The
 * static ProActi array holds the active program per ear and is read by nearly every device call.
 * Every device step returns an Int16 status where 0 is success, and Error or ErrorStr turn the
 * other codes into text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CalmeDor
{
    /// <summary>
    /// Instance state is kept per ear, and every per-ear array uses index 0 or 1. ProActi is
    /// static, so all instances share it.
    /// </summary>
    public class EthosHelper
    {
        /// <summary>
        /// Connect and Ethos_Connect dispatch on these values. EthosDetect has branches only for
        /// read and write; every other value skips straight to the shared load, lock and close
        /// tail.
        /// </summary>
        public enum Cmd
        {
            read = 0,
            detect,
            write,
            response,
            autofit
        }

        /// <summary>
        /// Open, EthosInit and Ethos_Connect cast these short values and pass them unchanged to
        /// Ethos.Ethos_Set_interface_type, so the member order decides the value sent. EthosDetect
        /// and Close always pass Hipro.
        /// </summary>
        public enum InterFace : short
        {
            Hipro = 0,
            Microcard,
            Simulation,
            Noahlink,
            CF2,
            EMiniTec,
            NanoLink
        }

        /// <summary>
        /// Holds one program's worth of the Ethos_Params values as scalars. ParaCopyOut fills it
        /// from a chosen program index and ParaCopyIn writes it back, which lets EthosAutoFit hold
        /// all five programs aside while the device overwrites them.
        /// </summary>
        public struct ParaTemp
        {
            public short input_mux;
            public short preamp_gain0;
            public short preamp_gain1;
            public short C1_Ratio;
            public short C2_Ratio;
            public short C3_Ratio;
            public short C4_Ratio;
            public short C5_Ratio;
            public short C6_Ratio;
            public short C7_Ratio;
            public short C8_Ratio;
            public short C1_TK;
            public short C2_TK;
            public short C3_TK;
            public short C4_TK;
            public short C5_TK;
            public short C6_TK;
            public short C7_TK;
            public short C8_TK;
            public short C1_MPO;
            public short C2_MPO;
            public short C3_MPO;
            public short C4_MPO;
            public short C5_MPO;
            public short C6_MPO;
            public short C7_MPO;
            public short C8_MPO;
            public short BEQ1_gain;
            public short BEQ2_gain;
            public short BEQ3_gain;
            public short BEQ4_gain;
            public short BEQ5_gain;
            public short BEQ6_gain;
            public short BEQ7_gain;
            public short BEQ8_gain;
            public short BEQ9_gain;
            public short BEQ10_gain;
            public short BEQ11_gain;
            public short BEQ12_gain;
            public short matrix_gain;
            public short Noise_Reduction;
            public short FBC_Enable;
            public short TimeConstants;
        }

        public struct TMTparam
        {
            public int TypeNoise;
            public int WhitePinkWideNoiseTrak;
            public int PinkNoiseFre;
            public int WideNoiseMidFre;
            public int WideNoiseWidth;
        }

        /// <summary>
        /// The constructor sizes each table 5 by 32 for each ear.
        /// </summary>
        public struct FreData
        {
            public Int16[,] BEQ;
            public Int16[,] TK;
            public Int16[,] CR;
            public Int16[,] MPO;
        }
        
        #region=====定义变量=====
        /// <summary>
        /// Ear indexes for every per-ear array here (para, config, mic, rec, target, the TestRes
        /// and GainRes columns, ProActi). Methods use the ear argument directly as an index, so any
        /// value other than 0 or 1 throws IndexOutOfRangeException.
        /// </summary>
        public const short RL_L = 0;
        public const short RL_R = 1;
        /// <summary>
        /// Direction codes for the AddSub methods, but the methods read them differently: 0 raises
        /// TK and matrix gain, while 1 raises MPO and compression ratio.
        /// </summary>
        public const short Add = 0;
        public const short Sub = 1;
        public int ResLev;
        /// <summary>
        /// Device parameters per ear. The AddSub and ParaCopy methods show that each field inside
        /// is an array indexed by program number 0 to 4.
        /// </summary>
        public Ethos.Ethos_Params[] para = new Ethos.Ethos_Params[2];
        /// <summary>
        /// Device configuration per ear. EthosRead fills it; EthosWrite, EthosResponse2 and the
        /// update methods send it.
        /// </summary>
        public Ethos.Ethos_config[] config = new Ethos.Ethos_config[2];
        public Ethos.Detct_data[] detData = new Ethos.Detct_data[2];
        /// <summary>
        /// The mic and rec responses for an ear are sent before every response fetch and every
        /// auto-fit. target holds the sng50 and sng80 arrays passed to Ethos_AutoFit.
        /// </summary>
        public Ethos.Ethos_Mic[] mic = new Ethos.Ethos_Mic[2];
        public Ethos.Ethos_Rec[] rec = new Ethos.Ethos_Rec[2];
        public Ethos.Ethos_Target[] target = new Ethos.Ethos_Target[2];
        public Ethos.Ethos_Response[] res = new Ethos.Ethos_Response[2];
        /// <summary>
        /// Response arrays indexed by level row and ear. TestRes rows 0, 1 and 2 are fetched at
        /// levels 50, 60 and 90; GainRes rows at 50, 60 and 80. ResData2IOData reads TestRes rows 0
        /// and 2.
        /// </summary>
        public Ethos.Ethos_Response[,] TestRes = new Ethos.Ethos_Response[3, 2];
        public Ethos.Ethos_Response[,] GainRes = new Ethos.Ethos_Response[3, 2];
        /// <summary>
        /// Five program snapshots that EthosAutoFit uses as scratch space. Both ears share them, so
        /// an auto-fit on one ear overwrites snapshots taken for the other.
        /// </summary>
        public ParaTemp[] tpPara = new ParaTemp[5];
        public FreData[] freData = new FreData[2];
        /// <summary>
        /// Active program index per ear, expected in the range 0 to 4. No method in this class
        /// assigns it, so callers must set it before writing, fetching responses or building I/O
        /// curves.
        /// </summary>
        public static Int16[] ProActi = new Int16[2];

        #endregion
        /// <summary>
        /// Allocates the per-ear frequency tables and the target arrays that Ethos_AutoFit later
        /// receives by ref.
        /// </summary>
        public EthosHelper()
        {
            freData[0].BEQ = new Int16[5, 32];
            freData[0].TK = new Int16[5, 32];
            freData[0].CR = new Int16[5, 32];
            freData[0].MPO = new Int16[5, 32];
            freData[1].BEQ = new Int16[5, 32];
            freData[1].TK = new Int16[5, 32];
            freData[1].CR = new Int16[5, 32];
            freData[1].MPO = new Int16[5, 32];

            // Eleven values each for sng50 and sng80 per ear.
            target[0].sng50 = new float[11];
            target[0].sng80 = new float[11];
            target[1].sng50 = new float[11];
            target[1].sng80 = new float[11];

            para = new Ethos.Ethos_Params[2];
        }

        /// <summary>
        /// 把Tk0~7的数据由(0,1,..6)转为(40,45,..70),传递给画图用
        /// </summary>
        /// <param name="EthosPar"></param>
        /// <param name="ProActi"></param>
        /// <returns></returns>
        public static int[] TkIndex2TkValue(Ethos.Ethos_Params EthosPar, int ProActi)
        {
            // A program index outside 0 to 4 returns null. Otherwise each channel maps a stored
            // index n to n*5+40; for example, index 2 gives 50.
            if (ProActi > 4 || ProActi < 0) return null;
            int[] TempTK = new int[8];
            TempTK[0] = EthosPar.C1_TK[ProActi] * 5 + 40;
            TempTK[1] = EthosPar.C2_TK[ProActi] * 5 + 40;
            TempTK[2] = EthosPar.C3_TK[ProActi] * 5 + 40;
            TempTK[3] = EthosPar.C4_TK[ProActi] * 5 + 40;
            TempTK[4] = EthosPar.C5_TK[ProActi] * 5 + 40;
            TempTK[5] = EthosPar.C6_TK[ProActi] * 5 + 40;
            TempTK[6] = EthosPar.C7_TK[ProActi] * 5 + 40;
            TempTK[7] = EthosPar.C8_TK[ProActi] * 5 + 40;
            return TempTK;
        }
        /// <summary>
        /// 把Tk0~7选中的索引由(0,1,..6)转为(40,45,..70)，画图用
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static int TkIndex2TkValue(Int16 index)
        {
            // Index 0 gives 40 and 6 gives 70. Index 7, which TKAddSub can produce, gives 75.
            return index * 5 + 40;
        }
        /// <summary>
        /// 把Compr0~7的数据由(0,1,..15)转为(1,1.05,...)
        /// </summary>
        /// <param name="EthosPar"></param>
        /// <param name="ProActi"></param>
        /// <returns></returns>
        public static double[] CRIndex2CRValue(Ethos.Ethos_Params EthosPar, int ProActi)
        {
            // Same 0 to 4 program guard as the TK version; any other index returns null.
            if (ProActi > 4 || ProActi < 0) return null;
            Double[] TempCR = new Double[8];
            // The stored value indexes this table: 0 is 1.00, 4 is 1.25 and 15 is 4.00. A stored
            // value outside 0 to 15 throws IndexOutOfRangeException.
            Double[] TempRatio = new Double[] { 1, 1.05, 1.11, 1.18, 1.25, 1.33, 1.43, 1.54, 1.67, 1.82, 2.00, 2.22, 2.50, 2.86, 3.33, 4.00 };
            TempCR[0] = TempRatio[EthosPar.C1_Ratio[ProActi]];
            TempCR[1] = TempRatio[EthosPar.C2_Ratio[ProActi]];
            TempCR[2] = TempRatio[EthosPar.C3_Ratio[ProActi]];
            TempCR[3] = TempRatio[EthosPar.C4_Ratio[ProActi]];
            TempCR[4] = TempRatio[EthosPar.C5_Ratio[ProActi]];
            TempCR[5] = TempRatio[EthosPar.C6_Ratio[ProActi]];
            TempCR[6] = TempRatio[EthosPar.C7_Ratio[ProActi]];
            TempCR[7] = TempRatio[EthosPar.C8_Ratio[ProActi]];
            return TempCR;
        }
        /// <summary>
        /// 把 Compri ndex 值(0,1,..15)转化为Compri Value值(1,1.05,...)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Double CRIndex2CRValue(Int16 index)
        {
            // Same table as the array overload, so edits must be made in both places. For example,
            // index 10 gives 2.00.
            Double[] TempRatio = new Double[] { 1, 1.05, 1.11, 1.18, 1.25, 1.33, 1.43, 1.54, 1.67, 1.82, 2.00, 2.22, 2.50, 2.86, 3.33, 4.00 };
            return TempRatio[index];
        }

        /// <summary>
        /// 把getResponse得到的float[65]的数据转换为65个Piont的数据
        /// </summary>
        /// <param name="element"></param>
        /// <param name="RL"></param>
        /// <param name="ScaleW"></param>
        /// <param name="ScaleH"></param>
        /// <returns></returns>
        public static PointF[] Res2Point(float[] element, int RL, float ScaleW, float ScaleH)
        {
            // Builds 65 screen points. X comes from the fixed grid of Search65PointX and Y from
            // the values that DataForm.XuanPeiFW returns for the response.
            PointF[] RLPointF = new PointF[65];
            int[] PointX = Search65PointX(ScaleW);
            float[] TempFR = DataForm.XuanPeiFW(element, 180, 100, 65, 0);
            for (int i = 0; i < 65; i++)
            {
                // X is already scaled by ScaleW inside Search65PointX, so only Y is scaled here.
                RLPointF[i].X = PointX[i];
                // Y is 190 minus the value, times ScaleH, so larger values draw higher. For
                // example, a value of 90 with ScaleH 2 lands at Y = (190 - 90) * 2 = 200.
                RLPointF[i].Y = (190 - TempFR[i]) * ScaleH;
            }
            return RLPointF;
        }

        /// <summary>
        /// 寻找65计算点对应A->E点的X轴坐标,ScaleW指控件宽度/300
        /// </summary>
        /// <param name="ScaleW"></param>
        /// <returns></returns>
        public static int[] Search65PointX(float ScaleW)
        {
            // Seven anchor X positions on a 300-wide design scale, each multiplied by ScaleW and
            // truncated to int.
            int[] Point = new int[] { (int)(20f * ScaleW), (int)(33f * ScaleW), (int)(82f * ScaleW), (int)(130f * ScaleW), (int)(178f * ScaleW), (int)(227f * ScaleW), (int)(275f * ScaleW) };
            int[] XPoint = new int[65];
            int m = 0;
            // The first gap is split into 3 steps and each of the other five gaps into 11, which
            // gives 4 + 5*12 = 64 points. Slot 64 then takes the last anchor. With ScaleW 1, the
            // first gap from 20 to 33 steps by (33-20)/3 = 4, giving 20, 24, 28 and 32, and slot 4
            // starts the next gap at 33.
            for (int i = 0; i < Point.Length - 1; i++)
            {
                if (i == 0)
                {
                    XPoint[m] = Point[i];
                    // Integer division drops the remainder, so the last stepped point of a gap can
                    // fall short of the next anchor. Each anchor itself is still written exactly.
                    int x = (Point[i + 1] - Point[i]) / 3;
                    m++;
                    for (int j = 1; j < 4; j++, m++)
                    {
                        XPoint[m] = XPoint[m - 1] + x;
                    }
                }
                else
                {
                    XPoint[m] = Point[i];
                    // The second gap at ScaleW 1 steps by (82-33)/11 = 4, covering slots 4 to 15
                    // from 33 up to 77.
                    int x = (Point[i + 1] - Point[i]) / 11;
                    m++;
                    for (int j = 1; j < 12; j++, m++)
                    {
                        XPoint[m] = XPoint[m - 1] + x;
                    }
                }
            }
            // Set after the loop because the loop writes only the start anchor of each gap, never
            // the final one.
            XPoint[64] = Point[Point.Length - 1];
            return XPoint;
        }

        /// <summary>
        /// 把Ecoh的测试数据数据出来,//表格数据规则为:0砍掉50，30+数据大于极限时画直线，TK数据超过极限时用极限数据画，CT超极限时取极限
        /// </summary>
        /// <param name="EthosUser">laird用户参数结构</param>
        /// <param name="RL">L或R耳</param>
        /// <returns>返回表格的X,Y数据集合，payload用Point[,]，颜色数据从定义数组取出</returns>
        public static Point[,] ResData2IOData(EthosHelper EthosUser, int RL)
        {
            // Eight channels by four points each: input 30, the knee, the input where output
            // reaches the ceiling, and input 100.
            Point[,] TempPT = new Point[8, 4];
            double[] TempCh = new double[8];
            double[] TempRes90 = new double[8];
            int[] TempTK = new int[8];
            double[] TempCR = new double[8];

            EthosUser.ResLev = 50;//调用50的响应图
            // Averaging the level-50 response per channel and subtracting 50 gives the gain each
            // channel applies at that level. TestRes must already hold a response fetch for this
            // ear.
            TempCh = Fre2Ch(EthosUser.TestRes[0, RL]);//把65个频率的数据转换为8个频率集合，后面的数据计算都得用8个频率的
            for (int i = 0; i < 8; i++)//0在50处
            {
                TempCh[i] -= 50;
            }

            EthosUser.ResLev = 90;//调用90的响应图，最后得画在90的的图上
            // If ProActi[RL] is outside 0 to 4, both helpers return null and the loop below
            // throws.
            TempTK = TkIndex2TkValue(EthosUser.para[RL], ProActi[RL]);//得到的TempTK元素为40,45,...70index->value
            TempCR = CRIndex2CRValue(EthosUser.para[RL], ProActi[RL]);
            // TestRes[2, RL] is the row fetched at level 90; it serves as each channel's output
            // ceiling.
            TempRes90 = Fre2Ch(EthosUser.TestRes[2, RL]);

            // For each channel, output follows input plus gain up to the knee TempTK, then rises
            // at 1/CR per unit of input until it meets the ceiling. Once any segment reaches the
            // ceiling, the rest of the curve is flat. Example: gain 20, knee 50, CR 1.25 and
            // ceiling 100 give (30,50), (50,70), (87,100), (100,100).
            for (int i = 0; i < 8; i++)
            {
                // The output already reaches the ceiling at input 30, so all four points lie on
                // the ceiling line.
                if (30 + TempCh[i] >= TempRes90[i])
                {
                    TempPT[i, 0] = new Point(30, (int)TempRes90[i]);
                    TempPT[i, 1] = new Point(TempTK[i], (int)TempRes90[i]);
                    TempPT[i, 2] = new Point(100, (int)TempRes90[i]);
                    // Points 2 and 3 both sit at (100, ceiling), so every channel returns four
                    // points whichever case applies.
                    TempPT[i, 3] = new Point(100, (int)TempRes90[i]);
                }
                else
                {
                    // Below the ceiling at input 30, the first point is the input plus the
                    // level-50 gain.
                    TempPT[i, 0] = new Point(30, (int)(30 + TempCh[i]));
                    // The output reaches the ceiling before the knee, so the knee point and
                    // everything after it are flattened to the ceiling.
                    if (TempTK[i] + TempCh[i] >= TempRes90[i])
                    {
                        TempPT[i, 1] = new Point(TempTK[i], (int)TempRes90[i]);
                        TempPT[i, 2] = new Point(100, (int)TempRes90[i]);
                        TempPT[i, 3] = new Point(100, (int)TempRes90[i]);
                    }
                    else
                    {
                        TempPT[i, 1] = new Point(TempTK[i], (int)(TempTK[i] + TempCh[i]));
                        // Finds the input where the compressed segment meets the ceiling: the
                        // remaining headroom above the knee output, times CR, added to the knee.
                        // With gain 20, knee 50, CR 2 and ceiling 100 this gives 2*(100-50-20)+50
                        // = 110, which is past 100.
                        double temp = TempCR[i] * (TempRes90[i] - TempTK[i] - TempCh[i]) + TempTK[i];
                        if (temp >= 100d)//CR时趋向100就没必要再返回了
                        {
                            // Clamped to input 100, the same X as the closing point.
                            TempPT[i, 2] = new Point(100, (int)TempRes90[i]);
                            TempPT[i, 3] = new Point(100, (int)TempRes90[i]);
                        }
                        else
                        {
                            // Only this case yields a distinct third point; point 3 still closes
                            // the curve at input 100.
                            TempPT[i, 2] = new Point((int)temp, (int)TempRes90[i]);
                            TempPT[i, 3] = new Point(100, (int)TempRes90[i]);
                        }
                    }
                }
            }
            return TempPT;
        }
        /// <summary>
        /// 把Fre得到的65个1/3oct的数据转化为8频程的数据集合,每个频程取均值为相应数据，array的数据为:65-32-15-9-7-6-4-3
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private static double[] Fre2Ch(Ethos.Ethos_Response res)
        {
            // Averages the 65 response values into 8 channel values using the boundaries in
            // FRIndex. The bands hold 10, 12, 10, 5, 8, 6, 7 and 7 values; for example, channel 3
            // sums elements 32 to 36 and divides by 5.
            double[] TempCh = new double[8];
            // The last boundary, 65, is exclusive, so the final band covers 58 to 64. res.element
            // must hold at least 65 values or the loop throws.
            int[] FRIndex = new int[] { 0, 10, 22, 32, 37, 45, 51, 58, 65 };//用于把65数据转化为8频的均值
            for (int i = 0; i < TempCh.Length; i++)
            {
                TempCh[i] = 0;
                for (int j = FRIndex[i]; j < FRIndex[i + 1]; j++)
                {
                    TempCh[i] = TempCh[i] + res.element[j];
                }
                // Divides by the band width taken from the same boundary table, so moving a
                // boundary changes both the summed range and the divisor.
                TempCh[i] = TempCh[i] / (FRIndex[i + 1] - FRIndex[i]);
            }

            return TempCh;
        }

        /// <summary>
        /// 全通道的MPO值加减运算，ProActi为非负数,Max=11;AddSub=0为加
        /// </summary>
        /// <param name="paratemp"></param>
        /// <param name="ProActi"></param>
        /// <param name="AddSub"></param>
        public static void MPOAddSub(ref Ethos.Ethos_Params paratemp, int ProActi, int AddSub)
        {
            // A program outside 0 to 4 returns with nothing changed. AddSub 1 passes each
            // channel's MPO index plus one to DataForm.ReMin with 11; AddSub 0 passes it minus one
            // to DataForm.ReMax with 0. Any other AddSub value changes nothing. Only the struct
            // passed by ref changes; nothing reaches the device until a write or update method
            // sends para.
            if (ProActi > 4 || ProActi < 0) return;
            if (AddSub == 1)
            {
                paratemp.C1_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C1_MPO[ProActi] + 1, 11);
                paratemp.C2_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C2_MPO[ProActi] + 1, 11);
                paratemp.C3_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C3_MPO[ProActi] + 1, 11);
                paratemp.C4_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C4_MPO[ProActi] + 1, 11);
                paratemp.C5_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C5_MPO[ProActi] + 1, 11);
                paratemp.C6_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C6_MPO[ProActi] + 1, 11);
                paratemp.C7_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C7_MPO[ProActi] + 1, 11);
                paratemp.C8_MPO[ProActi] = (Int16)DataForm.ReMin(paratemp.C8_MPO[ProActi] + 1, 11);
            }
            if (AddSub == 0)
            {
                paratemp.C1_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C1_MPO[ProActi] - 1, 0);
                paratemp.C2_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C2_MPO[ProActi] - 1, 0);
                paratemp.C3_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C3_MPO[ProActi] - 1, 0);
                paratemp.C4_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C4_MPO[ProActi] - 1, 0);
                paratemp.C5_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C5_MPO[ProActi] - 1, 0);
                paratemp.C6_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C6_MPO[ProActi] - 1, 0);
                paratemp.C7_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C7_MPO[ProActi] - 1, 0);
                paratemp.C8_MPO[ProActi] = (Int16)DataForm.ReMax(paratemp.C8_MPO[ProActi] - 1, 0);
            }
        }
        /// <summary>
        /// 全通道增加减小TK值(0~7),Max=7;AddSub=0为加
        /// </summary>
        /// <param name="paratemp"></param>
        /// <param name="ProActi"></param>
        /// <param name="AddSub"></param>
        public static void TKAddSub(ref Ethos.Ethos_Params paratemp, int ProActi, int AddSub)
        {
            // Here AddSub 0 raises and 1 lowers, the reverse of MPOAddSub, with 7 passed to ReMin
            // and 0 to ReMax. Through TkIndex2TkValue, index 7 becomes 75.
            if (ProActi > 4 || ProActi < 0) return;
            if (AddSub == 0)
            {
                paratemp.C1_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C1_TK[ProActi] + 1, 7);
                paratemp.C2_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C2_TK[ProActi] + 1, 7);
                paratemp.C3_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C3_TK[ProActi] + 1, 7);
                paratemp.C4_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C4_TK[ProActi] + 1, 7);
                paratemp.C5_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C5_TK[ProActi] + 1, 7);
                paratemp.C6_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C6_TK[ProActi] + 1, 7);
                paratemp.C7_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C7_TK[ProActi] + 1, 7);
                paratemp.C8_TK[ProActi] = (Int16)DataForm.ReMin(paratemp.C8_TK[ProActi] + 1, 7);
            }
            if (AddSub == 1)
            {
                paratemp.C1_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C1_TK[ProActi] - 1, 0);
                paratemp.C2_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C2_TK[ProActi] - 1, 0);
                paratemp.C3_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C3_TK[ProActi] - 1, 0);
                paratemp.C4_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C4_TK[ProActi] - 1, 0);
                paratemp.C5_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C5_TK[ProActi] - 1, 0);
                paratemp.C6_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C6_TK[ProActi] - 1, 0);
                paratemp.C7_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C7_TK[ProActi] - 1, 0);
                paratemp.C8_TK[ProActi] = (Int16)DataForm.ReMax(paratemp.C8_TK[ProActi] - 1, 0);
            }
        }
        /// <summary>
        /// 全通道CR值增减，0~15,AddSub=01加
        /// </summary>
        /// <param name="paratemp"></param>
        /// <param name="ProActi"></param>
        /// <param name="AddSub"></param>
        public static void CRAddSub(ref Ethos.Ethos_Params paratemp, int ProActi, int AddSub)
        {
            // AddSub 1 raises and 0 lowers, as in MPOAddSub. 15 is passed to ReMin and 0 to ReMax,
            // and the results index the ratio table used by CRIndex2CRValue.
            if (ProActi > 4 || ProActi < 0) return;
            if (AddSub == 1)
            {
                paratemp.C1_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C1_Ratio[ProActi] + 1, 15);
                paratemp.C2_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C2_Ratio[ProActi] + 1, 15);
                paratemp.C3_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C3_Ratio[ProActi] + 1, 15);
                paratemp.C4_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C4_Ratio[ProActi] + 1, 15);
                paratemp.C5_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C5_Ratio[ProActi] + 1, 15);
                paratemp.C6_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C6_Ratio[ProActi] + 1, 15);
                paratemp.C7_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C7_Ratio[ProActi] + 1, 15);
                paratemp.C8_Ratio[ProActi] = (Int16)DataForm.ReMin(paratemp.C8_Ratio[ProActi] + 1, 15);
            }
            if (AddSub == 0)
            {
                paratemp.C1_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C1_Ratio[ProActi] - 1, 0);
                paratemp.C2_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C2_Ratio[ProActi] - 1, 0);
                paratemp.C3_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C3_Ratio[ProActi] - 1, 0);
                paratemp.C4_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C4_Ratio[ProActi] - 1, 0);
                paratemp.C5_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C5_Ratio[ProActi] - 1, 0);
                paratemp.C6_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C6_Ratio[ProActi] - 1, 0);
                paratemp.C7_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C7_Ratio[ProActi] - 1, 0);
                paratemp.C8_Ratio[ProActi] = (Int16)DataForm.ReMax(paratemp.C8_Ratio[ProActi] - 1, 0);
            }
        }

        public static void GainAddSub(ref Ethos.Ethos_Params paratemp, int ProActi, int AddSub)
        {
            // Changes matrix_gain of one program only, not per channel. AddSub 0 raises it with 47
            // passed to ReMin; AddSub 1 lowers it with 0 passed to ReMax.
            if (ProActi > 4 || ProActi < 0)
                return;
            if (AddSub == 0)
            {
                paratemp.matrix_gain[ProActi] = (Int16)DataForm.ReMin(paratemp.matrix_gain[ProActi] + 1, 47);
            }
            if (AddSub == 1)
            {
                paratemp.matrix_gain[ProActi] = (Int16)DataForm.ReMax(paratemp.matrix_gain[ProActi] - 1, 0);
            }
        }

        /// <summary>
        /// EchoTX test fitting
        /// </summary>
        /// <param name="CMD"></param>
        /// <param name="MANF_reserve_1"></param>
        /// <param name="MANF_reserve_2"></param>
        /// <param name="MANF_reserve_3"></param>
        /// <returns></returns>
        public static Int16 EthosDetect(Cmd CMD, ref int MANF_reserve_1, ref int MANF_reserve_2, ref int MANF_reserve_3)
        {
            // Runs a self-contained session on Hipro and the RL_L channel, ignoring any
            // interface or ear chosen through Open. Each step returns its nonzero status at once,
            // and those early returns skip Ethos_Close.
            Int16 result;
            Ethos.Ethos_config TempConfig=new Ethos.Ethos_config();
            result = Ethos.Ethos_Set_interface_type((Int16)InterFace.Hipro);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Initialize();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_RL_channel(RL_L);
            if (result != 0)
            {
                return result;
            }
            switch (CMD)
            {
                case Cmd.read:
                    // read first fetches EEPROM data and the device state (Read with -1), then
                    // takes the config and copies its three MANF_reserve fields out to the caller
                    // as ints.
                    result = Ethos.Ethos_GetEEPROMData();
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Read(-1);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Get_config(1, ref TempConfig);
                    if (result != 0)
                    {
                        return result;
                    }
                    MANF_reserve_1 = (int)TempConfig.MANF_reserve_1;
                    MANF_reserve_2 = (int)TempConfig.MANF_reserve_2;
                    MANF_reserve_3 = (int)TempConfig.MANF_reserve_3;
                    break;
                case Cmd.write:
                    // write reads the current config first so that only the three reserve fields
                    // change, then sends the config and loads with -1.
                    result = Ethos.Ethos_Read(-1);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Get_config(1, ref TempConfig);
                    if (result != 0)
                    {
                        return result;
                    }

                    TempConfig.MANF_reserve_1 = MANF_reserve_1;
                    TempConfig.MANF_reserve_2 = MANF_reserve_2;
                    TempConfig.MANF_reserve_3 = MANF_reserve_3;

                    result = Ethos.Ethos_Set_config(1, ref TempConfig);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Load(-1);
                    if (result != 0)
                    {
                        return result;
                    }
                    break;
                default:
                    break;
            }
            // Common tail for every command: load, lock and close. For write this is a second load
            // with the same argument.
            result = Ethos.Ethos_Load(-1);
            if (result != 0)
            {
                return result;
            }

            result = Ethos.Ethos_Lock();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Close();
            return result;
        }
        /// <summary>
        /// 打开Echo
        /// </summary>
        /// <param name="Interface_type"></param>
        /// <returns></returns>
        public Int16 Open(InterFace Interface_type, Int16 R_L)
        {
            // Leaves the interface initialised on the given ear with validation mode 1. Connect,
            // Sound and the update methods rely on this setup; Close sets the mode back to 0.
            Int16 result;
            result = Ethos.Ethos_Set_interface_type((Int16)Interface_type);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Initialize();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }

            result = Ethos.Ethos_SetValidationMode(1);
            if (result != 0) return result;

            return result;
        }

        public Int16 Sound(Int16 frequency, Int16 level, Int16 duration, Int16 RL)
        {
            // Sends this ear's parameters and loads with -2 before playing, so unsent edits in
            // para[RL] take effect for the tone. RL indexes para, so it must be 0 or 1.
            Int16 result = 0;
            result = Ethos.Ethos_Set_RL_channel(RL);
            if (result != 0) return result;

            result = Ethos.Ethos_Set_params(1, ref para[RL]);
            if (result != 0) return result;

            result = Ethos.Ethos_Load(-2);
            if (result != 0) return result;

            result = Ethos.Ethos_SetValidationMode(1);
            if (result != 0) return result;     

            result = Ethos.Ethos_PlayTone(frequency, level, duration);
            if (result != 0) return result;

            return result;
        }

        public Int16 Sound1(Int16 frequency, Int16 level, Int16 duration, Int16 RL)
        {
            // Plays the tone using whatever channel and parameters the device already holds from
            // earlier calls; no setup is done.
            Int16 result = 0;
            result = Ethos.Ethos_PlayTone(frequency, level, duration);
            return result;
        }

        public Int16 CloseChip()
        {
            // Ends the session without changing validation mode, unlike Close, which resets the
            // mode but never calls Ethos_Close.
            return  Ethos.Ethos_Close();
        }
        /// <summary>
        /// 关闭Echo
        /// </summary>
        /// <returns></returns>
        public Int16 Close(Int16 RL)
       {
            // Re-initialises on Hipro whatever interface Open used, selects the ear and sets
            // validation mode 0. CloseChip is the method that calls Ethos_Close.
            Int16 result=0;

            result = Ethos.Ethos_Set_interface_type((Int16)InterFace.Hipro);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Initialize();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_RL_channel(RL);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_SetValidationMode(0);                 
            if (result != 0) return result;

             return result;
        }

        
        /// <summary>
        /// Ethos探测模块，探测所连接的HI的型号并且读取相应配置值
        /// </summary>
        /// <param name="CMD">.read:只读取配置值:write:往配置值写入相应数据</param>
        /// <param name="config">配置值</param>
        /// <returns>探测状态</returns>
        public static Int16 EthosDetect(Cmd CMD, ref Ethos.Ethos_config config)
        {
            // Same session shape as the other EthosDetect overload: Hipro, RL_L, the
            // command branch, then load, lock and close, with early returns that skip the close.
            // The read branch skips the EEPROM fetch and hands the configuration back through
            // config; the write branch reads the device first, then sends the caller's config.
            Int16 result;
            Ethos.Ethos_config TempConfig=new Ethos.Ethos_config();
            result = Ethos.Ethos_Set_interface_type((Int16)InterFace.Hipro);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Initialize();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_RL_channel(RL_L);
            if (result != 0)
            {
                return result;
            }
            switch (CMD)
            {
                case Cmd.read:
                    result = Ethos.Ethos_Read(-1);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Get_config(1, ref config);
                    if (result != 0)
                    {
                        return result;
                    }

                    break;
                case Cmd.write:
                    result = Ethos.Ethos_Read(-1);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Get_config(1, ref TempConfig);
                    if (result != 0)
                    {
                        return result;
                    }

                    result = Ethos.Ethos_Set_config(1, ref config);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = Ethos.Ethos_Load(-1);
                    if (result != 0)
                    {
                        return result;
                    }
                    break;
                default:
                    break;
            }
            result = Ethos.Ethos_Load(-1);
            if (result != 0)
            {
                return result;
            }

            result = Ethos.Ethos_Lock();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Close();
            return result;
        }
        /// <summary>
        /// 初始化Hi,，One：，将配置的参数值写入Echo,Two：Echo写入数据载Hi
        /// </summary>
        /// <returns></returns>
        public Int16 EthosInit(InterFace Interface_type, Int16 R_L)
        {
            // Opens the interface on one ear like Open, but without setting validation mode.
            // Instead it reads the device's active program and sets that same program again;
            // ProActi is neither read nor updated.
            Int16 result;
            result = Ethos.Ethos_Set_interface_type((Int16)Interface_type);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Initialize();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            Int16 TempActi=0;
            result = Ethos.Ethos_Get_active_program(ref TempActi);
            if (result != 0)
            {
                return result;
            }
            return Ethos.Ethos_Set_active_program(TempActi);
        }
        public Int16 Connect(Int16 R_L, Cmd commond)
        {
            // Selects the ear and runs one command on an interface that Open or EthosInit has
            // already initialised. A Cmd with no case returns the channel-selection status, which
            // is 0 at that point. Cmd.response goes to Ethos_Get_Response, which neither sends
            // config nor loads.
            Int16 result;
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            switch (commond)
            {
                case Cmd.read:
                    result = EthosRead(R_L);
                    break;
                case Cmd.write:
                    result = EthosWrite(R_L);
                    break;
                case Cmd.response:
                    result = Ethos_Get_Response(R_L);
                    break;
                case Cmd.autofit:
                    result = EthosAutoFit(R_L);
                    break;
                default:
                    break;
            }
            return result;
        }
        //注意之前的调用换成了这个，因为这个加上了动态的给相应的Hi关闭的功能,在ProForm里面调用的用这个
        //ClosingFlag,true时关闭生成的HiHI,默认false
        public Int16 Ethos_Connect(InterFace Interface_type, Int16 R_L, Cmd commond, bool ClosingFlag = false)
        {
            // Runs the full cycle: sets the interface, initialises, selects the ear, runs the
            // command and closes if asked. Unlike Connect, Cmd.response goes through
            // EthosResponse2, which also sends config and loads. Any failing step returns at once,
            // so ClosingFlag closes only after success.
            Int16 result;
            result = Ethos.Ethos_Set_interface_type((Int16)Interface_type);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Initialize();
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            
            switch (commond)
            {
                case Cmd.read:
                    result = EthosRead(R_L);
                    if (result != 0) return result;
                    break;
                case Cmd.write:
                    result = EthosWrite(R_L);
                    if (result != 0) return result;
                    break;
                case Cmd.response:
                    result = EthosResponse2(R_L);
                    if (result != 0) return result;
                    break;
                case Cmd.autofit:
                    result = EthosAutoFit(R_L);
                    if (result != 0) return result;
                    break;
                default:
                    break;
            }
            if (ClosingFlag)
            {
                result = Ethos.Ethos_Close();
                if (result != 0)
                {
                    return result;
                }
            }

            return result;
            
        }
        /// <summary>
        /// It is only to read data
        /// </summary>
        /// <returns></returns>
        private Int16 EthosRead(short R_L)
        {
            // Saves the device's active program and sets it again at the end, so the device
            // finishes on the program it started with. Early failures return before that restore.
            // ProActi is not updated from the device.
            short Active = 0; 
            short Result = Ethos.Ethos_Get_active_program(ref Active);
            if (Result != 0)
            {
                return Result;
            }
            Result = Ethos.Ethos_GetEEPROMData();
            if (Result != 0)
            {
                return Result;
            }
            Result = Ethos.Ethos_Read(-1);
            if (Result != 0)
            {
                return Result;
            }
            // Overwrites this ear's para and config with the state just read, replacing any unsent
            // edits.
            Result = Ethos.Ethos_Get_params(1, ref para[R_L]);//one channel
            if (Result != 0)
            {
                return Result;
            }
            Result = Ethos.Ethos_Get_config(1, ref config[R_L]);//one channel
            if (Result != 0)
            {
                return Result;
            }
            Result =Ethos.Ethos_Set_active_program(Active);
            return Result;
        }/// <summary>
        /// It is only to Write data
        /// </summary>
        /// <returns></returns>
        private Int16 EthosWrite(short R_L)
        {

            Int16 result;
            // Sends config, then params, loads with -1 and locks. This is the only instance method
            // that locks; the update methods load with -2 instead.
            result = Ethos.Ethos_Set_config(1, ref config[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Load(-1);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Lock();
            if (result != 0)
            {
                return result;
            }
            // Reselects the program held in ProActi[R_L], so the device finishes on the caller's
            // active program.
            Ethos.Ethos_Set_active_program(ProActi[R_L]);
            return result;
        }
        /// <summary>
        /// 一体化，包含所有的配置参数以及注解下列测试结果
        /// </summary>
        /// <returns></returns>
        private Int16 EthosResponse(short R_L)
        {

            Int16 result;
            // Selects ProActi[R_L] on the device, sends params and the mic and rec responses, then
            // fetches six response arrays. The level argument of each fetch decides which TestRes
            // or GainRes row it fills.
            result = Ethos.Ethos_Set_active_program(ProActi[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_mic_response(ref mic[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_rec_response(ref rec[R_L]);
            if (result != 0)
            {
                return result;
            }

            
            // Fetch order is TestRes at 50, 60 and 90, then GainRes at 50, 60 and 80. A failure
            // stops the sequence and leaves the later rows with their previous contents.
            result = Ethos.Ethos_Get_FR_array(50, ref TestRes[0, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(60, ref TestRes[1, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(90, ref TestRes[2, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(50, ref GainRes[0, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(60, ref GainRes[1, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(80, ref GainRes[2, R_L]);
            if (result != 0)
            {
                return result;
            }
            return result;
        }
        /// <summary>
        /// 一体化，包含所有的配置参数以及注解下列测试结果
        /// </summary>
        /// <returns></returns>
        private Int16 EthosResponse2(short R_L)
        {

            Int16 result = 0;
            // Selects the program, sends params, mic and rec, and fetches the same six arrays in
            // the same rows as EthosResponse, then also sends config and loads with -2.
            result = Ethos.Ethos_Set_active_program(ProActi[R_L]);
            if (result != 0)
            {
                return result;
            }

            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_mic_response(ref mic[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_rec_response(ref rec[R_L]);
            if (result != 0)
            {
                return result;
            }


            result = Ethos.Ethos_Get_FR_array(50, ref TestRes[0, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(60, ref TestRes[1, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(90, ref TestRes[2, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(50, ref GainRes[0, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(60, ref GainRes[1, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(80, ref GainRes[2, R_L]);
            if (result != 0)
            {
                return result;
            }

            // Config is sent only after all six fetches succeed, so a failed fetch leaves this
            // call's config unsent.
            result=Ethos.Ethos_Set_config(1, ref config[R_L]);
            if(result!=0)
            {
                return result;
            }

            // When the load fails, ProActi[R_L] is still reselected, and the load status, not the
            // reselect status, is returned.
            result = Ethos.Ethos_Load(-2);
            if (result != 0)
            {
                Ethos.Ethos_Set_active_program(ProActi[R_L]);
                return result;
            }

            result = Ethos.Ethos_Set_active_program(ProActi[R_L]);
            if (result != 0)
            {
                return result;
            }
            return result;
        }

        private Int16 Ethos_Get_Response(short R_L)
        {
            Int16 result=0;
            // Connect uses this path. It selects the program with Ethos_SetProgram rather than
            // Ethos_Set_active_program and, unlike EthosResponse2, sends no config and does not
            // load.
            result = Ethos.Ethos_SetProgram(ProActi[R_L]);
            if (result != 0)
            {
                return result;
            }

            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_mic_response(ref mic[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_rec_response(ref rec[R_L]);
            if (result != 0)
            {
                return result;
            }


            result = Ethos.Ethos_Get_FR_array(50, ref TestRes[0, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(60, ref TestRes[1, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(90, ref TestRes[2, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(50, ref GainRes[0, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(60, ref GainRes[1, R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Get_FR_array(80, ref GainRes[2, R_L]);
            if (result != 0)
            {
                return result;
            }
            return result;
        }

        public Int16 Ethos_Update_Load_Active(short R_L)
        {
            // Calls Ethos_Update_Load, then reselects ProActi[R_L]. The argument is the ear, not
            // the program.
            Int16 result=0;
            result=Ethos_Update_Load(R_L);
            if(result!=0)
            {
                return result;
            }
            result=Ethos_Set_active_program(R_L);
            if(result!=0)
            {
                return result;
            }
            return result;
        }
        public Int16 Ethos_Update_Load(short R_L)
        {
            // Selects the ear, sends params and config and loads with -2, without locking or
            // changing program. The interface must already be initialised.
            Int16 result=0;
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_config(1, ref config[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Load(-2);
            if (result != 0)
            {
                return result;
            }
            return result;
        }

        public Int16 Ethos_UpdateTMT_Load(short R_L)
        {
            // Same steps as Ethos_Update_Load, plus reselecting ProActi[R_L], which also happens
            // when the load fails.
            Int16 result = 0;
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_config(1, ref config[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Load(-2);
            if (result != 0)
            {
                Ethos.Ethos_Set_active_program(ProActi[R_L]);
                return result;
            }
            result = Ethos.Ethos_Set_active_program(ProActi[R_L]);
            if (result != 0)
            {
                return result;
            }
            return result;
        }

        public Int16 Ethos_Set_active_program(short R_L)
        {
            // R_L selects the ear; the program sent is ProActi[R_L].
            Int16 result = 0;
            result = Ethos.Ethos_Set_active_program(ProActi[R_L]);
            return result;
        }

        public Int16 Ethos_ToneTest(short R_L)
        {
            // Sends this ear's params and config, loads with -2 and calls Ethos_TestTone(3). The
            // first failing step's status is returned. ProActi[R_L] is reselected only when the
            // tone call fails.
            Int16 result = 0;
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_config(1, ref config[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Load(-2);
            if (result != 0)
            {
                return result;
            }
            result=Ethos.Ethos_TestTone(3);
            if (result != 0)
            {
                Ethos.Ethos_Set_active_program(ProActi[R_L]);
                return result;
            }
            return result;
        }

        public Int16 Ethos_Mute(short R_L)
        {
            // Selects the ear, then mutes. An interface must already be initialised.
            Int16 result=0;
            result = Ethos.Ethos_Set_RL_channel(R_L);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Mute();
            return result;
        }


        private Int16 EthosAutoFit(short R_L)
        {
            // Sends mic and rec for this ear, then auto-fits the active program. All five programs
            // are saved to tpPara and the active program is copied into program slot 0. After
            // Ethos_AutoFit(10, 0, target) runs, the fitted slot-0 values go to the active program
            // and every other program is restored, slot 0 included.
            Int16 result = Ethos.Ethos_Set_mic_response(ref mic[R_L]);
            if (result != 0)
            {
                return result;
            }
            result = Ethos.Ethos_Set_rec_response(ref rec[R_L]);
            if (result != 0)
            {
                return result;
            }
            #region 把5个program copy到Para里面，处理Para的MPO=112
            // Example with ProActi 2: tpPara holds programs 0 to 4, and slot 0 of para is
            // overwritten with program 2's values. After the fit, tpPara[2] takes the new slot 0.
            // The restore loop then writes the original program 0 back to slot 0 and the fitted
            // values to slot 2. With ProActi 0, the fitted values simply stay in slot 0.
            for (int i = 0; i < 5; i++)
            {
                this.ParaCopyOut(para[R_L], ref this.tpPara[i], i);
            }
            this.ParaCopyIn(ref para[R_L], this.tpPara[ProActi[R_L]], 0);
            #endregion

            result = Ethos.Ethos_AutoFit(10, 0, ref target[R_L]);
            if (result != 0)
            {
                return result;
            }
            // Reads back the parameters the fit produced, replacing para[R_L] in full before the
            // snapshots are applied.
            result = Ethos.Ethos_Get_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }

            #region 把Para的数据处理MPO=112,并放到5个Program
            // Captures the fitted slot 0 into the active program's snapshot, replacing the
            // original values saved for that program.
            this.ParaCopyOut(para[R_L], ref this.tpPara[ProActi[R_L]], 0);
            this.ParaCopyIn(ref para[R_L], this.tpPara[ProActi[R_L]], ProActi[R_L]);
            // Restores every program from tpPara, which now holds the originals except for the
            // fitted active program. The result is sent with Ethos_Set_params, but this method
            // does not call Ethos_Load.
            for (int i = 0; i < 5; i++)
            {
                this.ParaCopyIn(ref para[R_L], this.tpPara[i], i);
            }
            #endregion

            //update
            result = Ethos.Ethos_Set_params(1, ref para[R_L]);
            if (result != 0)
            {
                return result;
            }
            return result;
        }


        /// <summary>
        /// 把para里面的数据copy到Temp里面
        /// </summary>
        /// <param name="para"></param>
        /// <param name="paraTemp"></param>
        /// <param name="ProNum"></param>
        public void ParaCopyOut(Ethos.Ethos_Params para, ref ParaTemp paraTemp, int ProNum)
        {
            // Copies the 43 values of program ProNum into the scalar snapshot. ProNum must be a
            // valid index of every array in para, or the copy throws partway through.
            paraTemp.BEQ1_gain = para.BEQ1_gain[ProNum];
            paraTemp.BEQ2_gain = para.BEQ2_gain[ProNum];
            paraTemp.BEQ3_gain = para.BEQ3_gain[ProNum];
            paraTemp.BEQ4_gain = para.BEQ4_gain[ProNum];
            paraTemp.BEQ5_gain = para.BEQ5_gain[ProNum];
            paraTemp.BEQ6_gain = para.BEQ6_gain[ProNum];
            paraTemp.BEQ7_gain = para.BEQ7_gain[ProNum];
            paraTemp.BEQ8_gain = para.BEQ8_gain[ProNum];
            paraTemp.BEQ9_gain = para.BEQ9_gain[ProNum];
            paraTemp.BEQ10_gain = para.BEQ10_gain[ProNum];
            paraTemp.BEQ11_gain = para.BEQ11_gain[ProNum];
            paraTemp.BEQ12_gain = para.BEQ12_gain[ProNum];
            paraTemp.C1_TK = para.C1_TK[ProNum];
            paraTemp.C2_TK = para.C2_TK[ProNum];
            paraTemp.C3_TK = para.C3_TK[ProNum];
            paraTemp.C4_TK = para.C4_TK[ProNum];
            paraTemp.C5_TK = para.C5_TK[ProNum];
            paraTemp.C6_TK = para.C6_TK[ProNum];
            paraTemp.C7_TK = para.C7_TK[ProNum];
            paraTemp.C8_TK = para.C8_TK[ProNum];
            paraTemp.C1_Ratio = para.C1_Ratio[ProNum];
            paraTemp.C2_Ratio = para.C2_Ratio[ProNum];
            paraTemp.C3_Ratio = para.C3_Ratio[ProNum];
            paraTemp.C4_Ratio = para.C4_Ratio[ProNum];
            paraTemp.C5_Ratio = para.C5_Ratio[ProNum];
            paraTemp.C6_Ratio = para.C6_Ratio[ProNum];
            paraTemp.C7_Ratio = para.C7_Ratio[ProNum];
            paraTemp.C8_Ratio = para.C8_Ratio[ProNum];
            paraTemp.C1_MPO = para.C1_MPO[ProNum];
            paraTemp.C2_MPO = para.C2_MPO[ProNum];
            paraTemp.C3_MPO = para.C3_MPO[ProNum];
            paraTemp.C4_MPO = para.C4_MPO[ProNum];
            paraTemp.C5_MPO = para.C5_MPO[ProNum];
            paraTemp.C6_MPO = para.C6_MPO[ProNum];
            paraTemp.C7_MPO = para.C7_MPO[ProNum];
            paraTemp.C8_MPO = para.C8_MPO[ProNum];
            paraTemp.input_mux = para.input_mux[ProNum];
            paraTemp.preamp_gain0 = para.preamp_gain0[ProNum];
            paraTemp.preamp_gain1 = para.preamp_gain1[ProNum];
            paraTemp.matrix_gain = para.matrix_gain[ProNum];
            paraTemp.Noise_Reduction = para.Noise_Reduction[ProNum];
            paraTemp.FBC_Enable = para.FBC_Enable[ProNum];
            paraTemp.TimeConstants = para.TimeConstants[ProNum];

        }
        /// <summary>
        /// 把paraTemp里面的数据copy到Para里面
        /// </summary>
        /// <param name="para"></param>
        /// <param name="paraTemp"></param>
        /// <param name="ProNum">Para里面Program里面</param>
        public void ParaCopyIn(ref Ethos.Ethos_Params para, ParaTemp paraTemp, int ProNum)
        {
            // Only slot ProNum of each array is written.
            para.BEQ1_gain[ProNum] = paraTemp.BEQ1_gain;
            para.BEQ2_gain[ProNum] = paraTemp.BEQ2_gain;
            para.BEQ3_gain[ProNum] = paraTemp.BEQ3_gain;
            para.BEQ4_gain[ProNum] = paraTemp.BEQ4_gain;
            para.BEQ5_gain[ProNum] = paraTemp.BEQ5_gain;
            para.BEQ6_gain[ProNum] = paraTemp.BEQ6_gain;
            para.BEQ7_gain[ProNum] = paraTemp.BEQ7_gain;
            para.BEQ8_gain[ProNum] = paraTemp.BEQ8_gain;
            para.BEQ9_gain[ProNum] = paraTemp.BEQ9_gain;
            para.BEQ10_gain[ProNum] = paraTemp.BEQ10_gain;
            para.BEQ11_gain[ProNum] = paraTemp.BEQ11_gain;
            para.BEQ12_gain[ProNum] = paraTemp.BEQ12_gain;
            para.C1_TK[ProNum] = paraTemp.C1_TK;
            para.C2_TK[ProNum] = paraTemp.C2_TK;
            para.C3_TK[ProNum] = paraTemp.C3_TK;
            para.C4_TK[ProNum] = paraTemp.C4_TK;
            para.C5_TK[ProNum] = paraTemp.C5_TK;
            para.C6_TK[ProNum] = paraTemp.C6_TK;
            para.C7_TK[ProNum] = paraTemp.C7_TK;
            para.C8_TK[ProNum] = paraTemp.C8_TK;
            para.C1_Ratio[ProNum] = paraTemp.C1_Ratio;
            para.C2_Ratio[ProNum] = paraTemp.C2_Ratio;
            para.C3_Ratio[ProNum] = paraTemp.C3_Ratio;
            para.C4_Ratio[ProNum] = paraTemp.C4_Ratio;
            para.C5_Ratio[ProNum] = paraTemp.C5_Ratio;
            para.C6_Ratio[ProNum] = paraTemp.C6_Ratio;
            para.C7_Ratio[ProNum] = paraTemp.C7_Ratio;
            para.C8_Ratio[ProNum] = paraTemp.C8_Ratio;
            para.C1_MPO[ProNum] = paraTemp.C1_MPO;
            para.C2_MPO[ProNum] = paraTemp.C2_MPO;
            para.C3_MPO[ProNum] = paraTemp.C3_MPO;
            para.C4_MPO[ProNum] = paraTemp.C4_MPO;
            para.C5_MPO[ProNum] = paraTemp.C5_MPO;
            para.C6_MPO[ProNum] = paraTemp.C6_MPO;
            para.C7_MPO[ProNum] = paraTemp.C7_MPO;
            para.C8_MPO[ProNum] = paraTemp.C8_MPO;
            para.input_mux[ProNum] = paraTemp.input_mux;
            para.preamp_gain0[ProNum] = paraTemp.preamp_gain0;
            para.preamp_gain1[ProNum] = paraTemp.preamp_gain1;
            para.matrix_gain[ProNum] = paraTemp.matrix_gain;
            para.Noise_Reduction[ProNum] = paraTemp.Noise_Reduction;
            para.FBC_Enable[ProNum] = paraTemp.FBC_Enable;
            para.TimeConstants[ProNum] = paraTemp.TimeConstants;
        }
        public static void Error(int Eresult)
        {
            // Shows a message box with the text ReturnXMLString.GetXMLString returns for the key
            // mapped to the code. Code 0 and codes without a case, such as 20 or any negative
            // code, show nothing.
            switch (Eresult)
            {
                case 0:
                    break;
                case 1:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("NPIF"));
                        break;
                    }
                case 2:
                    {
                        // Codes 2 and 6 show the same NHIF text.
                        MessageBox.Show(ReturnXMLString.GetXMLString("NHIF"));
                        break;
                    }
                case 3:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("FWPID"));
                        break;
                    }
                case 4:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("ATI"));
                        break;
                    }
                case 5:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("ATR"));
                        break;
                    }
                case 6:
                    { MessageBox.Show(ReturnXMLString.GetXMLString("NHIF")); 
                        break; 
                    }
                case 7:
                    { MessageBox.Show(ReturnXMLString.GetXMLString("Para_Version_Error"));
                        break; 
                    }
                case 8:
                    { MessageBox.Show(ReturnXMLString.GetXMLString("Hipro_COM_Error"));
                    break;
                    }
                case 9:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Checksum_Match_Flag_Error")); 
                    break;
                    }
                case 10:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Connected_Machine_Not_Match_Chip"));
                        break;
                    }
                case 11:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Recoverable_Boot_Error")); 
                        break;
                    }
                case 12:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("No_Noahlink_Drivers"));
                        break;
                    }
                case 13:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Noahlink_Busy"));
                        break;
                    }
                case 14:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Nanolink_Command_Alive_Failed"));
                        break;
                    }
                case 15:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Nanolink_Write_Error")); 
                        break;
                    }
                case 16:
                    {   
                        MessageBox.Show(ReturnXMLString.GetXMLString("Nanolink_Read_Error"));
                        break;
                    }
                case 17:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Nanolink_Command_Error"));
                        break;
                    }
                case 18:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("LLCOM_Failed")); 
                        break;
                    }
                // Code 19 shows Machine_Not_Match here, while ErrorStr gives that name for -10 and
                // has no case for 19 or 29.
                case 19:
                    { MessageBox.Show(ReturnXMLString.GetXMLString("Machine_Not_Match")); break; }
                case 29:
                    {
                        MessageBox.Show(ReturnXMLString.GetXMLString("Enter_Five_Listening_Information")); break;
                    }
            }
        }


        public static string ErrorStr(int Eresult)
        {
            // Returns a fixed status name for the code, or an empty string for codes without a
            // case. -1 gives NO_Seleted_HI, and both 2 and 6 give Not_Find_HI.
            string result = string.Empty;
            switch (Eresult)
            {
                case -1:
                    result = "NO_Seleted_HI";
                    break;

                case 0:
                    result = "OK"; 
                    break;
                case 1:
                    result = "Not_Find_Hipro"; 
                    break;
                case 2:
                    result = "Not_Find_HI"; 
                    break;
                case 3:
                    result = "Program_Invalid_Data"; 
                    break;
                case 4:
                    result = "Chip_Init_Fail"; 
                    break;
                case 5:
                    result = "Chip_Read_Fail"; 
                    break;
                case 6:
                    result = "Not_Find_HI"; 
                    break;
                case 7:
                    result = "Para_Version_Error"; 
                    break;
                case 8:
                    result = "Hipro_COM_Error";  
                    break;
                case 9:
                    result ="Checksum_Match_Flag_Error"; 
                    break;
                case 10:
                    result = "Connected_Machine_Not_Match_Chip"; 
                    break;
                case 11:
                    result = "Recoverable_Boot_Error"; 
                    break;
                case 12:
                    result = "No_Noahlink_Drivers"; 
                    break;
                case 13:
                    result = "Noahlink_Busy"; 
                    break;
                case 14:
                    result = "Nanolink_Command_Alive_Failed"; 
                    break;
                case 15:
                    result ="Nanolink_Write_Error";
                    break;
                case 16:
                    result = "Nanolink_Read_Error"; 
                    break;
                case 17:
                    result = "Nanolink_Command_Error";  
                    break;
                case 18:
                    result = "LLCOM_Failed"; 
                    break;
                // Code 20 has a case only here; Error shows nothing for it.
                case 20:
                    result = "No_Series_Number"; 
                    break;
                case -10:
                    { result = "Machine_Not_Match"; break; }
            }
            return result;
        }

    }
}
