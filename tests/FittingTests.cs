/*
 * Checks the fitting arithmetic of EthosHelper and DataForm: step helpers that keep param indexes
 * inside their tables, copies of one program, response-to-screen mapping, IO curves, audiogram
 * autofit targets, gain conversions, line geometry and the code table reader. Params come from the
 * simulated hearing aid through ReadParams. Message boxes are captured with Boxes.Shown.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    public class FittingTests
    {
        /// <summary>
        /// The params of the simulated hearing aid, read as a fitting program reads them.
        /// </summary>
        static Ethos.Ethos_Params ReadParams()
        {
            EthosHelper fitting = new EthosHelper();
            // Makes program 0 active before the read; ProActi is static and shared with the other
            // facts.
            EthosHelper.ProActi[0] = 0;
            Assert.Equal(0, fitting.Ethos_Connect(EthosHelper.InterFace.Simulation, EthosHelper.RL_L, EthosHelper.Cmd.read, true));
            // The read for RL_L lands in para[0].
            return fitting.para[0];
        }

        [Fact]
        public void StepsStayWithinTheirRanges()
        {
            Ethos.Ethos_Params p = ReadParams();
            // C1 starts at 6. The first Add reaches index 7, which converts to 75, and the second
            // Add leaves it there, so three Subs end at 4.
            p.C1_TK[0] = 6;
            p.C2_TK[0] = 0;
            EthosHelper.TKAddSub(ref p, 0, EthosHelper.Add);
            EthosHelper.TKAddSub(ref p, 0, EthosHelper.Add);
            Assert.Equal(new[] { 75, 50 }, EthosHelper.TkIndex2TkValue(p, 0).Take(2));
            for (int i = 0; i < 3; i++) EthosHelper.TKAddSub(ref p, 0, EthosHelper.Sub);
            Assert.Equal(new short[] { 4, 0 }, new[] { p.C1_TK[0], p.C2_TK[0] });

            // Ratio indexes run over the whole table, 0 to 15.
            p.C1_Ratio[0] = 10;
            p.C2_Ratio[0] = 15;
            // A third argument of 1 steps up and 0 steps down: C1 goes from 10 to 11, while C2,
            // already at 15, stays.
            EthosHelper.CRAddSub(ref p, 0, 1);
            Assert.Equal(new short[] { 11, 15 }, new[] { p.C1_Ratio[0], p.C2_Ratio[0] });
            // Index 11 converts to 2.22 and index 15 to 4.00; the step down below returns C1 to
            // index 10, which converts to 2.00.
            Assert.Equal(new[] { 2.22, 4.00 }, EthosHelper.CRIndex2CRValue(p, 0).Take(2));
            EthosHelper.CRAddSub(ref p, 0, 0);
            Assert.Equal(2.00, EthosHelper.CRIndex2CRValue(p.C1_Ratio[0]));

            // MPO indexes stop at 11 and at 0. The up step leaves C1 at 11 and moves C2 to 1; two
            // down steps give 9 and 0.
            p.C1_MPO[0] = 11;
            p.C2_MPO[0] = 0;
            EthosHelper.MPOAddSub(ref p, 0, 1);
            Assert.Equal(new short[] { 11, 1 }, new[] { p.C1_MPO[0], p.C2_MPO[0] });
            EthosHelper.MPOAddSub(ref p, 0, 0);
            EthosHelper.MPOAddSub(ref p, 0, 0);
            Assert.Equal(new short[] { 9, 0 }, new[] { p.C1_MPO[0], p.C2_MPO[0] });

            p.matrix_gain[0] = 47;
            // Add at 47 leaves 47, so 47 is the top of matrix_gain; Sub then moves it to 46.
            EthosHelper.GainAddSub(ref p, 0, EthosHelper.Add);
            Assert.Equal(47, p.matrix_gain[0]);
            EthosHelper.GainAddSub(ref p, 0, EthosHelper.Sub);
            Assert.Equal(46, p.matrix_gain[0]);

            // A program outside 0 to 4 changes nothing and converts to nothing.
            EthosHelper.GainAddSub(ref p, 5, EthosHelper.Sub);
            EthosHelper.CRAddSub(ref p, -1, 1);
            Assert.Null(EthosHelper.TkIndex2TkValue(p, 5));
            Assert.Null(EthosHelper.CRIndex2CRValue(p, -1));
            // The single-index overload converts one TK index, with 7 giving 75.
            Assert.Equal(75, EthosHelper.TkIndex2TkValue((short)7));
        }

        [Fact]
        public void ProgramsAreCopiedOutAndIn()
        {
            Ethos.Ethos_Params p = ReadParams();
            p.BEQ7_gain[2] = -4;
            p.TimeConstants[2] = 3;
            EthosHelper.ParaTemp saved = new EthosHelper.ParaTemp();
            EthosHelper fitting = new EthosHelper();
            fitting.ParaCopyOut(p, ref saved, 2);
            // ParaTemp holds one program: copying out of program 2 and into program 4 carries both
            // fields, and program 3 keeps the 0 it was read with.
            fitting.ParaCopyIn(ref p, saved, 4);
            Assert.Equal(new short[] { -4, 3 }, new[] { p.BEQ7_gain[4], p.TimeConstants[4] });
            Assert.Equal(0, p.BEQ7_gain[3]);
        }

        [Fact]
        public void ResponseBecomesScreenPoints()
        {
            // X positions of the 65 response points at scale 1. Most are 4 apart from 20, with a
            // step of 1 after the fourth point and of 5 after the sixteenth, ending at 275.
            int[] x = EthosHelper.Search65PointX(1f);
            Assert.Equal(new[] { 20, 24, 28, 32, 33, 37 }, x.Take(6));
            Assert.Equal(new[] { 77, 82 }, new[] { x[15], x[16] });
            Assert.Equal(new[] { 271, 275 }, new[] { x[63], x[64] });
            // At x scale 2 each position doubles, so 20 gives 40 and 275 gives 550; a flat 90 dB
            // response gives the same y of 164 at both ends.
            PointF[] points = EthosHelper.Res2Point(Enumerable.Repeat(90f, 65).ToArray(), 0, 2f, 2f);
            Assert.Equal(new PointF(40, 164), points[0]);
            Assert.Equal(new PointF(550, 164), points[64]);
        }

        [Fact]
        public void IOCurveRisesToTheKneeThenCompressesUnderTheCeiling()
        {
            EthosHelper fitting = new EthosHelper();
            fitting.para[1] = ReadParams();
            EthosHelper.ProActi[1] = 0;
            // Index 10 converts to ratio 2.00, set on the fourth channel (row 3) of program 0.
            fitting.para[1].C4_Ratio[0] = 10;
            // Points 0 to 9 belong to channel 0, points 10 to 21 to channel 1, and so on up to
            // points 58 to 64 for channel 7. Each soft point is 50 plus its channel's gain; for
            // example, point 15 is 50 + 75 = 125.
            int[] channelStart = { 0, 10, 22, 32, 37, 45, 51, 58, 65 };
            int[] gain = { 20, 75, 60, 20, 20, 20, 20, 20 };
            fitting.TestRes[0, 1].element = Enumerable.Range(0, 65).Select(i => 50f + gain[channelStart.Count(s => s <= i) - 1]).ToArray();
            // A loud response of 100 everywhere is the ceiling that each curve is held under.
            fitting.TestRes[2, 1].element = Enumerable.Repeat(100f, 65).ToArray();
            // Row 0: input 30 gives 30 + 20 = 50, and the knee at 50 gives 70. The 30 dB left up
            // to 100 at ratio 1.25 needs 37.5 dB more input, so the ceiling point is at 87. Row 1:
            // 30 + 75 = 105 is over 100. Row 2: 30 + 60 = 90, but 50 + 60 = 110. Row 3: 50 + 30 ×
            // 2 = 110.
            Point[,] io = EthosHelper.ResData2IOData(fitting, 1);
            Point[] Row(int ch) => Enumerable.Range(0, 4).Select(j => io[ch, j]).ToArray();
            // Knee 50 dB, ratio 1.25: the ceiling is met at 87 dB.
            Assert.Equal(new[] { new Point(30, 50), new Point(50, 70), new Point(87, 100), new Point(100, 100) }, Row(0));
            // At the ceiling from 30 dB on.
            Assert.Equal(new[] { new Point(30, 100), new Point(50, 100), new Point(100, 100), new Point(100, 100) }, Row(1));
            // The ceiling is met before the knee.
            Assert.Equal(new[] { new Point(30, 90), new Point(50, 100), new Point(100, 100), new Point(100, 100) }, Row(2));
            // Ratio 2: the ceiling would be met past 100 dB.
            Assert.Equal(new[] { new Point(30, 50), new Point(50, 70), new Point(100, 100), new Point(100, 100) }, Row(3));
        }

        [Fact]
        public void AutoFitTargetsFromTheAudiogram()
        {
            MyUserInfo.Member ann = new MyUserInfo.Member
            {
                Q_L = new[] { 0, 20, 30, 0, 40, 45, 50, 55, 60, 65, 0 },
                LUCL = new[] { 90, 95, 100, 105, 110, 110, 115, 115, 120, 120, 120 },
                Q_R = new[] { 0, 20, 30, 0, 40, 0, 0, 0, 0, 65, 0 },
            };
            float[] sng50 = new float[11], sng80 = new float[11];
            short mpo = 0, resGain = 0;
            // Besides writing the targets, ZiDongYP fills the zero gaps of Q_L in place, and it
            // answers 0 when enough thresholds are given.
            Assert.Equal(0, DataForm.ZiDongYP(ref sng50, ref sng80, ref mpo, ref resGain, ann, DataForm.RL_L));
            // Gaps are filled from their neighbours: 125 Hz from 250 Hz, 750 Hz from 500 and 1000 Hz.
            Assert.Equal(new[] { 20, 20, 30, 35, 40 }, ann.Q_L.Take(5));
            Assert.Equal(60, ann.Q_L[10]);
            Assert.Equal(new[] { -2.5f, -2.5f, 22.5f, 37.5f }, sng50.Take(4));
            // Each 80 dB target is the 50 dB target at the same point plus 10.
            Assert.Equal(sng50.Select(v => v + 10), sng80);
            Assert.Equal(new short[] { 105, 10 }, new[] { mpo, resGain });

            // Fewer than five thresholds: targets are still computed, the answer is 1.
            int[] right = (int[])ann.Q_R.Clone();
            // Q_R has only four nonzero thresholds, at indexes 1, 2, 4 and 9.
            Assert.Equal(1, DataForm.ZiDongYP(ref sng50, ref sng80, ref mpo, ref resGain, ann, DataForm.RL_R));
            // DataCheck fills the gaps in place and answers the number of nonzero thresholds it
            // was given, 4 here.
            Assert.Equal(4, DataForm.DataCheck(ref right));
            // The clone was taken before ZiDongYP, so this match shows that ZiDongYP filled
            // ann.Q_R the same way.
            Assert.Equal(ann.Q_R, right);

            // Gaps at both ends of the filled range: index 0 takes what index 1 is filled with,
            // index 8 (and 9 after it) takes index 7.
            int[] gaps = { 0, 0, 30, 0, 40, 0, 50, 60, 0, 0, 70 };
            // Five thresholds are given (30, 40, 50, 60 and 70), so the answer is 5.
            Assert.Equal(5, DataForm.DataCheck(ref gaps));
            Assert.Equal(new[] { 35, 35, 30, 35, 40, 45, 50, 60, 60, 60, 70 }, gaps);
        }

        [Fact]
        public void GainConversionsBetweenScreenAndHearingAid()
        {
            Assert.Equal(37, DataForm.UIGain2HI(40, 0, 10));
            Assert.Equal(7, DataForm.UIGain2HI(40, 0, 50));
            // An input of -1 maps to 47, the top of matrix_gain.
            Assert.Equal(47, DataForm.UIGain2HI(40, 0, -1));
            Assert.Equal(37, DataForm.HIGain2UI(40, 0, 10));
            Assert.Equal(40, DataForm.HIGain2UI(40, 0, 0));
            // HIGain2UI gives back the first argument, 40, for a 0 input.
            Assert.Equal(5, DataForm.HIGain2UI(40, 5, 45));
            // HIGain16UI agrees with HIGain2UI on these three inputs.
            Assert.Equal(new short[] { 37, 40, 5 }, new[] { DataForm.HIGain16UI(40, 0, 10), DataForm.HIGain16UI(40, 0, 0), DataForm.HIGain16UI(40, 5, 45) });
            // HIGain3910UI keeps 20 but gives 40 for 50 and 0 for -3, the two bounds passed in.
            Assert.Equal(new short[] { 20, 40, 0 }, new[] { DataForm.HIGain3910UI(40, 0, 20), DataForm.HIGain3910UI(40, 0, 50), DataForm.HIGain3910UI(40, 0, -3) });
        }

        [Fact]
        public void CurveGeometry()
        {
            // The int overload scales by 2 and adds 10: 50 gives 110 and 100 gives 210.
            Assert.Equal(new[] { 110, 210 }, DataForm.XuanPeiFW(new[] { 50, 100 }, 200, 100, 2, 10));
            Assert.Equal(new[] { 0f, 90f }, DataForm.XuanPeiFW(new[] { 30f, 80f }, 180, 100, 2, 0));
            // The interpolation is halfway: 5 of 10 across 0 to 100 gives 50.
            Assert.Equal(50, DataForm.ReChaZhi(0, 100, 5, 10));
            Assert.Equal(200f, DataForm.ReChaZhi(790, 100));
            // 80 within the range 30 to 130 maps onto 0 to 100 as 50.
            Assert.Equal(50, DataForm.ReChaZhi(0, 100, 30, 130, 80));
            // (80, 50) in the box (30, 0) to (130, 100) maps to (50, 20) in the box (0, 0) to
            // (100, 40). Then x is multiplied by 2 and y by 1.
            Assert.Equal(new Point(100, 20), DataForm.ReChaZhi(new Point(0, 0), new Point(100, 40), new Point(30, 0), new Point(130, 100), new Point(80, 50), 2f, 1f));
            // (55, 25) maps between the same boxes to (25, 10), with no scaling.
            Assert.Equal(new[] { new Point(25, 10) }, DataForm.ReChaZhi(new Point(0, 0), new Point(100, 40), new Point(30, 0), new Point(130, 100), new[] { new Point(55, 25) }));
            Assert.Equal(new Point(70, 100), DataForm.ReChaZhi1(new Point(0, 0), new Point(70, 100), new Point(65, 80), 2f, 2f));
            // Each threshold becomes a point with x from the first array and y equal to the value
            // plus 5, so 0 gives 5 and 100 gives 105.
            Assert.Equal(new[] { new Point(1, 5), new Point(2, 105) }, DataForm.YanPeiFWTingLi(Enumerable.Range(1, 11).ToArray(), 395, new[] { 0, 100, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, 5).Take(2));
            Assert.Equal(new[] { 3, 2, 2.5 }, new[] { DataForm.ReMax(3, 2), DataForm.ReMin(3, 2), DataForm.ReMin(3.0, 2.5) });

            // A segment from y 20 to y 40 crosses 31; a segment that starts on 31 does not count.
            Assert.True(DataForm.IsLineIntersectWith30dB(31, new Point(0, 20), new Point(0, 40)));
            Assert.False(DataForm.IsLineIntersectWith30dB(31, new Point(0, 31), new Point(0, 40)));
            Assert.True(DataForm.IsLineIntersectWith30dB_Y(26, new Point(20, 0), new Point(40, 0)));
            // Along slope 1 from (30, 20), y reaches 31 at x 41; the _Y form likewise reaches x 26
            // at y 46.
            Assert.Equal(new Point(41, 31), DataForm.GetIntersection(31, new Point(30, 20), new Point(50, 40)));
            Assert.Equal(new Point(26, 46), DataForm.GetIntersection_Y(26, new Point(20, 40), new Point(40, 60)));
        }

        [Fact]
        public void PartsUnderThe30dBLineAreCutOff()
        {
            Point[,] io = { { new Point(30, 20), new Point(50, 40), new Point(100, 60), new Point(100, 60) }, { new Point(30, 10), new Point(40, 20), new Point(100, 25), new Point(100, 25) } };
            // Row 0 starts below 31 and crosses it, so its first point moves to the crossing; row
            // 1 never reaches 31, so it answers false and stays as it was.
            Assert.True(DataForm.EliminateInvalidatePart(ref io, 0));
            Assert.Equal(new Point(41, 31), io[0, 0]);
            Assert.False(DataForm.EliminateInvalidatePart(ref io, 1));
            Assert.Equal(new Point(30, 10), io[1, 0]);

            Point[,] io01 = { { new Point(30, 10), new Point(40, 20), new Point(60, 40), new Point(100, 40) } };
            // The crossing lies between points 1 and 2, at (51, 31), and both earlier points are
            // moved onto it.
            Assert.True(DataForm.EliminateInvalidatePart01(ref io01, 0));
            Assert.Equal(new[] { new Point(51, 31), new Point(51, 31), new Point(60, 40) }, new[] { io01[0, 0], io01[0, 1], io01[0, 2] });

            Point[,] ioY = { { new Point(10, 20), new Point(20, 40), new Point(40, 60), new Point(100, 60) } };
            // The same cut is made against x 26: the crossing at (26, 46) replaces the first two
            // points.
            DataForm.EliminateInvalidatePart_Y(ref ioY, 0);
            Assert.Equal(new[] { new Point(26, 46), new Point(26, 46), new Point(40, 60) }, new[] { ioY[0, 0], ioY[0, 1], ioY[0, 2] });
        }

        [Fact]
        public void CodeTableFileIsReadAfterItsHeader()
        {
            string path = Path.GetTempFileName();
            // One header line is followed by 65 values, one per line.
            File.WriteAllText(path, "MicA code table\r\n1.5\r\n-2.25\r\n" + string.Concat(Enumerable.Range(3, 63).Select(i => i + "\r\n")));
            float[] values = DataForm.ReadMicRec(path);
            File.Delete(path);
            // The header is skipped and each of the 65 lines is parsed.
            Assert.Equal(65, values.Length);
            Assert.Equal(1.5, values[0], 4);
            Assert.Equal(-2.25, values[1], 4);
            Assert.Equal(new[] { 3f, 65f }, new[] { values[2], values[64] });

            // missing starts non-null, so the null below shows that the failed read assigned null.
            float[] missing = new float[0];
            // After the file is deleted, the read shows exactly one message box.
            Assert.Single(Boxes.Shown(() => missing = DataForm.ReadMicRec(path)));
            Assert.Null(missing);
        }
    }
}
