/*
 * Stand-in for the chip SDK and the hearing aid behind it (a device): the structs and static calls
 * that EthosHelper and DataForm use, over a plain simulated hearing aid for each ear. Each call
 * returns 0 for success or a code that EthosHelper.ErrorStr names: 1 (Not_Find_Hipro) before
 * Ethos_Initialize or after Ethos_Close, -1 (NO_Seleted_HI) for an ear other than 0 or 1, and
 * 3 (Program_Invalid_Data) for a program outside 0 to 4 or params that hold no programs.
 */
using System;
using System.Reflection;

namespace CalmeDor
{
    public class Ethos
    {
        /// <summary>
        /// Fitting parameters; each array holds one value for each of the five programs.
        /// </summary>
        public struct Ethos_Params
        {
            public Int16[] input_mux, preamp_gain0, preamp_gain1, matrix_gain, Noise_Reduction, FBC_Enable, TimeConstants;
            public Int16[] C1_Ratio, C2_Ratio, C3_Ratio, C4_Ratio, C5_Ratio, C6_Ratio, C7_Ratio, C8_Ratio;
            public Int16[] C1_TK, C2_TK, C3_TK, C4_TK, C5_TK, C6_TK, C7_TK, C8_TK;
            public Int16[] C1_MPO, C2_MPO, C3_MPO, C4_MPO, C5_MPO, C6_MPO, C7_MPO, C8_MPO;
            public Int16[] BEQ1_gain, BEQ2_gain, BEQ3_gain, BEQ4_gain, BEQ5_gain, BEQ6_gain, BEQ7_gain, BEQ8_gain, BEQ9_gain, BEQ10_gain, BEQ11_gain, BEQ12_gain;
        }

        public struct Ethos_config
        {
            public int MANF_reserve_1, MANF_reserve_2, MANF_reserve_3;
        }

        public struct Detct_data { }
        public struct Ethos_Mic { }
        public struct Ethos_Rec { }

        /// <summary>
        /// Output level in dB at the 65 points of a frequency response.
        /// </summary>
        public struct Ethos_Response
        {
            public float[] element;
        }

        /// <summary>
        /// Auto-fit targets: gains for soft (50) and loud (80) speech at eleven frequencies.
        /// </summary>
        public struct Ethos_Target
        {
            public float[] sng50, sng80;
            public short ResGain, MPO;
        }

        /// <summary>
        /// One simulated hearing aid.
        /// </summary>
        class Aid
        {
            public Ethos_Params para = Factory();
            public Ethos_config config;
            public Int16 active;
        }

        static Aid[] aids = { new Aid(), new Aid() };
        static bool initialized;
        static int ear;

        /// <summary>
        /// A deep copy of p.
        /// </summary>
        static Ethos_Params Copy(Ethos_Params p)
        {
            object copy = new Ethos_Params();
            foreach (FieldInfo f in typeof(Ethos_Params).GetFields())
            {
                f.SetValue(copy, ((Int16[])f.GetValue(p)).Clone());
            }
            return (Ethos_Params)copy;
        }

        /// <summary>
        /// The params a new hearing aid holds in each program: gain 27 dB (matrix_gain 20), a knee
        /// of 50 dB (TK index 2), ratio 1.25 (index 4), MPO index 6, flat BEQ.
        /// </summary>
        static Ethos_Params Factory()
        {
            object para = new Ethos_Params();
            foreach (FieldInfo f in typeof(Ethos_Params).GetFields())
            {
                Int16 value = (Int16)(f.Name == "matrix_gain" ? 20 : f.Name.EndsWith("_TK") ? 2 : f.Name.EndsWith("_Ratio") ? 4 : f.Name.EndsWith("_MPO") ? 6 : 0);
                f.SetValue(para, new Int16[] { value, value, value, value, value });
            }
            return (Ethos_Params)para;
        }

        static Int16 Check()
        {
            return (Int16)(initialized ? 0 : 1);
        }

        public static Int16 Ethos_Set_interface_type(Int16 type)
        {
            initialized = false;
            return 0;
        }

        public static Int16 Ethos_Initialize()
        {
            initialized = true;
            return 0;
        }

        public static Int16 Ethos_Close()
        {
            initialized = false;
            return 0;
        }

        public static Int16 Ethos_Set_RL_channel(Int16 RL)
        {
            if (!initialized) return 1;
            if (RL != 0 && RL != 1) return -1;
            ear = RL;
            return 0;
        }

