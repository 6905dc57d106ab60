/*
 * Parses raw reply buffers for many device families into fixed-layout records using interop
 * marshalling. A caller sets Family and then passes a reply to ParserProgramVCOMap or
 * ParserVerifyVCOMap. The matching private method skips the reply's first byte, copies the next
 * bytes into unmanaged memory sized to that family's record, and lets the marshaller fill the
 * record's fields. Records live in lazily created static properties, one debug record and one
 * final-measurement record per family, so all callers share the same instances and each parse
 * overwrites them. For some families the parsed VCO map floats are then reordered in groups of
 * four.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TimeMachine.Helpers
{
    /// <summary>
    /// Static holder for the size constants, the marshalled record layouts, one shared instance of
    /// each record, and the two parse entry points. Because everything is static, a parse for one
    /// family leaves every other family's records as they were.
    /// </summary>
    public static class BinaryStructParser
    {
        /// <summary>
        /// Per-family sizes. In the code shown they are used as SizeConst values, so changing one
        /// changes how many bytes a record takes and where every later field starts. VCO_MAP_LENGTH
        /// is doubled when sizing DbgVCOMap, REGS_PER_ROW sizes the Re15 array, and OTP_NVM_COUNT
        /// sizes the two NVM arrays.
        /// </summary>
        public const int KOBE_REGS_COUNT = 7;
        /// <summary>
        /// Kobe's NVM arrays are sized by KOBE_REGS_COUNT, not by this value, so editing this
        /// constant alone does not change the Kobe record layout.
        /// </summary>
        public const int KOBE_NVM_LENGTH = 7;
        public const int NOME_NVM_LENGTH = 11;
        public const int NOME_REGS_COUNT = 11;
        /// <summary>
        /// A map length of 8 gives a 16-float DbgVCOMap (64 bytes), because the field is sized as
        /// twice this value.
        /// </summary>
        public const int NOME_VCO_MAP_LENGTH = 8;
        public const int HYDRA_NVM_LENGTH = 11;
        public const int HYDRA_REGS_COUNT = 11;
        public const int HYDRA_VCO_MAP_LENGTH = 8;
        public const int SLEEPY_NVM_LENGTH = 10;
        public const int SLEEPY_REGS_COUNT = 10;
        /// <summary>
        /// Sleepy's 16 doubles to 32 floats (128 bytes) in DbgVCOMap. That 32-float length is what
        /// lets the XOR 28 reordering stay inside the array.
        /// </summary>
        public const int SLEEPY_VCO_MAP_LENGTH = 16;
        /// <summary>
        /// The Encore SE record uses OTP_NVM_COUNT (128 UInt16 values, 256 bytes per NVM array),
        /// REGS_PER_ROW (8 values for Re15) and VCO_MAP_LENGTH. The layouts shown do not use
        /// REGS_NVMS_COUNT.
        /// </summary>
        public const int ENCORE_SE_OTP_NVM_COUNT = 128;
        public const int ENCORE_SE_REGS_NVMS_COUNT = 256;
        public const int ENCORE_SE_VCO_MAP_LENGTH = 16;
        public const int ENCORE_SE_REGS_PER_ROW = 8;
        public const int ENCORE_DE_OTP_NVM_COUNT = 128;
        public const int ENCORE_DE_REGS_NVMS_COUNT = 256;
        public const int ENCORE_DE_VCO_MAP_LENGTH = 16;
        public const int ENCORE_DE_REGS_PER_ROW = 8;
        public const int PENNY_OTP_NVM_COUNT = 128;
        public const int PENNY_REGS_NVMS_COUNT = 256;
        public const int PENNY_VCO_MAP_LENGTH = 16;
        public const int PENNY_REGS_PER_ROW = 8;
        public const int NORTHSTAR_OTP_NVM_COUNT = 128;
        public const int NORTHSTAR_REGS_NVMS_COUNT = 256;
        /// <summary>
        /// 64 doubles to 128 floats (512 bytes) in the Northstar map, the largest map size here
        /// along with Elite and Emerald.
        /// </summary>
        public const int NORTHSTAR_VCO_MAP_LENGTH = 64;
        public const int NORTHSTAR_REGS_PER_ROW = 8;
        public const int HARRISON_OTP_NVM_COUNT = 128;
        public const int HARRISON_REGS_NVMS_COUNT = 256;
        /// <summary>
        /// Harrison's 32 doubles to a 64-float map (256 bytes).
        /// </summary>
        public const int HARRISON_VCO_MAP_LENGTH = 32;
        public const int HARRISON_REGS_PER_ROW = 8;
        /// <summary>
        /// The Elite families use 160 OTP NVM entries rather than 128, so each NVM array takes 320
        /// bytes. Every field after the arrays sits further into the reply than it does in the
        /// 128-entry families.
        /// </summary>
        public const int ELITE_DE_OTP_NVM_COUNT = 160;
        public const int ELITE_DE_REGS_NVMS_COUNT = 320;
        public const int ELITE_DE_VCO_MAP_LENGTH = 64;
        public const int ELITE_DE_REGS_PER_ROW = 8;
        public const int ELITE_SE_OTP_NVM_COUNT = 160;
        public const int ELITE_SE_REGS_NVMS_COUNT = 320;
        public const int ELITE_SE_VCO_MAP_LENGTH = 64;
        public const int ELITE_SE_REGS_PER_ROW = 8;
        public const int JIFFY_OTP_NVM_COUNT = 128;
        public const int JIFFY_REGS_NVMS_COUNT = 256;
        public const int JIFFY_VCO_MAP_LENGTH = 16;
        public const int JIFFY_REGS_PER_ROW = 8;
        /// <summary>
        /// Emerald uses the same 160-entry NVM arrays and 64-length map as the Elite families.
        /// </summary>
        public const int EMERALD_OTP_NVM_COUNT = 160;
        public const int EMERALD_REGS_NVMS_COUNT = 320;
        public const int EMERALD_VCO_MAP_LENGTH = 64;
        public const int EMERALD_REGS_PER_ROW = 8;
        public const int XCALIBUR_OTP_NVM_COUNT = 128;
        public const int XCALIBUR_REGS_NVMS_COUNT = 256;
        public const int XCALIBUR_VCO_MAP_LENGTH = 16;
        public const int XCALIBUR_REGS_PER_ROW = 8;

        /// <summary>
        /// Pack = 1 stops the marshaller from inserting padding, so each field begins right after
        /// the previous one, just as the bytes arrive in the reply. Kobe's debug record has no VCO
        /// map and starts directly with Re15.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_kobe_t
        {
            /// <summary>
            /// Here Re15 is a single UInt16 (2 bytes). The families from Encore SE onward use an
            /// array of REGS_PER_ROW values instead.
            /// </summary>
            public UInt16 Re15;
            /// <summary>
            /// ByValArray with SizeConst 7 marshals the array inline as 7 UInt16 values (14 bytes),
            /// not as a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = KOBE_REGS_COUNT)]
            public UInt16[] DbgOrigNVM;
            /// <summary>
            /// Follows DbgOrigNVM directly and has the same 7-entry, 14-byte layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = KOBE_REGS_COUNT)]
            public UInt16[] DbgCalcNVM;
            /// <summary>
            /// Nested record that closes the debug layout. It is filled from the bytes that follow
            /// DbgCalcNVM.
            /// </summary>
            public final_param_mes_res_kobe_t DbgMeasuredData;
            /// <summary>
            /// The empty constructor leaves the arrays and the nested record null. They only get
            /// values when PtrToStructure fills the instance, so reading them before a successful
            /// parse gives null.
            /// </summary>
            public debug_data_kobe_t()
            {
            }
        }

        /// <summary>
        /// Six UInt32 fields and one byte with Pack = 1 come to 24 + 1 = 25 bytes. Without packing,
        /// 3 padding bytes would normally be added, giving 28. The offsets are 0, 4, 8, 12, 16, 20
        /// and 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_kobe_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            /// <summary>
            /// Single status byte at offset 24. It is the last byte the marshaller reads for this
            /// record.
            /// </summary>
            public byte CurrMeasStat;
            public final_param_mes_res_kobe_t()
            {
            }
        }

        /// <summary>
        /// Unlike Kobe, the Nome debug record begins with the VCO map, so every later field sits 64
        /// bytes further into the reply.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_nome_t
        {
            /// <summary>
            /// NOME_VCO_MAP_LENGTH * 2 = 16 floats, read in the order the reply sends them.
            /// ProgramDataPreparation then swaps their four-float groups.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NOME_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;
            /// <summary>
            /// A single UInt16, as in Kobe. It follows the 64-byte map directly.
            /// </summary>
            public UInt16 Re15;
            /// <summary>
            /// 11 UInt16 values (22 bytes), sized by NOME_REGS_COUNT.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NOME_REGS_COUNT)]
            public UInt16[] DbgOrigNVM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NOME_REGS_COUNT)]
            public UInt16[] DbgCalcNVM;
            /// <summary>
            /// Nested final-measurement layout with the same 25-byte shape as the Kobe record.
            /// </summary>
            public final_param_mes_res_nome_t DbgMeasuredData;
            public debug_data_nome_t()
            {
            }
        }

        /// <summary>
        /// Same field order and 25-byte packed size as final_param_mes_res_kobe_t. It is a separate
        /// type so that each family has its own shared instance.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_nome_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_nome_t()
            {
            }
        }

        /// <summary>
        /// Same shape as the Nome debug record: a 16-float map, a single Re15, and two 11-entry NVM
        /// arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_hydra_t
        {
            /// <summary>
            /// 16 floats. Like Nome, these are reordered with XOR 12 after parsing.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HYDRA_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;
            public UInt16 Re15;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HYDRA_REGS_COUNT)]
            public UInt16[] DbgOrigNVM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HYDRA_REGS_COUNT)]
            public UInt16[] DbgCalcNVM;
            /// <summary>
            /// Filled from the bytes that follow the two 11-entry NVM arrays.
            /// </summary>
            public final_param_mes_res_hydra_t DbgMeasuredData;
            public debug_data_hydra_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes, with the same offsets as the other UInt32-based final records.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_hydra_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_hydra_t()
            {
            }
        }

        /// <summary>
        /// Sleepy has a larger map and 10-entry NVM arrays, but otherwise the same field order as
        /// Nome and Hydra.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_sleepy_t
        {
            /// <summary>
            /// 32 floats (128 bytes). ProgramDataPreparation reorders them with XOR 28.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SLEEPY_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;
            public UInt16 Re15;
            /// <summary>
            /// 10 UInt16 values (20 bytes), sized by SLEEPY_REGS_COUNT.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SLEEPY_REGS_COUNT)]
            public UInt16[] DbgOrigNVM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SLEEPY_REGS_COUNT)]
            public UInt16[] DbgCalcNVM;
            /// <summary>
            /// Nested 25-byte final-measurement layout placed after the two 20-byte NVM arrays.
            /// </summary>
            public final_param_mes_res_sleepy_t DbgMeasuredData;
            public debug_data_sleepy_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes, offsets 0 to 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_sleepy_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_sleepy_t()
            {
            }
        }

        /// <summary>
        /// This is the first layout where Re15 is an array. It is followed by 128-entry NVM arrays,
        /// so the nested record starts far into the reply.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_encore_se_t
        {
            /// <summary>
            /// 32 floats. In this family they are kept in the order received.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_SE_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;
            /// <summary>
            /// 8 UInt16 values (16 bytes) instead of the single 2-byte value used by the earlier
            /// families, so the fields after it shift by 14 more bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_SE_REGS_PER_ROW)]
            public UInt16[] Re15;
            /// <summary>
            /// 128 UInt16 values (256 bytes) sized by ENCORE_SE_OTP_NVM_COUNT. DbgCalcNVM has the
            /// same size and follows directly.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_SE_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_SE_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;
            /// <summary>
            /// Nested 25-byte record read after both 256-byte NVM arrays.
            /// </summary>
            public final_param_mes_res_encore_se_t DbgMeasuredData;
            public debug_data_encore_se_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes with the shared UInt32 layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_encore_se_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_encore_se_t()
            {
            }
        }

        /// <summary>
        /// Same shape and sizes as the Encore SE debug record, with its own nested record type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_encore_de_t
        {
            /// <summary>
            /// 32 floats, kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_DE_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;
            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_DE_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 128 UInt16 values (256 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_DE_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENCORE_DE_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte final-measurement record for this family.
            /// </summary>
            public final_param_mes_res_encore_de_t DbgMeasuredData;

            public debug_data_encore_de_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes, offsets 0 to 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_encore_de_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_encore_de_t()
            {
            }
        }

        /// <summary>
        /// Same field order as the Encore layouts, with a 32-float map that is reordered after
        /// parsing.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_penny_t
        {
            /// <summary>
            /// 32 floats. Unlike Encore, ProgramDataPreparation reorders them with XOR 28.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PENNY_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PENNY_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 128 UInt16 values (256 bytes). DbgCalcNVM matches it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PENNY_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PENNY_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte record read after the NVM arrays.
            /// </summary>
            public final_param_mes_res_penny_t DbgMeasuredData;

            public debug_data_penny_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes with the shared UInt32 layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_penny_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_penny_t()
            {
            }
        }

        /// <summary>
        /// The largest map here: 128 floats (512 bytes) ahead of the Re15 array and two 128-entry
        /// NVM arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_northstar_t
        {
            /// <summary>
            /// NORTHSTAR_VCO_MAP_LENGTH * 2 = 128 floats, kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NORTHSTAR_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NORTHSTAR_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 128 UInt16 values (256 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NORTHSTAR_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NORTHSTAR_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte record for this family.
            /// </summary>
            public final_param_mes_res_northstar_t DbgMeasuredData;

            public debug_data_northstar_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes, offsets 0 to 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_northstar_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_northstar_t()
            {
            }
        }

        /// <summary>
        /// A 64-float map followed by the same Re15 array and 128-entry NVM arrays. Its nested
        /// record has a different, longer layout than the other families.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_harrison_t
        {
            /// <summary>
            /// 64 floats (256 bytes), kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HARRISON_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HARRISON_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 128 UInt16 values (256 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HARRISON_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HARRISON_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested Harrison final record, 29 bytes rather than 25.
            /// </summary>
            public final_param_mes_res_harrison_t DbgMeasuredData;

            public debug_data_harrison_t()
            {
            }
        }

        /// <summary>
        /// The frequency fields here are 4-byte floats, not UInt32, so the same bytes are read as
        /// IEEE single-precision values. The total is 16 + 8 + 1 + 4 = 29 packed bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_harrison_t
        {
            /// <summary>
            /// Occupies the same four bytes as FreqDigLow in the other final records, but the
            /// marshaller reads those bytes as a float.
            /// </summary>
            public float FreqDigLow;
            public float FreqDigHigh;
            public float FreqAnLow;
            public float FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            /// <summary>
            /// Status byte at offset 24. Pack = 1 keeps it there, with no padding before the next
            /// field.
            /// </summary>
            public byte CurrMeasStat;
            /// <summary>
            /// Extra UInt32 at offset 25, right after the status byte. Because of it, the Harrison
            /// verify reply must carry four more bytes than the other families.
            /// </summary>
            public UInt32 postDivider;
            public final_param_mes_res_harrison_t()
            {
            }
        }

        /// <summary>
        /// A 64-float map, an 8-entry Re15, and 160-entry NVM arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_elite_de_t
        {
            /// <summary>
            /// 64 floats, kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_DE_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_DE_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 160 UInt16 values (320 bytes), sized by ELITE_DE_OTP_NVM_COUNT.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_DE_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_DE_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte record read after both 320-byte NVM arrays.
            /// </summary>
            public final_param_mes_res_elite_de_t DbgMeasuredData;

            public debug_data_elite_de_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes, offsets 0 to 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_elite_de_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_elite_de_t()
            {
            }
        }

        /// <summary>
        /// Same sizes as the Elite DE debug record.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_elite_se_t
        {
            /// <summary>
            /// 64 floats, kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_SE_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_SE_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 160 UInt16 values (320 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_SE_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELITE_SE_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Typed as final_param_mes_res_elite_de_t, so the nested bytes follow that type's
            /// 25-byte layout. The standalone FinalParamEliteSe record is a
            /// final_param_mes_res_elite_se_t filled separately by VerifyDataPreparation.
            /// </summary>
            public final_param_mes_res_elite_de_t DbgMeasuredData;

            public debug_data_elite_se_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes. This is the type VerifyDataPreparation fills for the EliteSE family.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_elite_se_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_elite_se_t()
            {
            }
        }

        /// <summary>
        /// Same sizes as the Encore layouts, with a 32-float map.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_jiffy_t
        {
            /// <summary>
            /// 32 floats, kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = JIFFY_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = JIFFY_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 128 UInt16 values (256 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = JIFFY_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = JIFFY_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte record for this family.
            /// </summary>
            public final_param_mes_res_jiffy_t DbgMeasuredData;

            public debug_data_jiffy_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes with the shared UInt32 layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_jiffy_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_jiffy_t()
            {
            }
        }

        /// <summary>
        /// Same sizes as the Elite layouts: a 64-float map and 160-entry NVM arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_emerald_t
        {
            /// <summary>
            /// 64 floats, kept in received order.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = EMERALD_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = EMERALD_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 160 UInt16 values (320 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = EMERALD_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = EMERALD_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte record for this family.
            /// </summary>
            public final_param_mes_res_emerald_t DbgMeasuredData;

            public debug_data_emerald_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes, offsets 0 to 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_emerald_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_emerald_t()
            {
            }
        }

        /// <summary>
        /// Same sizes as the Encore layouts, but the 32-float map is reordered after parsing, as
        /// for Sleepy and Penny.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class debug_data_xcalibur_t
        {
            /// <summary>
            /// 32 floats, reordered with XOR 28 by ProgramDataPreparation.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = XCALIBUR_VCO_MAP_LENGTH * 2)]
            public float[] DbgVCOMap;

            /// <summary>
            /// 8 UInt16 values (16 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = XCALIBUR_REGS_PER_ROW)]
            public UInt16[] Re15;

            /// <summary>
            /// 128 UInt16 values (256 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = XCALIBUR_OTP_NVM_COUNT)]
            public UInt16[] DbgOrigNVM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = XCALIBUR_OTP_NVM_COUNT)]
            public UInt16[] DbgCalcNVM;

            /// <summary>
            /// Nested 25-byte record for this family.
            /// </summary>
            public final_param_mes_res_xcalibur_t DbgMeasuredData;

            public debug_data_xcalibur_t()
            {
            }
        }

        /// <summary>
        /// 25 packed bytes with the shared UInt32 layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class final_param_mes_res_xcalibur_t
        {
            public UInt32 FreqDigLow;
            public UInt32 FreqDigHigh;
            public UInt32 FreqAnLow;
            public UInt32 FreqAnHigh;
            public UInt32 CurrLow;
            public UInt32 CurrHigh;
            public byte CurrMeasStat;
            public final_param_mes_res_xcalibur_t()
            {
            }
        }

        /// <summary>
        /// Backing field. It stays null until the property is first read or assigned.
        /// </summary>
        private static debug_data_kobe_t _debugDataKobe;

        /// <summary>
        /// The getter creates an empty record on first use, so callers never get null from it. The
        /// setter compares by reference (no equality operator is defined on the record type), so
        /// assigning the same instance does nothing. Assigning null clears the field, and the next
        /// read creates a fresh empty record.
        /// </summary>
        public static debug_data_kobe_t  DebugDataKobe
        {
            get
            {
                // Lazy creation also means ProgramDataPreparation always has an instance to pass
                // to Marshal.SizeOf and PtrToStructure.
                if (_debugDataKobe == null)
                    _debugDataKobe = new debug_data_kobe_t();
                return _debugDataKobe;
            }
            set
            {
                if (_debugDataKobe != value)
                    _debugDataKobe = value;
            }
        } 

        /// <summary>
        /// Backing field for DebugDataNome. It is null until first read or set.
        /// </summary>
        private static debug_data_nome_t _debugDataNome;

        /// <summary>
        /// Same lazy-get and reference-compare pattern as DebugDataKobe. The instance returned is
        /// the one the Nome parse fills in place.
        /// </summary>
        public static debug_data_nome_t DebugDataNome
        {
            get
            {
                if (_debugDataNome == null)
                    _debugDataNome = new debug_data_nome_t();
                return _debugDataNome;
            }
            set
            {
                if (_debugDataNome != value)
                    _debugDataNome = value;
            }
        }

        private static debug_data_hydra_t _debugDataHydra;

        public static debug_data_hydra_t DebugDataHydra
        {
            get
            {
                if (_debugDataHydra == null)
                    _debugDataHydra = new debug_data_hydra_t();
                return _debugDataHydra;
            }
            set
            {
                if (_debugDataHydra != value)
                    _debugDataHydra = value;
            }
        }

        private static debug_data_sleepy_t _debugDataSleepy;

        public static debug_data_sleepy_t DebugDataSleepy
        {
            get
            {
                if (_debugDataSleepy == null)
                    _debugDataSleepy = new debug_data_sleepy_t();
                return _debugDataSleepy;
            }
            set
            {
                if (_debugDataSleepy != value)
                    _debugDataSleepy = value;
            }
        }

        private static debug_data_encore_se_t _debugDataEncoreSe;

        /// <summary>
        /// Lazy shared Encore SE debug record. Parsing fills this same instance, so references
        /// already held by callers see the new values.
        /// </summary>
        public static debug_data_encore_se_t DebugDataEncoreSe
        {
            get
            {
                if (_debugDataEncoreSe == null)
                    _debugDataEncoreSe = new debug_data_encore_se_t();
                return _debugDataEncoreSe;
            }
            set
            {
                if (_debugDataEncoreSe != value)
                    _debugDataEncoreSe = value;
            }
        }

        private static debug_data_encore_de_t _debugDataEncoreDe;

        public static debug_data_encore_de_t DebugDataEncoreDe
        {
            get
            {
                if (_debugDataEncoreDe == null)
                    _debugDataEncoreDe = new debug_data_encore_de_t();
                return _debugDataEncoreDe;
            }
            set
            {
                if (_debugDataEncoreDe != value)
                    _debugDataEncoreDe = value;
            }
        }

        private static debug_data_penny_t _debugDataPenny;

        public static debug_data_penny_t DebugDataPenny
        {
            get
            {
                if (_debugDataPenny == null)
                    _debugDataPenny = new debug_data_penny_t();
                return _debugDataPenny;
            }
            set
            {
                if (_debugDataPenny != value)
                    _debugDataPenny = value;
            }
        }

        private static debug_data_northstar_t _debugDataNorthstar;

        public static debug_data_northstar_t DebugDataNorthstar
        {
            get
            {
                if (_debugDataNorthstar == null)
                    _debugDataNorthstar = new debug_data_northstar_t();
                return _debugDataNorthstar;
            }
            set
            {
                if (_debugDataNorthstar != value)
                    _debugDataNorthstar = value;
            }
        }

        private static debug_data_harrison_t _debugDataHarrison;

        /// <summary>
        /// Lazy shared Harrison debug record. Its DbgMeasuredData uses the 29-byte Harrison final
        /// layout.
        /// </summary>
        public static debug_data_harrison_t DebugDataHarrison
        {
            get
            {
                if (_debugDataHarrison == null)
                    _debugDataHarrison = new debug_data_harrison_t();
                return _debugDataHarrison;
            }
            set
            {
                if (_debugDataHarrison != value)
                    _debugDataHarrison = value;
            }
        }

        private static debug_data_elite_de_t _debugDataEliteDe;

        public static debug_data_elite_de_t DebugDataEliteDe
        {
            get
            {
                if (_debugDataEliteDe == null)
                    _debugDataEliteDe = new debug_data_elite_de_t();
                return _debugDataEliteDe;
            }
            set
            {
                if (_debugDataEliteDe != value)
                    _debugDataEliteDe = value;
            }
        }

        private static debug_data_elite_se_t _debugDataEliteSe;

        /// <summary>
        /// Lazy shared Elite SE debug record. It is separate from FinalParamEliteSe, which only the
        /// verify parse fills.
        /// </summary>
        public static debug_data_elite_se_t DebugDataEliteSe
        {
            get
            {
                if (_debugDataEliteSe == null)
                    _debugDataEliteSe = new debug_data_elite_se_t();
                return _debugDataEliteSe;
            }
            set
            {
                if (_debugDataEliteSe != value)
                    _debugDataEliteSe = value;
            }
        }

        private static debug_data_jiffy_t _debugDataJiffy;

        public static debug_data_jiffy_t DebugDataJiffy
        {
            get
            {
                if (_debugDataJiffy == null)
                    _debugDataJiffy = new debug_data_jiffy_t();
                return _debugDataJiffy;
            }
            set
            {
                if (_debugDataJiffy != value)
                    _debugDataJiffy = value;
            }
        }

        private static debug_data_emerald_t _debugDataEmerald;

        public static debug_data_emerald_t DebugDataEmerald
        {
            get
            {
                if (_debugDataEmerald == null)
                    _debugDataEmerald = new debug_data_emerald_t();
                return _debugDataEmerald;
            }
            set
            {
                if (_debugDataEmerald != value)
                    _debugDataEmerald = value;
            }
        }

        private static debug_data_xcalibur_t _debugDataXcalibur;

        public static debug_data_xcalibur_t DebugDataXcalibur
        {
            get
            {
                if (_debugDataXcalibur == null)
                    _debugDataXcalibur = new debug_data_xcalibur_t();
                return _debugDataXcalibur;
            }
            set
            {
                if (_debugDataXcalibur != value)
                    _debugDataXcalibur = value;
            }
        }

        /// <summary>
        /// Backing field for the Kobe final-measurement record.
        /// </summary>
        private static final_param_mes_res_kobe_t _finalParamKobe;

        /// <summary>
        /// Lazily created like the debug records. VerifyDataPreparation fills this instance, which
        /// is separate from DebugDataKobe.DbgMeasuredData.
        /// </summary>
        public static final_param_mes_res_kobe_t FinalParamKobe
        {
            get
            {
                if (_finalParamKobe == null)
                    _finalParamKobe = new final_param_mes_res_kobe_t();
                return _finalParamKobe;
            }
            set
            {
                if (_finalParamKobe != value)
                    _finalParamKobe = value;
            }
        } 

        private static final_param_mes_res_nome_t _finalParamNome;

        public static final_param_mes_res_nome_t FinalParamNome
        {
            get
            {
                if (_finalParamNome == null)
                    _finalParamNome = new final_param_mes_res_nome_t();
                return _finalParamNome;
            }
            set
            {
                if (_finalParamNome != value)
                    _finalParamNome = value;
            }
        }

        private static final_param_mes_res_hydra_t _finalParamHydra;

        public static final_param_mes_res_hydra_t FinalParamHydra
        {
            get
            {
                if (_finalParamHydra == null)
                    _finalParamHydra = new final_param_mes_res_hydra_t();
                return _finalParamHydra;
            }
            set
            {
                if (_finalParamHydra != value)
                    _finalParamHydra = value;
            }
        }

        private static final_param_mes_res_sleepy_t _finalParamSleepy;

        public static final_param_mes_res_sleepy_t FinalParamSleepy
        {
            get
            {
                if (_finalParamSleepy == null)
                    _finalParamSleepy = new final_param_mes_res_sleepy_t();
                return _finalParamSleepy;
            }
            set
            {
                if (_finalParamSleepy != value)
                    _finalParamSleepy = value;
            }
        }

        private static final_param_mes_res_encore_se_t _finalParamEncoreSe;

        public static final_param_mes_res_encore_se_t FinalParamEncoreSe
        {
            get
            {
                if (_finalParamEncoreSe == null)
                    _finalParamEncoreSe = new final_param_mes_res_encore_se_t();
                return _finalParamEncoreSe;
            }
            set
            {
                if (_finalParamEncoreSe != value)
                    _finalParamEncoreSe = value;
            }
        }

        private static final_param_mes_res_encore_de_t _finalParamEncoreDe;

        public static final_param_mes_res_encore_de_t FinalParamEncoreDe
        {
            get
            {
                if (_finalParamEncoreDe == null)
                    _finalParamEncoreDe = new final_param_mes_res_encore_de_t();
                return _finalParamEncoreDe;
            }
            set
            {
                if (_finalParamEncoreDe != value)
                    _finalParamEncoreDe = value;
            }
        }

        private static final_param_mes_res_penny_t _finalParamPenny;

        public static final_param_mes_res_penny_t FinalParamPenny
        {
            get
            {
                if (_finalParamPenny == null)
                    _finalParamPenny = new final_param_mes_res_penny_t();
                return _finalParamPenny;
            }
            set
            {
                if (_finalParamPenny != value)
                    _finalParamPenny = value;
            }
        }

        private static final_param_mes_res_northstar_t _finalParamNorthstar;

        public static final_param_mes_res_northstar_t FinalParamNorthstar
        {
            get
            {
                if (_finalParamNorthstar == null)
                    _finalParamNorthstar = new final_param_mes_res_northstar_t();
                return _finalParamNorthstar;
            }
            set
            {
                if (_finalParamNorthstar != value)
                    _finalParamNorthstar = value;
            }
        }

        private static final_param_mes_res_harrison_t _finalParamHarrison;

        /// <summary>
        /// Lazy shared Harrison final record. A verify parse fills its float frequencies and
        /// trailing postDivider.
        /// </summary>
        public static final_param_mes_res_harrison_t FinalParamHarrison
        {
            get
            {
                if (_finalParamHarrison == null)
                    _finalParamHarrison = new final_param_mes_res_harrison_t();
                return _finalParamHarrison;
            }
            set
            {
                if (_finalParamHarrison != value)
                    _finalParamHarrison = value;
            }
        }

        private static final_param_mes_res_elite_de_t _finalParamEliteDe;

        public static final_param_mes_res_elite_de_t FinalParamEliteDe
        {
            get
            {
                if (_finalParamEliteDe == null)
                    _finalParamEliteDe = new final_param_mes_res_elite_de_t();
                return _finalParamEliteDe;
            }
            set
            {
                if (_finalParamEliteDe != value)
                    _finalParamEliteDe = value;
            }
        }

        private static final_param_mes_res_elite_se_t _finalParamEliteSe;

        /// <summary>
        /// Lazy shared Elite SE final record, of type final_param_mes_res_elite_se_t. This is the
        /// instance filled when Family is EliteSE.
        /// </summary>
        public static final_param_mes_res_elite_se_t FinalParamEliteSe
        {
            get
            {
                if (_finalParamEliteSe == null)
                    _finalParamEliteSe = new final_param_mes_res_elite_se_t();
                return _finalParamEliteSe;
            }
            set
            {
                if (_finalParamEliteSe != value)
                    _finalParamEliteSe = value;
            }
        }

        private static final_param_mes_res_jiffy_t _finalParamJiffy;

        public static final_param_mes_res_jiffy_t FinalParamJiffy
        {
            get
            {
                if (_finalParamJiffy == null)
                    _finalParamJiffy = new final_param_mes_res_jiffy_t();
                return _finalParamJiffy;
            }
            set
            {
                if (_finalParamJiffy != value)
                    _finalParamJiffy = value;
            }
        }

        private static final_param_mes_res_emerald_t _finalParamEmerald;

        public static final_param_mes_res_emerald_t FinalParamEmerald
        {
            get
            {
                if (_finalParamEmerald == null)
                    _finalParamEmerald = new final_param_mes_res_emerald_t();
                return _finalParamEmerald;
            }
            set
            {
                if (_finalParamEmerald != value)
                    _finalParamEmerald = value;
            }
        }

        private static final_param_mes_res_xcalibur_t _finalParamXcalibur;

        public static final_param_mes_res_xcalibur_t FinalParamXcalibur
        {
            get
            {
                if (_finalParamXcalibur == null)
                    _finalParamXcalibur = new final_param_mes_res_xcalibur_t();
                return _finalParamXcalibur;
            }
            set
            {
                if (_finalParamXcalibur != value)
                    _finalParamXcalibur = value;
            }
        }

        /// <summary>
        /// Chooses which record both parse methods fill, so it must be set before they are called.
        /// If its value matches no case in a switch, nothing is read and the parse still returns
        /// true.
        /// </summary>
        public static TimeMachineHelper.Constants.CmosFamily Family { get; set;}

        /// <summary>
        /// Reads a calibration debug reply into the DebugData record for the current Family.
        /// Returns false when the reply could not be parsed.
        /// </summary>
        public static bool ParserProgramVCOMap(byte[] data)
        {
            // Passes the result through unchanged, so true can also mean that Family matched no
            // case.
            return ProgramDataPreparation(data);
        }

        /// <summary>
        /// Reads a final measurement reply into the FinalParam record for the current Family.
        /// Returns false when the reply could not be parsed.
        /// </summary>
        public static bool ParserVerifyVCOMap(Byte[] data)
        {
            // The verify reply is read into the standalone FinalParam record for Family, not into
            // any debug record's nested DbgMeasuredData.
            return VerifyDataPreparation(data);
        }

        /// <summary>
        /// Fills the debug record for Family from a reply. The reply's first byte is skipped and
        /// the record's packed size is read from the next bytes. Afterwards the VCO map of some
        /// families is reordered in groups of four floats.
        /// </summary>
        private static bool ProgramDataPreparation(byte[] data)
        {
            // Starts as IntPtr.Zero so the finally block can free it whether or not any case
            // allocated memory.
            IntPtr pStruct = IntPtr.Zero;
            try
            {
                int size = 0;
                // Scratch list for reordering the VCO map. It is filled from the parsed array so
                // its Count matches, and index assignments never fall outside it.
                List<float> dataList;
                switch (Family)
                {
                    // Kobe's debug record has no VCO map, so this case only marshals and does no
                    // reordering.
                    case TimeMachineHelper.Constants.CmosFamily.Kobe:
                        // Marshal.SizeOf on the instance uses the declared layout, not the
                        // contents. It is the packed byte count of every field, including the
                        // inline arrays and the nested record.
                        size = Marshal.SizeOf(DebugDataKobe);
                        pStruct = Marshal.AllocHGlobal(size);
                        // Copies bytes starting at index 1, so the reply must hold at least size +
                        // 1 bytes. A shorter or null buffer throws, and the method returns false.
                        Marshal.Copy(data, 1, pStruct, size);
                        // Fills the existing shared instance in place and creates new arrays for
                        // its ByValArray fields. If Copy already threw, this never runs and the
                        // record keeps its earlier values.
                        Marshal.PtrToStructure(pStruct, DebugDataKobe);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Nome:
                        size = Marshal.SizeOf(DebugDataNome);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataNome);
                        // The list keeps the source order while the loop writes into it, so
                        // reading from the array never sees an entry this loop has already moved.
                        // Trace: i = 0 goes to 12, i = 5 goes to 9, and i = 13 goes to 1.
                        dataList = new List<float>(DebugDataNome.DbgVCOMap);
                        for (int i = 0; i < DebugDataNome.DbgVCOMap.Length; i++)
                        {
                            // NOME_VCO_MAP_LENGTH * 2 = 16 floats, so the groups of four are
                            // reversed with XOR 12, as XOR 28 reverses them in the 32-float maps.
                            dataList[(i ^ 12)] = DebugDataNome.DbgVCOMap[i];
                        }
                        // Replaces the map array on the shared record with the reordered copy.
                        DebugDataNome.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Hydra:
                        size = Marshal.SizeOf(DebugDataHydra);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataHydra);
                        // Same 16-float XOR 12 reordering as Nome, applied to the Hydra map.
                        dataList = new List<float>(DebugDataHydra.DbgVCOMap);
                        for (int i = 0; i < DebugDataHydra.DbgVCOMap.Length; i++)
                        {
                            // HYDRA_VCO_MAP_LENGTH * 2 = 16 floats, so the groups of four are
                            // reversed with XOR 12, as XOR 28 reverses them in the 32-float maps.
                            dataList[(i ^ 12)] = DebugDataHydra.DbgVCOMap[i];
                        }
                        DebugDataHydra.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Sleepy:
                        size = Marshal.SizeOf(DebugDataSleepy);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataSleepy);
                        // The Sleepy map has 32 floats, so XOR 28 flips index bits 2 to 4 only and
                        // keeps every target inside 0 to 31.
                        dataList = new List<float>(DebugDataSleepy.DbgVCOMap);
                        for (int i = 0; i < DebugDataSleepy.DbgVCOMap.Length; i++)
                        {
                            // Trace: i = 0 goes to 28, i = 3 goes to 31, i = 4 goes to 24, and i =
                            // 28 goes to 0. Each four-float group keeps its inner order while the
                            // order of the groups is reversed.
                            dataList[(i ^ 28)] = DebugDataSleepy.DbgVCOMap[i];
                        }
                        DebugDataSleepy.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EncoreSE:
                        size = Marshal.SizeOf(DebugDataEncoreSe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataEncoreSe);
                        dataList = new List<float>(DebugDataEncoreSe.DbgVCOMap);
                        for (int i = 0; i < DebugDataEncoreSe.DbgVCOMap.Length; i++)
                        {
                            // The target index equals the source index, so the Encore SE map keeps
                            // the order in which it was received.
                            dataList[i] = DebugDataEncoreSe.DbgVCOMap[i];
                        }
                        DebugDataEncoreSe.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EncoreDE:
                        size = Marshal.SizeOf(DebugDataEncoreDe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataEncoreDe);
                        dataList = new List<float>(DebugDataEncoreDe.DbgVCOMap);
                        for (int i = 0; i < DebugDataEncoreDe.DbgVCOMap.Length; i++)
                        {
                            // Identity copy, so the Encore DE map keeps its received order.
                            dataList[i] = DebugDataEncoreDe.DbgVCOMap[i];
                        }
                        DebugDataEncoreDe.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Penny:
                        size = Marshal.SizeOf(DebugDataPenny);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataPenny);
                        dataList = new List<float>(DebugDataPenny.DbgVCOMap);
                        for (int i = 0; i < DebugDataPenny.DbgVCOMap.Length; i++)
                        {
                            // Penny's map is also 32 floats, so XOR 28 reverses its eight
                            // four-float groups exactly as for Sleepy.
                            dataList[(i ^ 28)] = DebugDataPenny.DbgVCOMap[i];
                        }
                        DebugDataPenny.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Northstar:
                        size = Marshal.SizeOf(DebugDataNorthstar);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataNorthstar);
                        dataList = new List<float>(DebugDataNorthstar.DbgVCOMap);
                        for (int i = 0; i < DebugDataNorthstar.DbgVCOMap.Length; i++)
                        {
                            // Identity copy over 128 floats, so the Northstar map keeps its
                            // received order.
                            dataList[i] = DebugDataNorthstar.DbgVCOMap[i];
                        }
                        DebugDataNorthstar.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Harrison:
                        size = Marshal.SizeOf(DebugDataHarrison);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataHarrison);
                        dataList = new List<float>(DebugDataHarrison.DbgVCOMap);
                        for (int i = 0; i < DebugDataHarrison.DbgVCOMap.Length; i++)
                        {
                            // Identity copy over 64 floats, so the Harrison map keeps its received
                            // order.
                            dataList[i] = DebugDataHarrison.DbgVCOMap[i];
                        }
                        DebugDataHarrison.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EliteDE:
                        size = Marshal.SizeOf(DebugDataEliteDe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataEliteDe);
                        dataList = new List<float>(DebugDataEliteDe.DbgVCOMap);
                        for (int i = 0; i < DebugDataEliteDe.DbgVCOMap.Length; i++)
                        {
                            // Identity copy, so the Elite DE map keeps its received order.
                            dataList[i] = DebugDataEliteDe.DbgVCOMap[i];
                        }
                        DebugDataEliteDe.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EliteSE:
                        size = Marshal.SizeOf(DebugDataEliteSe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataEliteSe);
                        dataList = new List<float>(DebugDataEliteSe.DbgVCOMap);
                        for (int i = 0; i < DebugDataEliteSe.DbgVCOMap.Length; i++)
                        {
                            // Identity copy, so the Elite SE map keeps its received order.
                            dataList[i] = DebugDataEliteSe.DbgVCOMap[i];
                        }
                        DebugDataEliteSe.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Jiffy:
                        size = Marshal.SizeOf(DebugDataJiffy);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataJiffy);
                        dataList = new List<float>(DebugDataJiffy.DbgVCOMap);
                        for (int i = 0; i < DebugDataJiffy.DbgVCOMap.Length; i++)
                        {
                            // Identity copy over 32 floats, so the Jiffy map keeps its received
                            // order, unlike Penny and Xcalibur.
                            dataList[i] = DebugDataJiffy.DbgVCOMap[i];
                        }
                        DebugDataJiffy.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Emerald:
                        size = Marshal.SizeOf(DebugDataEmerald);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataEmerald);
                        dataList = new List<float>(DebugDataEmerald.DbgVCOMap);
                        for (int i = 0; i < DebugDataEmerald.DbgVCOMap.Length; i++)
                        {
                            // Identity copy over 64 floats, so the Emerald map keeps its received
                            // order.
                            dataList[i] = DebugDataEmerald.DbgVCOMap[i];
                        }
                        DebugDataEmerald.DbgVCOMap = dataList.ToArray();
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Xcalibur:
                        size = Marshal.SizeOf(DebugDataXcalibur);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, DebugDataXcalibur);
                        dataList = new List<float>(DebugDataXcalibur.DbgVCOMap);
                        for (int i = 0; i < DebugDataXcalibur.DbgVCOMap.Length; i++)
                        {
                            // Xcalibur's map is 32 floats, reordered with XOR 28 as for Sleepy and
                            // Penny. For example, i = 7 goes to 27.
                            dataList[(i ^ 28)] = DebugDataXcalibur.DbgVCOMap[i];
                        }
                        DebugDataXcalibur.DbgVCOMap = dataList.ToArray();
                        break;
                }
                // Reached after a successful case or when Family matched none. In the second case
                // pStruct is still zero and no record has changed.
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a null or short reply or a failed allocation, becomes
                // false without being rethrown. The caller cannot tell which step failed.
                return false;
            }
            finally
            {
                // FreeHGlobal does nothing for IntPtr.Zero, so this also holds when no case ran.
                Marshal.FreeHGlobal(pStruct);
            }
        }

        /// <summary>
        /// Fills the standalone final-measurement record for Family. It uses the same
        /// skip-first-byte, allocate, copy and marshal steps as ProgramDataPreparation, with no
        /// reordering afterwards.
        /// </summary>
        private static bool VerifyDataPreparation(byte[] data)
        {
            // Starts as IntPtr.Zero so the unconditional free in finally also holds when no case
            // runs.
            IntPtr pStruct = IntPtr.Zero;
            try
            {
                int size = 0;
                switch (Family)
                {
                    case TimeMachineHelper.Constants.CmosFamily.Kobe:
                        // 25 packed bytes, so the reply must be at least 26 bytes long: one
                        // skipped byte followed by the record.
                        size = Marshal.SizeOf(FinalParamKobe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        // Fills the shared FinalParamKobe instance in place, so references taken
                        // earlier see the new values.
                        Marshal.PtrToStructure(pStruct, FinalParamKobe);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Nome:
                        size = Marshal.SizeOf(FinalParamNome);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamNome);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Hydra:
                        size = Marshal.SizeOf(FinalParamHydra);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamHydra);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Sleepy:
                        size = Marshal.SizeOf(FinalParamSleepy);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamSleepy);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EncoreSE:
                        size = Marshal.SizeOf(FinalParamEncoreSe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamEncoreSe);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EncoreDE:
                        size = Marshal.SizeOf(FinalParamEncoreDe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamEncoreDe);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Penny:
                        size = Marshal.SizeOf(FinalParamPenny);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamPenny);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Northstar:
                        size = Marshal.SizeOf(FinalParamNorthstar);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamNorthstar);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Harrison:
                        // Harrison's final record is 29 bytes, so its reply needs at least 30
                        // bytes. A 26-byte reply that works for the other families would make Copy
                        // throw here.
                        size = Marshal.SizeOf(FinalParamHarrison);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        // Reads the four frequencies as floats and the postDivider that follows
                        // the status byte.
                        Marshal.PtrToStructure(pStruct, FinalParamHarrison);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EliteDE:
                        size = Marshal.SizeOf(FinalParamEliteDe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamEliteDe);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.EliteSE:
                        // Sizes and fills the final_param_mes_res_elite_se_t instance behind
                        // FinalParamEliteSe.
                        size = Marshal.SizeOf(FinalParamEliteSe);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamEliteSe);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Jiffy:
                        size = Marshal.SizeOf(FinalParamJiffy);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamJiffy);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Emerald:
                        size = Marshal.SizeOf(FinalParamEmerald);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamEmerald);
                        break;
                    case TimeMachineHelper.Constants.CmosFamily.Xcalibur:
                        size = Marshal.SizeOf(FinalParamXcalibur);
                        pStruct = Marshal.AllocHGlobal(size);
                        Marshal.Copy(data, 1, pStruct, size);
                        Marshal.PtrToStructure(pStruct, FinalParamXcalibur);
                        break;
                }
                // True also when Family matched no case, in which case no final record has
                // changed.
                return true;
            }
            catch (Exception)
            {
                // Exceptions from a null or too-short reply, or from the allocation, become false,
                // and the target record keeps its earlier values.
                return false;
            }
            finally
            {
                // Frees the unmanaged buffer on every path. It is a no-op when pStruct is still
                // IntPtr.Zero.
                Marshal.FreeHGlobal(pStruct);
            }
        }
    }
}
