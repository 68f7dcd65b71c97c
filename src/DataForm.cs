/*
 * Static helpers that turn curve values into drawing coordinates, clip rows of points at a
 * boundary line, read a table of floats from a CRLF text file, split and join serial numbers,
 * return descriptive text lists in three languages, and compute automatic fitting targets. The
 * fitting path runs from ZiDongYP, which picks one side's arrays by RL, through DataCheck, which
 * fills missing entries in place, to PoGo, which derives sng50, sng80, MPO and ResGain. The gain
 * converters translate between UI values and device values. Every method is static and keeps no
 * state between calls.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace CalmeDor
{
    public class DataForm
    {
        public DataForm()
        {
        }
        /// <summary>
        /// Side selectors compared against the RL argument of ZiDongYP: RL_L picks the left-side
        /// arrays and RL_R the right-side ones.
        /// </summary>
        public const short RL_L = 0;
        public const short RL_R = 1;

        #region 为解决频响曲线上超出范围的点显示出问题
        /// <summary>
        /// Maps the first length values to pixel offsets: each value is multiplied by
        /// height/NumValue (computed in float), truncated and shifted by startY. For example,
        /// height 300, NumValue 120 and value 60 give 150 + startY. pointValue must hold at least
        /// length items.
        /// </summary>
        public static int[] XuanPeiFW(int[] pointValue, int height, int NumValue, int length, int startY)
        {
            int[] returnValue = new int[length];

            for (int i = 0; i < returnValue.Length; i++)
            {
                returnValue[i] = (int)((float)height / NumValue * pointValue[i]) + startY;
            }
            return returnValue;
        }
        /// <summary>
        /// Float variant: subtracts 30 from each value before scaling and adds no offset. With
        /// height 300 and NumValue 120, a value of 90 maps to 150 and 30 maps to 0.
        /// </summary>
        public static float[] XuanPeiFW(float[] pointValue, int height, int NumValue, int length, int startY)
        {
            float[] returnValue = new float[length];

            for (int i = 0; i < returnValue.Length; i++)
            {
                returnValue[i] = (float)height / NumValue * (pointValue[i] - 30);
            }
            return returnValue;
        }

        public static int ReMax(int a, int b)
        {
            return Math.Max(a, b);
        }
        public static double ReMin(double a, double b)
        {
            return Math.Min(a, b);
        }
        public static int ReMin(int a, int b)
        {
            return Math.Min(a, b);
        }
        /// <summary>
        /// Integer linear interpolation with the product taken before the division, so fractions
        /// are not lost early. For example, start 10, end 110, data 25 and range 100 give 35. A
        /// range of 0 throws DivideByZeroException.
        /// </summary>
        public static int ReChaZhi(int start, int end, int data, int range)
        {
            return start + (end - start) * data / range;
        }

        /// <summary>
        /// Scales data by ystrleng/395 without rounding, so ystrleng 395 returns data unchanged.
        /// YanPeiFWTingLi uses it for its Y values.
        /// </summary>
        public static float ReChaZhi( int ystrleng, int data)
        {
            return (data * ((float)ystrleng / 395));
        }



        /// <summary>
        /// Maps data from the range ystart..yend onto start..end using integer math that truncates
        /// toward zero. For example, start 0, end 200, ystart 20, yend 120 and data 70 give 100.
        /// ystart equal to yend throws DivideByZeroException.
        /// </summary>
        public static int ReChaZhi(int start, int end, int ystart, int yend, int data)
        {
            return start + (end - start) * (data - ystart) / (yend - ystart);
        }
        /// <summary>
        /// Scales and truncates every coordinate by scaleW (X) or scaleH (Y) before interpolating.
        /// Each axis is then mapped separately from the Ystart..Yend range onto the Xstart..Xend
        /// range.
        /// </summary>
        public static Point ReChaZhi(Point Xstart, Point Xend, Point Ystart, Point Yend, Point data, float scaleW, float scaleH)
        {
            Point TxtPoint = new Point()
            {
                X = ReChaZhi( (int)(Xstart.X * scaleW), (int)(Xend.X * scaleW), (int)(Ystart.X * scaleW), (int)(Yend.X * scaleW), (int)(data.X * scaleW) ),
                Y = ReChaZhi( (int)(Xstart.Y * scaleH), (int)(Xend.Y * scaleH), (int)(Ystart.Y * scaleH), (int)(Yend.Y * scaleH), (int)(data.Y * scaleH) )
            };
            return TxtPoint;
        }
        /// <summary>
        /// Same per-axis mapping for a whole array, without scaling. Point is a struct, so the
        /// fields are set directly on the elements of the new array.
        /// </summary>
        public static Point[] ReChaZhi(Point Xstart, Point Xend, Point Ystart, Point Yend, Point[] data)
        {
            Point[] TxtPoint = new Point[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                TxtPoint[i].X = ReChaZhi(Xstart.X, Xend.X, Ystart.X, Yend.X, data[i].X);
                TxtPoint[i].Y = ReChaZhi(Xstart.Y, Xend.Y, Ystart.Y, Yend.Y, data[i].Y);
            }
            return TxtPoint;
        }
        //右耳左耳分别处理.将出了右下角区域的点映射到右下角区域的纵坐标上

        public static void EliminateInvalidatePart_Y(ref Point[,] IOData, int i)
        {
            int db = 26;  //纵坐标对应的30dB边界线的横坐标
            // Only rows whose first point lies left of the line are clipped; other rows are left
            // as they are.
            if (IOData[i,0].X<db)
            {
                for (int j = 0; j < (IOData.GetLength(1) - 1); j++)
                {
                    // The first segment that strictly straddles x = db is cut: its start becomes
                    // the crossing point and every earlier point collapses onto it, so the row
                    // begins on the line. If no segment crosses, the row is unchanged. Example
                    // with db 26: for (10,50),(20,60),(30,80) the second segment crosses at y = 60
                    // + 6*(-20)/(-10) = 72, so the first two points become (26,72).
                    if (IsLineIntersectWith30dB_Y(db, IOData[i, j], IOData[i, j + 1]))
                    {
                        IOData[i,j] = GetIntersection_Y(db, IOData[i, j], IOData[i, j + 1]);
                        for (int k = 0; k < j; k++) IOData[i,k] = IOData[i,j];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same clipping as EliminateInvalidatePart_Y, but against the horizontal line y = db and
        /// only for rows whose first point has Y below it. Returns false only when such a row has
        /// no straddling segment, in which case the row is left unchanged.
        /// </summary>
        public static bool EliminateInvalidatePart(ref Point[,] IOData, int i)
        {
            bool isOK;
            int db = 31;  //纵坐标对应的30dB边界线的横坐标
            isOK = true;
            if (IOData[i, 0].Y < db)
            {
                isOK = false;
                for (int j = 0; j < (IOData.GetLength(1) - 1); j++)
                {
                    if (IsLineIntersectWith30dB(db, IOData[i, j], IOData[i, j + 1]))
                    {
                        IOData[i, j] = GetIntersection(db, IOData[i, j], IOData[i, j + 1]);
                        for (int k = 0; k < j; k++) IOData[i, k] = IOData[i, j];
                        isOK=true;
                        break;
                    }
                }
            }
            return isOK;
        }
        /// <summary>
        /// Like EliminateInvalidatePart, but searches only the first three segments. The row needs
        /// at least four columns whenever the later checks are reached. A crossing on segment n
        /// replaces points 0..n with the crossing point.
        /// </summary>
        public static bool EliminateInvalidatePart01(ref Point[,] IOData, int i)
        {
            bool isOK;
            int db = 31;  //纵坐标对应的30dB边界线的横坐标
            isOK = true;
            if (IOData[i, 0].Y < db)
            {
                isOK = false;
                if (IsLineIntersectWith30dB(db, IOData[i, 0], IOData[i, 1]))
                {
                    IOData[i, 0] = GetIntersection(db, IOData[i, 0], IOData[i, 1]);
                    isOK = true;
                }
                else if (IsLineIntersectWith30dB(db, IOData[i, 1], IOData[i, 2]))
                {
                    IOData[i, 1] = GetIntersection(db, IOData[i, 1], IOData[i, 2]);
                    IOData[i, 0] = IOData[i, 1];
                    isOK = true;
                }
                else if (IsLineIntersectWith30dB(db, IOData[i, 2], IOData[i, 3]))
                {
                    IOData[i, 2] = GetIntersection(db, IOData[i, 2], IOData[i, 3]);
                    IOData[i, 1] = IOData[i, 2];
                    IOData[i, 0] = IOData[i, 2];
                    isOK = true;
                }
                else isOK = false;
            }
            return isOK;
        }
        //求线段DATA1,DATA2与左下角区域边界线的交点坐标，db为纵坐标对应的30dB边缘的横坐标
        public static Point GetIntersection_Y(int db, Point data1, Point data2)
        {
            // Keeps x at db and moves y along the segment in proportion, with integer division
            // truncating toward zero. Equal X values would divide by zero, but every call in this
            // class comes after a straddle test that rules this out.
            int x1 = db;
            int y1 = data1.Y + (db - data1.X) * (data1.Y - data2.Y) / (data1.X - data2.X);
            Point point = new Point(x1, y1);
            return point;
        }
        public static Point GetIntersection(int db, Point data1, Point data2)
        {
            // Mirror of GetIntersection_Y with the axes swapped: y is fixed at db and x is
            // interpolated.
            int y1 = db;
            int x1 = data1.X + (db - data1.Y) * (data1.X - data2.X) / (data1.Y - data2.Y);
            Point point = new Point(x1, y1);
            return point;
        }
        //本线段与左下角区域边界线是否相交，相交返回true 不相交返回false
        public static bool IsLineIntersectWith30dB_Y(int db,Point data1,Point data2)
        {
            // Product of the signed distances of both ends from the line. It is negative only when
            // the ends lie strictly on opposite sides, so an endpoint exactly on the line is not a
            // crossing.
            int temp = (data1.X - db) * (data2.X - db);
            if (temp < 0) return true;      // 相交时temp小于0
            else return false;
        }
        public static bool IsLineIntersectWith30dB(int db, Point data1, Point data2)
        {
            int temp = (data1.Y - db) * (data2.Y - db);
            if (temp < 0) return true;      // 相交时temp小于0
            else return false;
        }

        /// <summary>
        /// Maps data.X from a 70-unit range starting at 30 onto LT.X..RB.X, and data.Y from 30
        /// upward over 100 units onto RB.Y down toward LT.Y, then scales. Each mapping is evaluated
        /// in int before being stored in a float, so it is already truncated. For example, LT
        /// (0,0), RB (700,500) and data (65,80) give 350 and 250 before scaling.
        /// </summary>
        public static Point ReChaZhi1(Point LT, Point RB, Point data, float scaleW, float scaleH)
        {
            Point TxtPoint;
            TxtPoint = new Point();
            float temp = LT.X + (data.X - 30) * (RB.X - LT.X) / 70;
            TxtPoint.X = (int)(scaleW * temp);
            temp = RB.Y - (data.Y - 30) * (RB.Y - LT.Y) / 100;
            TxtPoint.Y = (int)(scaleH * temp);
            return TxtPoint;
        }




        #endregion

        //读取码表中文件的参数并转为浮点数数组形式
        #region 读取码表数据

        private static float[] convert(byte[] type)
        {
            // Parses CRLF-terminated text lines into up to 65 floats. Text before the first CRLF
            // is skipped, and line n (n >= 1) goes to slot n-1. Bytes after the last CRLF are
            // never parsed, and slots for missing lines stay zero.
            float[] returnType = new float[65];
            float aInt = 0, bInt = 0;
            int i = 0, j = 0;
            int flag = 1;
            int pointFlag = 0;
            string temptype = "";
            while (i < 65 + 1 && j + 1 < type.Length)
            {
                if (type[j] == 13 && type[j + 1] == 10)
                {
                    if (i > 0)
                    {
                        for (int k = 0; k < temptype.Length; k++)
                        {
                            // A '-' makes every later digit negative, a '.' starts the fraction,
                            // and each fractional digit is weighted by 0.1 raised to its position.
                            // For "-12.5", the integer part becomes -12 and then '5' adds -0.5,
                            // giving -12.5.
                            if (temptype[k] == '-')
                            {
                                flag = -1;
                            }
                            else if (temptype[k] == '.')
                            {
                                pointFlag++;
                            }
                            else if (pointFlag != 0)
                            {
                                bInt = bInt + (float)(flag * (temptype[k] - '0') * Math.Pow(0.1, pointFlag++));
                            }
                            else
                            {
                                aInt = 10 * aInt + flag * (temptype[k] - '0');
                            }
                        }
                        returnType[i-1] = aInt + bInt;
                        // Resetting the accumulators keeps one line's sign, digits and fraction
                        // position from leaking into the next line.
                        aInt = 0;
                        bInt = 0;
                        flag = 1;
                        pointFlag = 0;
                    }
                    i++;
                    j = j + 2;
                    temptype = "";
                    
                }
                else
                {
                    temptype = temptype + ((char)type[j]).ToString();
                    j++;
                }
            }
            return returnType;
        }
        public static float[] ReadMicRec(string name)
        {
            // Only the first 1000 bytes are read. A shorter file leaves the rest of the buffer
            // zero, and those zeros follow the last CRLF, so they are never parsed.
            byte[] typeTemp = new byte[1000];
            try
            {
                FileStream fi = new FileStream(name, FileMode.Open);
                fi.Read(typeTemp, 0, 1000);
                fi.Dispose();
            }
            catch (IOException e)
            {
                // Read errors, including a missing file, show the message and return null, so
                // callers must check for null before use.
                MessageBox.Show(e.Message);
                return null;
            }
            return convert(typeTemp);
        }
        public static bool Str2SeriNum(string str, ref int SeriNum1, ref int SeriNum2, ref int SeriNum3)
        {
            // The first 12 characters are split into three 4-digit groups; any extra characters
            // are ignored. Non-numeric groups make int.Parse throw FormatException. For example,
            // "000102030004" gives 1, 203 and 4.
            if (str.Length < 12) 
                return false;
            else
            {
                string str1 = str.Substring(0, 4);
                string str2 = str.Substring(4, 4);
                string str3 = str.Substring(8, 4);
                SeriNum1 = int.Parse(str1);
                SeriNum2 = int.Parse(str2);
                SeriNum3 = int.Parse(str3);
                return true;
            }
        }
        public static bool SeriNum2Str(ref string str, int SeriNum1, int SeriNum2, int SeriNum3)
        {
            // Inverse of Str2SeriNum: each number is zero-padded to four digits, so 1, 203, 4
            // becomes "000102030004". Numbers above 9999 produce longer groups, which Str2SeriNum
            // would split differently.
            str = SeriNum1.ToString().PadLeft(4, '0') + SeriNum2.ToString().PadLeft(4, '0') + SeriNum3.ToString().PadLeft(4, '0');
            return true;
        }

        private static string[] ZhiNengYPEnStr(string str)
        {
            // Returns up to six descriptions for an English category label in a ten-slot array.
            // Unused slots stay null, as do all slots for an unknown label.
            string[] result = new string[10];
            switch (str)
            {
                case "Loudness":
                    result[0] = "Loud sounds uncomfortable";
                    result[1] = "Big loudness of knocking on keybord and shaking paper";
                    result[2] = "Better voice in distance than in vicinity";
                    result[3] = "Can not hear chirp and doorbell";   
                    result[4] = "Light in low voice";
                    break;
                case "Voice quality":
                    result[0] = "Can not hear clearly";
                    result[1] = "Cacophonize and accompany with metallic sound";
                    result[2] = "The sound is jam feeling, stifling and cavity";
                    result[3] = "Repeat buzzing in the ear";
                    result[4] = "Sounds very empty";
                    result[5] = "Sounds very fuzzy";
                    break;
                case "Your own voice":
                    result[0] = "Ear-piercing";
                    result[1] = "Boring";
                    result[2] = "Unnatural";
                    break;
                case "Howlround":
                    result[0] = "Have whistlers";
                    break;
                case "In noise environment":
                    result[0] = "Hard to understand";
                    result[1] = "Too loud of all sounds";
                    result[2] = "Too loud of low frequency sounds(sound of the wind etc)";
                    break;
                case "Speech intelligibility":
                    result[0] = "Difficult in watching TV, listening to the radio and answering the phone";
                    result[1] = "Hard to understand when chat with people in long distance";
                    result[2] = "Hard to talk alone in quite environment ";
                    break;
            }
            return result;
        }
        private static string[] ZhiNengYPSpStr(string str)
        {
            // Spanish counterpart of ZhiNengYPEnStr, matched on Spanish labels, with the same
            // null-filled layout.
            string[] result = new string[10];
            switch (str)
            {
                case "Sonoridad":
                    result[0] = "Sonido ruidoso incómodo";
                    result[1] = "Sonidos del teclado y papel demasiado fuerte";
                    result[2] = "Oír la voz lejo mejor que lo cerca";
                    result[3] = "No puede oír el chirrito y el timbre";
                    result[4] = "Voz baja demasiado ligera";
                    break;
                case "Tono":
                    result[0] = "No puede oír claramente";
                    result[1] = "sonidos estridentes y metálicos";
                    result[2] = "Sonido vacío y de opresión";
                    result[3] = "El zumbido en el oído";
                    result[4] = "Sonidos vacíos";
                    result[5] = "sonidos muy barroso";
                    break;
                case "Sonido propio":
                    result[0] = "Propio sonido estridente";
                    result[1] = "Propio sonido de opresión";
                    result[2] = "Propio sonido antinatural";
                    break;
                case "Silbato":
                    result[0] = "Tienes silbatos";
                    break;
                case "Ambiente Ruidoso":
                    result[0] = "difícil de entender en ambiente ruidoso";
                    result[1] = "todos sonidos se sienten ruidoso";
                    result[2] = "Sonido de baja frecuencia como viente se siente damasiado ruidoso";
                    break;
                case "Nivel de identificación de habla":
                    result[0] = "Difícil de escuchar la TV, Radio o Teléfono";
                    result[1] = "Difícil de conversarse a distancia";
                    result[2] = "Difícil de conversarse solo en ambiente tranquilo";
                    break;
            }
            return result;
        }

        private static string[] ZhiNengYPChStr(string str)
        {
            // Chinese counterpart, with the same layout and null-filled slots.
            string[] result = new string[10];
            switch (str)
            {
                case "声音响度":
                    result[0] = "大声听起来难受";
                    result[1] = "敲盘、抖纸的声音太响";
                    result[2] = "听远处声比听近处好";
                    result[3] = "不能听到鸟叫、门铃等声音";
                    result[4] = "小声太轻";
                    break;
                case "声音音质":
                    result[0] = "声音听不清楚";
                    result[1] = "声音刺耳，有金属声";
                    result[2] = "声音有堵塞感、发闷、空洞";
                    result[3] = "耳内声音哄哄响";
                    result[4] = "声音空洞";
                    result[5] = "声音模糊";
                    break;
                case "自己的声音":
                    result[0] = "自己的声音很刺耳";
                    result[1] = "自己的声音很闷";
                    result[2] = "自己的声音听起来不自然";
                    break;
                case "啸叫":
                    result[0] = "有啸叫声";
                    break;
                case "在噪声环境中":
                    result[0] = "在噪声环境中理解困难";
                    result[1] = "所有的声音都觉得很吵";
                    result[2] = "风声等低频声太吵";
                    break;
                case "言语可懂度":
                    result[0] = "看电视、听广播或接电话有困难";
                    result[1] = "与人远距离交谈时理解困难";
                    result[2] = "安静环境下，单独交谈困难";
                    break;
            }
            return result;
        }
        #endregion

        #region 自动验配速度计算及方法实现
        public static Point[] YanPeiFWTingLi(int[] XData, int yend, int[] YData, int strartLeng)
        {
            // Builds 11 points: X is taken as is, and Y is YData scaled by yend/395 plus
            // strartLeng. Both arrays need at least 11 items.
            Point[] tempPoint = new Point[11];
            for (int p = 0; p < 11; p++)
            {
                tempPoint[p].X = XData[p];
                tempPoint[p].Y = ((int)DataForm.ReChaZhi(yend, YData[p])) + strartLeng;
            }
            return tempPoint;
        }
        //速度扩展计算(自动验配)
        public static int ZiDongYP(ref float[] sng50, ref float[] sng80, ref short MPO, ref short ResGain, MyUserInfo.Member mem, int RL)
        {
            // If RL is neither RL_L nor RL_R, these zero arrays are kept, so DataCheck counts 0
            // and the method returns 1.
            int[] ACL = new int[11];
            int[] UCL = new int[11];
            switch (RL)
            {
                case RL_L:
                    ACL = mem.Q_L;
                    UCL = mem.LUCL;
                    break;
                case RL_R:
                    ACL = mem.Q_R;
                    UCL = mem.RUCL;
                    break;
            }
            
            // DataCheck fills gaps in the selected arrays in place before PoGo reads them. Targets
            // are computed even when too few values were present; a return value of 1 flags that
            // case.
            int retACL = DataCheck(ref ACL);
            int retUCL = DataCheck(ref UCL);
            PoGo(ref sng50, ref sng80, ref MPO, ref ResGain, ACL, UCL);
            if (retACL < 5 || retUCL < 5)
            {
                return 1;
            }
            return 0;
        }
        //缺失的档用其他档参数补齐
        public static int DataCheck(ref int[] ACL)
        {
            // Arrays with fewer than five positive entries are returned untouched, along with
            // their count. Otherwise each non-positive entry is filled in ascending index order: 0
            // from entry 1 or the mean of 2 and 4, 1 to 3 from the mean of 2 and 4, 4 to 5 from 4
            // and 6, 6 to 7 from 6 and 8, 8 from 7, and 9 onward from 8. Later fills can therefore
            // use values filled earlier in the pass. Example: a missing entry 1 with entry 2 = 40
            // and entry 4 = 50 becomes 45.
            int counter = 0;
            for (int i = 0; i < ACL.Length; i++)
            {
                if (ACL[i] > 0) counter++;
            }
            if (counter < 5) return counter;
            for (int i = 0; i < ACL.Length; i++)
            {
                if (ACL[i] > 0)
                {
                }
                else if (i < 1)
                {
                    ACL[i] = ACL[1] > 0 ? ACL[1] : (ACL[2] + ACL[4]) / 2;
                }
                else if (i < 4)
                {
                    ACL[i] = (ACL[2] + ACL[4]) / 2;
                }
                else if (i < 6)
                {
                    ACL[i] = (ACL[4] + ACL[6]) / 2;
                }
                else if (i < 8)
                {
                    ACL[i] = (ACL[6] + ACL[8]) / 2;
                }
                else if (i >= 9)
                {
                    ACL[i] = ACL[8];
                }
                else
                {
                    ACL[i] = ACL[7];
                }
            }
            return counter;

        }
        //自动验配计算
        private static void PoGo(ref float[] sng50, ref float[] sng80, ref short MPO, ref short ResGain, int[] ACL, int[] UCL)
        {
            // For each band, sng50 is 2*ACL minus the band offset minus 32.5, and sng80 is 10
            // higher; ACL 40 in band 0 gives 37.5 and 47.5. All arrays must hold at least 11
            // items. MPO is the integer mean of UCL entries 2, 3 and 5, so 90, 95 and 100 give 95.
            int[] percent_a = new int[] { 10, 10, 5, 0, 0, 0, 0, 0, 0, 0, 0 };
            for (int i = 0; i < 11; i++)
            {
                sng50[i] = (float)((2 * ACL[i] - percent_a[i] - (32.5) + 0));
                sng80[i] = (float)((2 * ACL[i] - percent_a[i] - (32.5) + 10));
            }
            ResGain = 10;
            MPO = (short)((UCL[2] + UCL[3] + UCL[5]) / 3);
        }
        private static void NALRP(ref Ethos.Ethos_Target Target, int[] ACL, int[] UCL)
        {
            // Same calculation, written into an Ethos_Target, except that sng80 is 30 above sng50
            // instead of 10.
            int[] percent_a = new int[] { 10, 10, 5, 0, 0, 0, 0, 0, 0, 0, 0 };
            for (int i = 0; i < 11; i++)
            {
                Target.sng50[i] = (float)((2 * ACL[i] - percent_a[i] - (32.5) + 0));
                Target.sng80[i] = (float)((2 * ACL[i] - percent_a[i] - (32.5) + 30));
            }
            Target.ResGain = 10;
            Target.MPO = (short)((UCL[2] + UCL[3] + UCL[5]) / 3);
        }
        #endregion
        /// <summary>
        /// Converts a UI gain to 47 minus the gain. Values above max are treated as max, and
        /// negative values give 47. For example, with max 40, UIGain 10 gives 37 and UIGain 50
        /// gives 7.
        /// </summary>
        public static short UIGain2HI(int max, int min, int UIGain)
        {
            if (UIGain > max)
                return (short)(47 - max);
            else if (UIGain < 0)
                return 47;
            else
                return (short)(47 - UIGain);
        }

        /// <summary>
        /// Inverse of UIGain2HI, clamping the result to min..max. For example, HIGain 37 gives 10
        /// with a range of 0..40.
        /// </summary>
        public static short HIGain2UI(int max, int min, int HIGain)
        {
            HIGain = 47 - HIGain;
            if (HIGain > max)
                return (short)max;
            else if (HIGain < min)
                return (short)min;
            else
                return (short)HIGain;
        }

        public static short HIGain16UI(int max, int min, int HIGain)
        {
            // Same conversion and clamping as HIGain2UI.
            HIGain = 47 - HIGain;
            if (HIGain > max)
                return (short)max;
            else if (HIGain < min)
                return (short)min;
            else
                return (short)HIGain;
        }

        /// <summary>
        /// Clamps the value to min..max without the conversion from 47.
        /// </summary>
        public static short HIGain3910UI(int max, int min, int HIGain)
        {
            if (HIGain > max)
                return (short)max;
            else if (HIGain < min)
                return (short)min;
            else
                return (short)HIGain;
        }
    }
}
