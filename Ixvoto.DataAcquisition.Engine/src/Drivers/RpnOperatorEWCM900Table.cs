/*
 * An RPN operator that converts one 16-bit value between temperature scales, or between
 * temperature and a gas table's pressure. The flags in TableInfo select, through SOLVERS, a
 * converter delegate and the gas table it works on, and they also set the output format code.
 * ConfigureFromString picks those flags from a bracketed name. Solve pops a NumericDataValue,
 * reads its first two raw bytes little-endian as a signed value, runs the converter and pushes the
 * 16-bit result. The gas conversions interpolate linearly between neighbouring entries of
 * TEMPERATURE_TABLE and a gas table, which share the same indices.
 */
#region Using directives

using System;
using System.Collections.Generic;
using BinaryConversion;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddresses;
using Ixvoto.DataAcquisition.Engine.DataModels;

#endregion

namespace Ixvoto.DataAcquisition.Engine.Drivers {
    [Serializable]
    [ArchiveType(15245)]
    public class RpnOperatorEWCM900Table : RpnOperator {
        #region Public Constructors
        
        /// <summary>
        /// Configuring right away keeps the solver, the gas table and the output format in step
        /// with the flags from the moment the operator is built.
        /// </summary>
        public RpnOperatorEWCM900Table(EWCM9000Tables tableInfo) {
            _tableInfo = tableInfo;
            ConfigureTables(tableInfo);
        }

        public RpnOperatorEWCM900Table() : this(EWCM9000Tables.None) {
        }

        #endregion
        #region Private Static const arrays
        /// <summary>
        /// Entry i of each gas table belongs to entry i here, and both have 66 entries. Every entry
        /// lies between -128 and 127, which TableValueToInt16Signed relies on. The converters
        /// multiply these entries by 100 before comparing them with inputs.
        /// </summary>
        private static readonly Int16[] TEMPERATURE_TABLE = new Int16[] {

      -100,  -90,  -80,  -70,  -60,  -58,  -56,  -54,  -52,  -50,
       -48,  -46,  -44,  -42,  -40,  -38,  -36,  -34,  -32,  -30,
       -28,  -26,  -24,  -22,  -20,  -18,  -16,  -14,  -12,  -10,
        -8,   -6,   -4,   -2,    0,    2,    4,    6,    8,   10,
        12,   14,   16,   18,   20,   22,   24,   26,   28,   30,
        32,   34,   36,   38,   40,   44,   48,   52,   56,   60,
        64,   68,   72,   76,   80,   88
    };


        /// <summary>
        /// Each gas table ascends strictly from 0 and has 66 entries, the same as
        /// TEMPERATURE_TABLE; both interpolation searches depend on that order.
        /// </summary>
        private static readonly UInt16[] R717 = new UInt16[] {
    0,      40,      60,     110,     219,     249,     283,     321,     362,     408,
    459,     515,     576,     644,     717,     797,     885,     980,    1083,    1195,
    1315,    1446,    1587,    1738,    1901,    2076,    2263,    2464,    2679,    2908,
    3152,    3412,    3688,    3982,    4294,    4625,    4975,    5345,    5737,    6150,
    6586,    7046,    7530,    8039,    8574,    9136,    9725,   10340,   10990,   11670,
    12380,   13120,   13900,   14700,   15550,   17350,   19300,   21410,   23690,   26140,
    28780,   31620,   34660,   37920,   41400,49070
    };

        private static readonly UInt16[] R134A = new UInt16[] {
    0,      20,      41,     122,     163,     185,     209,     236,     266,     299, 
    335,     374,     418,     465,     516,     572,     633,     699,     770,     848,
    931,    1020,    1116,    1220,    1330,    1449,    1575,    1711,    1855,    2008,
    2171,    2344,    2528,    2723,    2929,    3147,    3377,    3620,    3876,    4146,
    4430,    4728,    5042,    5371,    5716,    6077,    6456,    6852,    7266,    7698, 
    8150,    8622,    9113,    9626,   10160,   11294,   12521,   13846,   15274,   16811,
    18463,   20236,   22137,   24173,   26353,31177
    };

