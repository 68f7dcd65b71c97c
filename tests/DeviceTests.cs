/*
 * Drives EthosHelper against the simulated hearing aid: a session is opened, params are read into
 * para, changed through the static step helpers or autofit, and then checked in the TestRes
 * responses or in a second EthosHelper's read. The simulated device keeps what is written across
 * EthosHelper instances. ProActi is static, so each fact sets ProActi[R] before connecting. The
 * device calls answer int codes, 0 where the step succeeded.
 */
using CalmeDor;
using Xunit;
using Cmd = CalmeDor.EthosHelper.Cmd;

namespace CalmeDor.Tests
{
    /// <summary>
    /// Runs EthosHelper on the simulated hearing aid of stubs/Ethos.cs.
    /// </summary>
    public class DeviceTests
    {
        const EthosHelper.InterFace Sim = EthosHelper.InterFace.Simulation;
        const short R = EthosHelper.RL_R;

        [Fact]
        public void HearingAidIsReadChangedWrittenAndMeasured()
        {
            EthosHelper fitting = new EthosHelper();
            // ProActi is static and holds the active program per side; program 1 here matches the
            // matrix_gain[1] slot changed below.
            EthosHelper.ProActi[R] = 1;
            Assert.Equal(0, fitting.Open(Sim, R));
            Assert.Equal(0, fitting.Connect(R, Cmd.read));
            // Baseline gain of program 1, compared after the write to show that the change reached
            // the device.
            short gain = fitting.para[R].matrix_gain[1];
            Assert.Equal(0, fitting.Connect(R, Cmd.response));
            // TestRes[0, R] holds the soft-level response, and element[0] is its first point.
            float soft = fitting.TestRes[0, R].element[0];

            // One step more gain (a lower matrix_gain) raises the response by 1 dB.
            EthosHelper.GainAddSub(ref fitting.para[R], 1, EthosHelper.Sub);
            Assert.Equal(0, fitting.Ethos_Connect(Sim, R, Cmd.response));
            Assert.Equal(soft + 1, fitting.TestRes[0, R].element[0]);
            fitting.config[R].MANF_reserve_2 = 7;
            Assert.Equal(0, fitting.Ethos_Connect(Sim, R, Cmd.write, true));

            EthosHelper again = new EthosHelper();
            // A fresh EthosHelper with no Open call: Ethos_Connect connects by itself, and its
            // read sees what the first instance wrote.
            Assert.Equal(0, again.Ethos_Connect(Sim, R, Cmd.read));
            // GainAddSub with Sub lowered program 1's matrix_gain by one, so the device now holds
            // gain - 1.
            Assert.Equal(gain - 1, again.para[R].matrix_gain[1]);
            Assert.Equal(7, again.config[R].MANF_reserve_2);
            Assert.Equal(0, again.Close(R));
        }

        [Fact]
        public void AutoFitChangesOnlyTheActiveProgram()
        {
            EthosHelper fitting = new EthosHelper();
            EthosHelper.ProActi[R] = 2;
            // EthosInit takes the place of Open here, and it also answers 0 for the simulation.
            Assert.Equal(0, fitting.EthosInit(Sim, R));
            Assert.Equal(0, fitting.Connect(R, Cmd.read));
            EthosHelper.ParaTemp program0 = new EthosHelper.ParaTemp();
            // Keeps program 0 so that, after the fit, its matrix_gain and BEQ1_gain can be shown
            // unchanged.
            fitting.ParaCopyOut(fitting.para[R], ref program0, 0);
            // Targets of 30 to 40 dB over the 11 points have a mean of 35, and the first point
            // sits 5 below it.
            for (int i = 0; i < 11; i++) fitting.target[R].sng50[i] = 30 + i;
            Assert.Equal(0, fitting.Connect(R, Cmd.autofit));
            // Mean target 35 dB: matrix_gain 12; the first band 5 dB under the mean.
            Assert.Equal(12, fitting.para[R].matrix_gain[2]);
            Assert.Equal(-5, fitting.para[R].BEQ1_gain[2]);
            // Program 0 keeps its values, because ProActi[R] is 2 and only that program is fitted.
            Assert.Equal(program0.matrix_gain, fitting.para[R].matrix_gain[0]);
            Assert.Equal(program0.BEQ1_gain, fitting.para[R].BEQ1_gain[0]);
            // The fit reached the hearing aid.
            Assert.Equal(0, fitting.Ethos_Connect(Sim, R, Cmd.response, true));
            // Traced: the 50 dB input, plus 47 - 12 = 35 of matrix gain, plus the -5 band gain
            // gives 80. The 12 above is itself 47 - 35, the mean target.
            Assert.Equal(50 + 47 - 12 - 5, fitting.TestRes[0, R].element[0]);
        }

