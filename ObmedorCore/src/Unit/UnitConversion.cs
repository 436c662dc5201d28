/*
 * Converts numeric strings between measurement units described in a SQLite unit table. On first
 * use of UnitConversion, DatabaseFilePath copies the embedded database into the Personal folder if
 * it is missing. CreateUnitsDictionary then loads every Unit row, keyed by DisplayName. Both
 * Convert overloads split a one-character metric prefix off any unit name the dictionary does not
 * know. They then hand a source and a target ValueWithUnit to PopulateToValueWithUnit, which
 * scales by prefix powers and by the ratio of conversion factors, and adds an offset for
 * temperatures. RawUnit is the row type the SQLite library maps Unit rows onto.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.IO;
using SQLite;

namespace Obmedor.Core.Unit
{
    // ValueWithUnit contains a value with a unit and a prefix, if needed.
    public class ValueWithUnit
    {
        /// <summary>
        /// Metric prefix symbol split off a unit name, such as "k". It is null when the name was
        /// found whole.
        /// </summary>
        public string Prefix { get; set; }
        public string UnitWithoutPrefix { get; set; }
        /// <summary>
        /// Number kept as text; PopulateToValueWithUnit parses and formats it with the invariant
        /// culture.
        /// </summary>
        public string Value { get; set; }

        public ValueWithUnit(string prefix, string unit, string value)
        {
            Prefix = prefix;
            UnitWithoutPrefix = unit;
            Value = value;
        }

        public ValueWithUnit()
        {

        }
    }

    // Used by the mobile platform to get units and do unit conversions.
    public static class UnitConversion
    {
        /// <summary>
        /// Additive offsets indexed by [from UnitId - 1, to UnitId - 1], so temperature rows must
        /// use UnitIds 1, 2 and 3 in the order of these rows and columns.
        /// </summary>
        private static readonly double[,] temperatureCoefficientTable = new double[,] {
            // C,      K,     F
            {  0.0   ,  273.15,  32.0    },  // C
            {  -273.15,  0.0  ,  -459.67 },  // K
            {  -32.0 ,  459.67,  0.0     }}; // F

        /// <summary>
        /// Maps a prefix symbol to its power of ten. Case matters, so "m" is -3 while "M" is 6.
        /// </summary>
        private static readonly Dictionary<string, int> prefixDictionary = new Dictionary<string, int>(){
            {"y", -24},{"z", -21},{"a", -18},{"f", -15},{"p", -12},{"n", -9},{"u", -6},{"m", -3},{"c", -2},{"d", -1},
            {"da", 1},{"h", 2},{"k", 3},{"M", 6},{"G", 9},{"T", 12},{"P", 15},{"E", 18},{"Z", 21},{"Y", 24}
        };

        /// <summary>
        /// Filled during type initialization, so the first access to UnitConversion opens the
        /// database, and a failure there surfaces as a TypeInitializationException.
        /// </summary>
        private static IDictionary<string, RawUnit> unitsDictionary = CreateUnitsDictionary();

        //Below units are units that cannot be converted.
        public static IList<string> unitsThatCannotBeConverted = new List<string>() { "g/m²", "W/(m²·K)", "ph", "Js", "Ns", "a.", "mile²", "BTU", "thm", "Vah", "BTU/lb", "btu/lb", "cfs", "cfm", "1/min", "gal/min", "1/h", "galUK/min", "ton/h", "cpm", "cph", "1/s", "°daysC", "°daysF", "W/m²K", "%RH", "lx", "yd", "Am²", "ton", "%obsc/m", "%obsc/ft", "degPh", "BTU/h", "tR", "VAr", "m Hg", "in/wc", "atm", "m/wc", "in Hg", "dB", "?m", "J/g K", "gH20/kgAir", "W/m K", "yr", "mo", "wk", "ntu", "mph", "rpm", "gal", "l", "galUK" };

        private const int TemperatureUnitCategoryId = 40;
        private const int TemperatureFahrenheitUnitId = 3;

        public static string DatabaseFilePath
        {
            get
            {
                var sqliteFilename = "DataFile.db";

                var databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), sqliteFilename);
                var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var localAppDataDBPath = Path.Combine(documentsPath, sqliteFilename);
                // Copies the embedded database only when no copy exists yet, so a file already in
                // the Personal folder is reused as it is.
                if (!File.Exists(localAppDataDBPath))
                {
                    Stream sourceFileStream = Obmedor.Core.Resource.ResourceLoader.GetEmbeddedResourceStream(Assembly.GetAssembly(typeof(Obmedor.Core.Resource.ResourceLoader)), sqliteFilename);
                    using (FileStream stream = new FileStream(localAppDataDBPath, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        ReadWriteStream(sourceFileStream, stream);
                    }
                }
                return databasePath;
            }
        }

        private static bool CanConvertUnit(string fromUnit)
        {
            return !unitsThatCannotBeConverted.Contains(fromUnit);
        }

        private static IDictionary<string, RawUnit> CreateUnitsDictionary()
        {
            IDictionary<string, RawUnit> rawUnitList = new Dictionary<string, RawUnit>();
            IList<RawUnit> units = new List<RawUnit>();

            using (var db = new SQLiteConnection(DatabaseFilePath, false))
            {
                // Reads every row, and the connection is closed before the dictionary is built.
                units = db.Query<RawUnit>("SELECT * FROM Unit");
                Logger.Verbose("Number of units : " + units.Count);
            }

            foreach (var unit in units)
            {
                // The first row for a DisplayName wins, and later duplicates are skipped.
                if (!rawUnitList.Keys.Contains(unit.DisplayName))
                {
                    rawUnitList.Add(unit.DisplayName, unit);
                }

            }

            return rawUnitList;
        }

        private static bool CheckIfUnitPresent(string unitType)
        {
            return unitsDictionary.Keys.Contains(unitType);
        }

        // Reads and Writes to stream. Needed for reading stored db.
        private static void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            // Copies in 256-byte chunks until Read returns 0, then closes both streams, so callers
            // must not use them afterwards.
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);

            // Write the required bytes.
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }

        // Use to just convert to prefered mobile units.
        public static ValueWithUnit Convert(string toConvert, string fromUnit, UnitTypeSystem locale)
        {
            ValueWithUnit FromValueWithUnit = new ValueWithUnit();
            ValueWithUnit ToValueWithUnit = new ValueWithUnit();

            // Call function that will convert units even of they dont have the native display name with perfix
            // This will be called for mobile where we cant hardcode a value with unit inside such as in Website
            if (fromUnit == "none" || fromUnit == "No unit" || !CanConvertUnit(fromUnit) || string.IsNullOrEmpty(fromUnit))
            {
                // Returned as is, with no prefix split and no lookup.
                ToValueWithUnit.Value = toConvert;
                ToValueWithUnit.UnitWithoutPrefix = fromUnit;
                return ToValueWithUnit;
            }

            FromValueWithUnit.UnitWithoutPrefix = fromUnit;
            FromValueWithUnit.Value = toConvert;
            bool IsUnitPresent = CheckIfUnitPresent(fromUnit);
            if (IsUnitPresent)
                Logger.Verbose("Unit is present");
            else
            {
                // A name missing from the dictionary is read as a one-character prefix plus a base
                // unit, so "kW" becomes "k" and "W" if "kW" itself is not a key. Only one
                // character is split, so "da" is read as "d".
                char FirstValueChar = fromUnit[0];
                fromUnit = fromUnit.Substring(1);
                FromValueWithUnit.Prefix = FirstValueChar.ToString();
                FromValueWithUnit.UnitWithoutPrefix = fromUnit;
            }

            // Get raw unit from the from unit name
            var fromRawUnit = GetRawUnit(FromValueWithUnit.UnitWithoutPrefix);
            // All conditions if mobile convert later; a unit not in the table is returned as it is.
            if (fromRawUnit == null || fromRawUnit.TypeSystem == locale.ToString() || fromRawUnit.ConvertTo == null || fromRawUnit.ConvertTo == string.Empty || fromRawUnit.ConvertTo == " ")
            {
                // Prefix is null when nothing was split, and concatenating null adds nothing, so
                // the caller gets back the unit name it passed in.
                FromValueWithUnit.UnitWithoutPrefix = FromValueWithUnit.Prefix + FromValueWithUnit.UnitWithoutPrefix;
                return FromValueWithUnit;
            }
            // The target is the base unit named by ConvertTo with no prefix, so any prefix scaling
            // comes only from the source.
            ToValueWithUnit.UnitWithoutPrefix = fromRawUnit.ConvertTo;
            PopulateToValueWithUnit(FromValueWithUnit, ref ToValueWithUnit);
            return ToValueWithUnit;
        }

        // Use to convert from one unit to another.
        public static string Convert(string toConvert, string fromUnit, string toUnit)
        {
            // With no source unit, the input text is returned unparsed.
            if (string.IsNullOrEmpty(fromUnit))
            {
                return toConvert;
            }

            var FromValueAndUnitWithPrefix = new ValueWithUnit();
            var ToValueAndUnitWithPrefix = new ValueWithUnit();

            FromValueAndUnitWithPrefix.UnitWithoutPrefix = fromUnit;
            FromValueAndUnitWithPrefix.Value = toConvert;
            bool IsUnitPresent = CheckIfUnitPresent(fromUnit);
            if (!IsUnitPresent)
            {
                char FirstValueChar = fromUnit[0];
                fromUnit = fromUnit.Substring(1);
                FromValueAndUnitWithPrefix.Prefix = FirstValueChar.ToString();
                FromValueAndUnitWithPrefix.UnitWithoutPrefix = fromUnit;
            }

            ToValueAndUnitWithPrefix.UnitWithoutPrefix = toUnit;
            bool IsToUnitPresent = CheckIfUnitPresent(toUnit);
            // Only if to unit display name is not present. We need to get data from prefix and other values
            if (!IsToUnitPresent)
            {
                char toFirstValueChar = toUnit[0];
                toUnit = toUnit.Substring(1);
                ToValueAndUnitWithPrefix.Prefix = toFirstValueChar.ToString();
                ToValueAndUnitWithPrefix.UnitWithoutPrefix = toUnit;
            }

            // Unlike the locale overload, unknown units or mismatched categories reach
            // PopulateToValueWithUnit here and raise InvalidOperationException.
            PopulateToValueWithUnit(FromValueAndUnitWithPrefix, ref ToValueAndUnitWithPrefix);
            return ToValueAndUnitWithPrefix.Value;
        }

        private static RawUnit GetRawUnit(string unitWithoutPrefix)
        {
            RawUnit unit = new RawUnit();
            Logger.Verbose("Unit to return : " + unitWithoutPrefix);
            // TryGetValue sets unit to null on a miss, so the new RawUnit above is discarded and
            // callers get null for an unknown name.
            unitsDictionary.TryGetValue(unitWithoutPrefix, out unit);
            return unit;
        }

        private static void PopulateToValueWithUnit(ValueWithUnit fromValueWithUnit, ref ValueWithUnit toValueWithUnit)
        {

            RawUnit fromUnitWithoutPrefix = GetRawUnit(fromValueWithUnit.UnitWithoutPrefix);
            Logger.Verbose("To value unit : " + toValueWithUnit.UnitWithoutPrefix);
            RawUnit toUnitWithoutPrefix = GetRawUnit(toValueWithUnit.UnitWithoutPrefix);
            if (fromUnitWithoutPrefix == null || toUnitWithoutPrefix == null)
            {
                throw new InvalidOperationException("Cannot convert value from or to a unit that is not known.");
            }
            if (fromUnitWithoutPrefix.UnitCategoryId != toUnitWithoutPrefix.UnitCategoryId)
            {
                throw new InvalidOperationException("Cannot convert value to another unit category.");
            }

            // RawUnit has no Equals override, so this is reference equality. Both names resolving
            // to the same table entry with the same prefix return the input text unparsed.
            if (fromUnitWithoutPrefix.Equals(toUnitWithoutPrefix) && fromValueWithUnit.Prefix == toValueWithUnit.Prefix)
            {
                toValueWithUnit.Value = fromValueWithUnit.Value;
                return;
            }

            // Throws FormatException when the text is not a number in invariant format, for
            // example "1,5".
            var value = double.Parse(fromValueWithUnit.Value, CultureInfo.InvariantCulture);

            int fromPrefix;
            int toPrefix;
            if (fromValueWithUnit.Prefix == null)
            {
                fromPrefix = 0;
            }
            else
            {
                // An unknown prefix leaves fromPrefix at 0, so the value is not scaled for it.
                prefixDictionary.TryGetValue(fromValueWithUnit.Prefix, out fromPrefix);
            }

            if (toValueWithUnit.Prefix == null)
            {
                toPrefix = 0;
            }
            else
            {
                prefixDictionary.TryGetValue(toValueWithUnit.Prefix, out toPrefix);
            }

            // Each prefix power is multiplied by its unit's PrefixFactor before the difference is
            // taken. For "kW" to "W" with a PrefixFactor of 1 on both, powerValue = 3·1 - 0·1 = 3,
            // and the value is multiplied by 1000.
            var powerValue = fromPrefix * double.Parse(fromUnitWithoutPrefix.PrefixFactor, CultureInfo.InvariantCulture) - toPrefix * double.Parse(toUnitWithoutPrefix.PrefixFactor, CultureInfo.InvariantCulture);
            value *= Math.Pow(10, powerValue);

            // The value is scaled by to.ConversionFactor / from.ConversionFactor. With factors of
            // 1000 and 1, a value of 2 becomes 2000.
            var factor = double.Parse(toUnitWithoutPrefix.ConversionFactor, CultureInfo.InvariantCulture) / double.Parse(fromUnitWithoutPrefix.ConversionFactor, CultureInfo.InvariantCulture);
            // Only the source unit is checked, since both units already share a category.
            if (IsTemperature(fromUnitWithoutPrefix))
            {
                // For Celsius (UnitId 1) to Fahrenheit (UnitId 3), this picks row 0, column 2,
                // which is the offset 32.
                var coefficient = temperatureCoefficientTable[int.Parse(fromUnitWithoutPrefix.UnitId) - 1, int.Parse(toUnitWithoutPrefix.UnitId) - 1];
                if (int.Parse(fromUnitWithoutPrefix.UnitId) == TemperatureFahrenheitUnitId)
                {
                    // Fahrenheit input gets its offset before scaling. From F to C the offset is
                    // -32, so the result is (value - 32) · factor.
                    value = (value + coefficient) * factor;

                }
                else
                {
                    // Other sources are scaled first and the offset is added after, so C to F
                    // gives value · factor + 32.
                    value = value * factor + coefficient;
                }

            }
            else
            {
                value *= factor;
            }

            // Formatted with the invariant culture so that this class can parse the text again.
            toValueWithUnit.Value = value.ToString(CultureInfo.InvariantCulture);
        }

        private static bool IsTemperature(RawUnit unit)
        {
            // Relies on temperature units having category id 40 in the unit table.
            return unit.UnitCategoryId == TemperatureUnitCategoryId;
        }
    }

    // Prefix denotes the prefix for the unit (for example, Giga for Gigawatts)
    public class Prefix
    {
        public Prefix()
        {
        }

        private string prefixKey { get; set; }
        private string prefixValue { get; set; }

    }


    // Contains info for a single unit. For example - Joules, Kilojoules, BTUs etc
    public class RawUnit
    {
        public RawUnit()
        {
        }

        /// <summary>
        /// Attributes for the SQLite library. Id is the row key, while UnitId is the separate text
        /// id used to index the temperature table.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string UnitId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Stored as text and parsed with the invariant culture on each conversion.
        /// </summary>
        public string ConversionFactor { get; set; }
        /// <summary>
        /// Compared with the UnitTypeSystem name in the locale-based Convert, which leaves a unit
        /// already in the requested system as it is.
        /// </summary>
        public string TypeSystem { get; set; }
        public string PrefixFactor { get; set; }
        public int UnitCategoryId { get; set; }
        /// <summary>
        /// DisplayName of the unit the locale-based Convert targets. Null, empty or a single space
        /// means no conversion.
        /// </summary>
        public string ConvertTo { get; set; }
    }

    // Contains Unit Categories - Temperature, Energy, Power etc.
    public class UnitCategory
    {
        public UnitCategory()
        {
        }

        /// <summary>
        /// Keyed by Id without AutoIncrement, unlike RawUnit.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string DefaultSI { get; set; }
        public string DefaultUS { get; set; }
    }
}