        private static readonly UInt16[] R22 = new UInt16[] {
    0,      49 ,     105,     205,     375,     420,     469,     522,     580,     644,
    713,     787,     868,     955,    1049,    1151,    1259,    1376,    1501,    1635,
    1778,    1930,    2092,    2265,    2448,    2643,    2849,    3068,    3299,    3543,
    3801,    4072,    4358,    4659,    4976,    5308,    5657,    6023,    6406,    6807,
    7226,    7665,    8123,    8601,    9099,    9619,   10160,   10723,   11309,   11919,
    12552,   13210,   13892,   14601,   15335,   16885,   18548,   20328,   22232,   24266,
    26435,   28747,   31210,   33832,   36623,42763
    };

        private static readonly UInt16[] R502 = new UInt16[] {
    0,      72 ,     146,     276,     487,     542,     602,     667,     738,     814,
    897,     986,    1082,    1185,    1296,    1415,    1543,    1679,    1824,    1979,
    2143,    2318,    2504,    2701,    2910,    3131,    3364,    3610,    3870,    4143,
    4430,    4733,    5050,    5383,    5731,    6096,    6479,    6878,    7295,    7731, 
    8185,    8658,    9151,    9663,   10197,   10751,   11327,   11925,   12546,   13189, 
    13856,   14547,   15262,   16003,   16770,   18383,   20107,   21949,   23915,   26014, 
    28256,   30654,   33227,   35998,   39004,45000
    };

        private static readonly UInt16[] R404A = new UInt16[] {
    0,     112 ,    224,     336,     448,     509,     570,     634,     704,     781,
    865,     957,    1063,    1178,    1293,    1408,    1530,    1681,    1833,    1985,
    2164,    2345,    2533,    2750,    2967,    3207,    3451,    3716,    3986,    4279,
    4583,    4917,    5259,    5620,    5980,    6380,    6804,    7239,    7690,    8175, 
    8675,    9194,    9889,   10470,   11062,   11687,   12333,   13000,   13690,   14407, 
    15160,   15960,   16760,   17608,   18478,   20333,   22263,   24389,   26611,   29000, 
    31500,   34000,   37000,   39667,   42333,45000
    };
        #endregion
        #region Static fields