        [Fact]
        public void DetectWritesAndReadsTheManufacturerFields()
        {
            int a = 11, b = 22, c = 33;
            // The int overload writes three manufacturer fields, which are read back unchanged
            // below.
            Assert.Equal(0, EthosHelper.EthosDetect(Cmd.write, ref a, ref b, ref c));
            int x = 0, y = 0, z = 0;
            Assert.Equal(0, EthosHelper.EthosDetect(Cmd.read, ref x, ref y, ref z));
            Assert.Equal(new[] { 11, 22, 33 }, new[] { x, y, z });
            // The config overload sends the caller's config and hands the device's back.
            Ethos.Ethos_config config = new Ethos.Ethos_config { MANF_reserve_1 = 5, MANF_reserve_3 = 44 };
            // Writes the fields as 5, 0, 44, overwriting the 22 sent above, because MANF_reserve_2
            // keeps its default of 0.
            Assert.Equal(0, EthosHelper.EthosDetect(Cmd.write, ref config));
            config = new Ethos.Ethos_config();
            Assert.Equal(0, EthosHelper.EthosDetect(Cmd.read, ref config));
            Assert.Equal(new[] { 5, 0, 44 }, new[] { config.MANF_reserve_1, config.MANF_reserve_2, config.MANF_reserve_3 });
            // The int overload reads the same three fields that the config overload wrote.
            Assert.Equal(0, EthosHelper.EthosDetect(Cmd.read, ref x, ref y, ref z));
            Assert.Equal(new[] { 5, 0, 44 }, new[] { x, y, z });
        }

        [Fact]
        public void TonesUpdatesAndProgramSelection()
        {
            EthosHelper fitting = new EthosHelper();
            EthosHelper.ProActi[R] = 3;
            Assert.Equal(0, fitting.Open(Sim, R));
            Assert.Equal(0, fitting.Connect(R, Cmd.read));
            // MPO index 0 for program 3, the program made active above.
            fitting.para[R].C1_MPO[3] = 0;
            // Each of these steps answers 0 on the simulation; only the final loud response is
            // checked for an effect.
            Assert.Equal(0, fitting.Sound(1000, 60, 200, R));
            Assert.Equal(0, fitting.Sound1(1000, 60, 200, R));
            Assert.Equal(0, fitting.Ethos_ToneTest(R));
            Assert.Equal(0, fitting.Ethos_Mute(R));
            Assert.Equal(0, fitting.Ethos_Update_Load(R));
            Assert.Equal(0, fitting.Ethos_UpdateTMT_Load(R));
            Assert.Equal(0, fitting.Ethos_Update_Load_Active(R));
            Assert.Equal(0, fitting.Ethos_Set_active_program(R));
            // Program 3 with its MPO at 0: the loud response is held at 90 dB.
            Assert.Equal(0, fitting.Connect(R, Cmd.response));
            // TestRes row 2 is the loud-level response, held at 90 by the MPO.
            Assert.Equal(90, fitting.TestRes[2, R].element[0]);
            Assert.Equal(0, fitting.CloseChip());
        }

        [Fact]
        public void FailingStepEndsTheSessionEarly()
        {
            EthosHelper fitting = new EthosHelper();
            // CloseChip answers 0 even on a helper that was never opened, and it leaves the helper
            // closed.
            Assert.Equal(0, fitting.CloseChip());
            // Closed: the first step fails with Not_Find_Hipro and nothing else runs.
            Assert.Equal(1, fitting.Connect(R, Cmd.read));
            // The failed read leaves para unfilled, so matrix_gain is still null.
            Assert.Null(fitting.para[R].matrix_gain);
            // Sound fails with the same code 1 while the helper is closed.
            Assert.Equal(1, fitting.Sound(1000, 60, 200, R));
            Assert.Equal(0, fitting.Open(Sim, R));
            // Side 2 is neither side; the answer -1 is the code that ErrorStr names NO_Seleted_HI.
            Assert.Equal(-1, fitting.Connect(2, Cmd.read));
            // A program outside 0 to 4: no response is fetched.
            EthosHelper.ProActi[R] = 7;
            Assert.Equal(0, fitting.Connect(R, Cmd.read));
            // The read above still succeeds, but fetching the response answers 3 for program 7.
            Assert.Equal(3, fitting.Ethos_Connect(Sim, R, Cmd.response));
            Assert.Null(fitting.TestRes[0, R].element);
            // Restores the static ProActi so that later facts start from program 0.
            EthosHelper.ProActi[R] = 0;
        }
    }
}