        public static Int16 Ethos_GetEEPROMData() { return Check(); }
        public static Int16 Ethos_Read(Int16 mode) { return Check(); }
        public static Int16 Ethos_Load(Int16 mode) { return Check(); }
        public static Int16 Ethos_Lock() { return Check(); }
        public static Int16 Ethos_SetValidationMode(Int16 mode) { return Check(); }
        public static Int16 Ethos_PlayTone(Int16 frequency, Int16 level, Int16 duration) { return Check(); }
        public static Int16 Ethos_TestTone(Int16 tone) { return Check(); }
        public static Int16 Ethos_Mute() { return Check(); }
        public static Int16 Ethos_Set_mic_response(ref Ethos_Mic mic) { return Check(); }
        public static Int16 Ethos_Set_rec_response(ref Ethos_Rec rec) { return Check(); }

        public static Int16 Ethos_Get_params(Int16 channels, ref Ethos_Params para)
        {
            if (!initialized) return 1;
            para = Copy(aids[ear].para);
            return 0;
        }

        public static Int16 Ethos_Set_params(Int16 channels, ref Ethos_Params para)
        {
            if (!initialized) return 1;
            if (para.matrix_gain == null) return 3;
            aids[ear].para = Copy(para);
            return 0;
        }

        public static Int16 Ethos_Get_config(Int16 channels, ref Ethos_config config)
        {
            if (!initialized) return 1;
            config = aids[ear].config;
            return 0;
        }

        public static Int16 Ethos_Set_config(Int16 channels, ref Ethos_config config)
        {
            if (!initialized) return 1;
            aids[ear].config = config;
            return 0;
        }

        public static Int16 Ethos_Get_active_program(ref Int16 program)
        {
            if (!initialized) return 1;
            program = aids[ear].active;
            return 0;
        }

        public static Int16 Ethos_Set_active_program(Int16 program)
        {
            if (!initialized) return 1;
            if (program < 0 || program > 4) return 3;
            aids[ear].active = program;
            return 0;
        }

        public static Int16 Ethos_SetProgram(Int16 program)
        {
            return Ethos_Set_active_program(program);
        }

        /// <summary>
        /// The response of the active program to an input of level dB: the input plus the gain
        /// (47 - matrix_gain plus the point's BEQ band gain), held under the ceiling 90 + 3 * MPO
        /// of the point's channel.
        /// </summary>
        public static Int16 Ethos_Get_FR_array(Int16 level, ref Ethos_Response res)
        {
            if (!initialized) return 1;
            Ethos_Params p = aids[ear].para;
            int pro = aids[ear].active;
            Int16[][] beq = { p.BEQ1_gain, p.BEQ2_gain, p.BEQ3_gain, p.BEQ4_gain, p.BEQ5_gain, p.BEQ6_gain, p.BEQ7_gain, p.BEQ8_gain, p.BEQ9_gain, p.BEQ10_gain, p.BEQ11_gain, p.BEQ12_gain };
            Int16[][] mpo = { p.C1_MPO, p.C2_MPO, p.C3_MPO, p.C4_MPO, p.C5_MPO, p.C6_MPO, p.C7_MPO, p.C8_MPO };
            int[] channelStart = { 0, 10, 22, 32, 37, 45, 51, 58, 65 };
            res.element = new float[65];
            for (int i = 0, ch = 0; i < 65; i++)
            {
                while (i >= channelStart[ch + 1]) ch++;
                float output = level + 47 - p.matrix_gain[pro] + beq[i * 12 / 65][pro];
                res.element[i] = Math.Min(output, 90 + 3 * mpo[ch][pro]);
            }
            return 0;
        }

        /// <summary>
        /// Fits program 0 to the soft-speech target: matrix_gain gives the mean gain, and each BEQ
        /// band the target's difference from that mean at the nearest of the eleven frequencies.
        /// </summary>
        public static Int16 Ethos_AutoFit(Int16 iterations, Int16 mode, ref Ethos_Target target)
        {
            if (!initialized) return 1;
            Ethos_Params p = aids[ear].para;
            float mean = 0;
            foreach (float gain in target.sng50) mean += gain / target.sng50.Length;
            Int16 matrix = (Int16)Math.Max(0, Math.Min(47, Math.Round(47 - mean)));
            p.matrix_gain[0] = matrix;
            Int16[][] beq = { p.BEQ1_gain, p.BEQ2_gain, p.BEQ3_gain, p.BEQ4_gain, p.BEQ5_gain, p.BEQ6_gain, p.BEQ7_gain, p.BEQ8_gain, p.BEQ9_gain, p.BEQ10_gain, p.BEQ11_gain, p.BEQ12_gain };
            for (int band = 0; band < 12; band++)
            {
                beq[band][0] = (Int16)Math.Round(target.sng50[band * 11 / 12] - (47 - matrix));
            }
            return 0;
        }
    }
}