        /// <summary>
        /// Maps a flag combination to its converter and gas table. The temperature-only conversions
        /// carry a null table, which their converters ignore. ConfigureTables takes the first entry
        /// whose flags, masked by AllFlags, equal the requested ones.
        /// </summary>
        private static readonly Tern<EWCM9000Tables, GasTableConverter, UInt16[]>[] SOLVERS =
        new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>[] {
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.Temperature | EWCM9000Tables.ToCelsius,
             FahrenheitToCelsius, null),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.Temperature | EWCM9000Tables.ToFahrenheit,
             CelsiusToFahrenheit, null),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R22 | EWCM9000Tables.ToBar,
             TemperatureToPressure, R22),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R134A | EWCM9000Tables.ToBar,
             TemperatureToPressure, R134A),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R404A | EWCM9000Tables.ToBar,
             TemperatureToPressure, R404A),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R502 | EWCM9000Tables.ToBar,
             TemperatureToPressure, R502),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R717 | EWCM9000Tables.ToBar,
             TemperatureToPressure, R717),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R22 | EWCM9000Tables.ToCelsius,
             PressureToTemperature, R22),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R134A | EWCM9000Tables.ToCelsius,
             PressureToTemperature, R134A),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R404A | EWCM9000Tables.ToCelsius,
             PressureToTemperature, R404A),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R502 | EWCM9000Tables.ToCelsius,
             PressureToTemperature, R502),
         new Tern<EWCM9000Tables, GasTableConverter, UInt16[]>(
             EWCM9000Tables.R717 | EWCM9000Tables.ToCelsius,
             PressureToTemperature, R717)
        };
        #endregion
        #region Private constants

        private const uint TABLE_INFO_PID = 1;
        #endregion
        #region Static strings mapping array

        /// <summary>
        /// Lists the names that ConfigureFromString accepts, each mapped to the flag combination it
        /// selects; a name only matches when wrapped in E.EW_LBRAC and E.EW_RBRAC.
        /// </summary>
        private static readonly Pair<String, EWCM9000Tables>[] STRING_MAPPING =
             new Pair<string, EWCM9000Tables>[] {
                new Pair<string, EWCM9000Tables>(EConstants.TEMPERATURE_FAHRENHEIT,
                    EWCM9000Tables.Temperature | EWCM9000Tables.ToFahrenheit),
                new Pair<string, EWCM9000Tables>(EConstants.TEMPERATURE_CELSIUS,
                    EWCM9000Tables.Temperature | EWCM9000Tables.ToCelsius),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R22_BAR,
                    EWCM9000Tables.R22 | EWCM9000Tables.ToBar),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R22_FAHRENHEIT,
                    EWCM9000Tables.R22 | EWCM9000Tables.ToCelsius),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R134A_BAR,
                    EWCM9000Tables.R134A | EWCM9000Tables.ToBar),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R134A_FAHRENHEIT,
                    EWCM9000Tables.R134A | EWCM9000Tables.ToCelsius),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R404A_BAR,
                    EWCM9000Tables.R404A | EWCM9000Tables.ToBar),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R404A_FAHRENHEIT,
                    EWCM9000Tables.R404A | EWCM9000Tables.ToCelsius),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R502_BAR,
                    EWCM9000Tables.R502 | EWCM9000Tables.ToBar),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R502_FAHRENHEIT,
                    EWCM9000Tables.R502 | EWCM9000Tables.ToCelsius),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R717_BAR,
                    EWCM9000Tables.R717 | EWCM9000Tables.ToBar),
                new Pair<string, EWCM9000Tables>(EConstants.EWCM_R717_FAHRENHEIT,
                    EWCM9000Tables.R717 | EWCM9000Tables.ToCelsius)
             };
        #endregion
        #region Private fields

        private EWCM9000Tables _tableInfo;
        private UInt16[] _gasTable;
        private GasTableConverter _solver;
        /// <summary>
        /// Output format code passed to every output NumericDataValue: -2 for ToCelsius, -1 for
        /// ToFahrenheit and -3 for ToBar.
        /// </summary>
        private SByte _outputFormat;
        #endregion
        #region Public method RpnOperatorEWCM900Table.Solve(Stack, Workspace)

        /// <summary>
        /// Fails without pushing anything when the popped item is not numeric or when no converter
        /// is configured; this method does not push the popped item back in either case.
        /// </summary>
        public override bool Solve(RpnItemStack stack, EWorkspace workspace) {
            NumericDataValue i = stack.PopValue() as NumericDataValue;
            if(i == null)
                return false;

            NumericDataValue o = SolveWithNumericsInputOutput(i);
            if(o == null)
                return false;

            RpnValue r = new RpnValue(o);
            stack.Push(r);
            return true;
        }
        #endregion
        #region Public method RpnOperatorEWCM900Table.ConfigureFromString(String)

        /// <summary>
        /// Only the text before the first comma is compared, and any later comma-separated parts
        /// are ignored. When nothing matches, TableInfo keeps its previous flags.
        /// </summary>
        public override bool ConfigureFromString(String test) {
            String[] subStrings = test.Split(',');
            foreach(Pair<String, EWCM9000Tables> reference in STRING_MAPPING) {
                String pattern = E.EW_LBRAC + reference.FirstItem + E.EW_RBRAC;
                if(subStrings[0] == pattern) {
                    TableInfo = reference.SecondItem;
                    return true;
                }
            }
            // If no match was found, the operator will not work correctly
            return false;
        }
        #endregion
        #region Public property RpnOperatorEWCM900Table.TableInfo { Get; Set; }

        [ArchiveProperty(TABLE_INFO_PID)]
        public EWCM9000Tables TableInfo {
            get {
                return _tableInfo;
            }

            // Every assignment, including the one made by ConfigureFromString, rebuilds the solver
            // and gas table from the new flags.
            set {
                _tableInfo = value;
                ConfigureTables(value);
            }
        }
        #endregion
        #region Private method RpnOperatorEWCM900Table.ConfigureTables(EWCM9000Tables)

        /// <summary>
        /// Both references are cleared first, so a flag set that cannot be used leaves the operator
        /// with no solver and Solve failing, instead of keeping the previous conversion.
        /// </summary>
        private void ConfigureTables(EWCM9000Tables flags) {
            _solver = null;
            _gasTable = null;
            // Verify if we have a valid output format
            EWCM9000Tables outputInfo = flags & EWCM9000Tables.AllConversions;
            switch(outputInfo) {
                case EWCM9000Tables.ToCelsius:
                    _outputFormat = -2;
                    break;

                case EWCM9000Tables.ToFahrenheit:
                    _outputFormat = -1;
                    break;

                case EWCM9000Tables.ToBar:
                    _outputFormat = -3;
                    break;

                // The default switch means that no usable convert result,
                // so the operator does not work
                default:
                    return;
            }

            // Each SOLVERS entry is masked by AllFlags in the same way before comparing; if none
            // matches, the solver stays null.
            flags &= EWCM9000Tables.AllFlags;
            foreach(Tern<EWCM9000Tables, GasTableConverter, UInt16[]> tern in SOLVERS) {
                EWCM9000Tables ternFlags = tern.FirstItem & EWCM9000Tables.AllFlags;
                if(ternFlags == flags) {
                    _solver = tern.SecondItem;
                    _gasTable = tern.ThirdItem;
                    break;
                }
            }
        }
        #endregion
        #region Private method RpnOperatorEWCM900Table.SolveWithNumericsInputOutput(NumericDataValue)

        /// <summary>
        /// Needs at least two raw bytes. Example: bytes {0x2C, 0x01} give 0x012C = 300, which is
        /// passed on as Int16 300, and a result of -40 is written back as {0xD8, 0xFF}.
        /// </summary>
        private NumericDataValue SolveWithNumericsInputOutput(
           NumericDataValue numericInput) {
            if(_solver == null)
                return null;
            
            Byte[] bytes = numericInput.RawBytes;
            UInt16 value1 = bytes[1];
            value1 <<= 8;
            value1 += bytes[0];
            // Reading the value as Int16 makes raw values of 0x8000 and above negative; for
            // example 0xFFD8 becomes -40.
            UInt16 value2 = (UInt16)_solver((Int16)value1, _gasTable);
            NumericDataValue output = new NumericDataValue(true, _outputFormat, 16);
            bytes = new Byte[2];
            bytes[0] = (Byte)(value2 & 0xFF);
            bytes[1] = (Byte)(value2 >> 8);
            output.RawBytes = bytes;
            return output;
        }

        /// <summary>
        /// n must be below 66. Every entry fits in -128..127, so the low-byte sign test leaves it
        /// unchanged and the result is simply the table entry.
        /// </summary>
        private static Int32 TableValueToInt16Signed(Byte n) {
            int value = TEMPERATURE_TABLE[n];
            if((TEMPERATURE_TABLE[n] & 0x80) != 0)
                value = value | unchecked((int)0xFFFFFF00);
            return value;
        }

        #endregion
        #region Private static conversion methods

        /// <summary>
        /// Finds the interval with gasTable[n] &lt;= input &lt; gasTable[n+1] by linear search,
        /// then interpolates between temperature entries n and n+1 and returns the temperature
        /// times 100.
        /// </summary>
        private static Int16 PressureToTemperature(Int16 input, UInt16[] gasTable) {
            Byte n;
            Int16 s;
            int tableSize = gasTable.Length;

            // Below the lowest pressure the result is clamped to the coldest temperature, and
            // above the highest to the hottest, both in hundredths of a degree.
            if(input < gasTable[0])
                s = (Int16)(TEMPERATURE_TABLE[0] * 100);

            else if(input > gasTable[tableSize - 1])
                s = (Int16)(TEMPERATURE_TABLE[tableSize - 1] * 100);

            else {
                if((input & 0x8000) != 0)
                    input = 0x7FFF;
                n = 0;
                // After this loop gasTable[n] <= input. Also input < gasTable[n+1], unless n is
                // the last index; there input equals the last entry, because larger inputs were
                // clamped above.
                while(n < tableSize - 1 && gasTable[n + 1] <= input)
                    n++;

                int value;
                // An exact match needs no interpolation and returns that entry's temperature times
                // 100.
                if(input == gasTable[n]) {
                    value = TableValueToInt16Signed(n);
                    value = value * 100;
                }
                else {
                    value = gasTable[n + 1] - gasTable[n];
                    if((value & 0x8000) != 0)
                        value = value | unchecked((int)0xFFFF0000);
                    
                    int otherValue = (TableValueToInt16Signed((byte)(n + 1)) - 
                       TableValueToInt16Signed(n)) * 65535;
                    // Fixed-point slope scaled by 65535: the temperature step per pressure unit,
                    // truncated toward zero.
                    Int32 division = otherValue / value;
                    value = division * input; 
                    value = value - division * gasTable[n];
                    division = TableValueToInt16Signed(n);
                    value += division * 65535;
                    // Example with R22: input 600 lies between 580 (index 8, temperature -52) and
                    // 644 (index 9, temperature -50). The slope is 131070 / 64 = 2047, so value =
                    // 2047 * 20 - 52 * 65535 = -3366880. Then -3366880 * 100 / 65535 truncates to
                    // -5137.
                    value = value * 100 / 65535;
                }                 
                s = (Int16)value;
            }
            return s;
        }

        /// <summary>
        /// Finds the interval of TEMPERATURE_TABLE, with entries multiplied by 100, that holds
        /// input, and interpolates the gas table's value between entries n and n+1.
        /// </summary>
        private static Int16 TemperatureToPressure(Int16 input, UInt16[] gasTable) {
            int tableSize = TEMPERATURE_TABLE.Length;
            int value;
            int otherValue;
            Int32 division;
            Byte n;

            // Out-of-range inputs return the gas table's end pressure on that side.
            if(input > TableValueToInt16Signed((byte)(tableSize - 1)) * 100)
                value = gasTable[tableSize - 1];

            else if(input < TableValueToInt16Signed(0) * 100)
                value = gasTable[0];

            else {
                n = 0;
                // The search stops at tableSize - 2 so that n + 1 stays a valid index, which means
                // the top interval also takes an input equal to the highest temperature times 100.
                while(n < tableSize - 2 && input >= TableValueToInt16Signed((byte)(n + 1)) * 100)
                    n++;
                otherValue = (gasTable[n + 1] - gasTable[n]) * 65535;
                value = (TableValueToInt16Signed((byte)(n + 1)) - 
                   TableValueToInt16Signed(n)) * 100;
                // Fixed-point slope scaled by 65535: the gas-table step per unit of input,
                // truncated toward zero.
                division = otherValue / value;
                value = input;
                if((input & 0x8000) != 0)
                    value = value | unchecked((int)0xFFFF0000);
                value = value * division;
                value = value - division * TableValueToInt16Signed(n) * 100;
                division = (gasTable[n] * 65535);
                value = value + division;
                // Example with R22: input 100 falls between 0 (index 34, value 4976) and 200
                // (index 35, value 5308). The slope is 332 * 65535 / 200 = 108788, so value = 100
                // * 108788 + 4976 * 65535 = 336980960, and dividing by 65535 gives 5141.
                value = value / 65535;
            }
            Int16 s = (Int16)value;

            // Results of 32768 or more become negative in the cast and are clamped to 32767; for
            // example the top R717 entry 49070 comes out as 32767.
            if((s & 0x8000) != 0)
                s = 0x7FFF;

            return s;
        }

        /// <summary>
        /// Multiplies by 18, adds 32000 and divides by 100, truncating toward zero: 1000 gives 500,
        /// -1000 gives 140 and -2000 gives -40. The gas table argument is not used.
        /// </summary>
        private static Int16 CelsiusToFahrenheit(Int16 input, UInt16[] gasTable) {
            int value = input;
            if((input & 0x8000) != 0)
                value = value | unchecked((int)0xFFFF0000);
            value = (value * 18 + 32000) / 100;
            input = (Int16)value;
            if((value & 0x80000000) != 0)
                input = (Int16)((UInt16)input | 0x8000);
            return input;
        }

        /// <summary>
        /// Multiplies by 100, subtracts 32000 and divides by 18, which reverses CelsiusToFahrenheit
        /// for values such as 500, giving 1000, and 140, giving -1000; the gas table argument is
        /// not used.
        /// </summary>
        private static Int16 FahrenheitToCelsius(Int16 input, UInt16[] gasTable) {
            int value = input;
            if((input & 0x8000) != 0)
                value = value | unchecked((int)0xFFFF0000);
            value = (value * 100 - 32000) / 18;
            input = (Int16)value;
            if((value & 0x80000000) != 0)
                input = (Int16)((UInt16)input | 0x8000);
            return input;
        }

        #endregion
     }
}
