using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using BinaryConversion;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// This class manages the shared behavior of 
    /// RpnOperators managing look-up tables.
    /// </summary>
    [Serializable]
    [ArchiveType(15216)]
    [XmlInclude(typeof(RpnOperatorLookUp))]
    [XmlInclude(typeof(RpnOperatorInterpolation))]
    public abstract class RpnOperatorLookUpCore : RpnOperator
    {
        #region - class constructors & destructors -
        /// <summary>
        /// Default contructor.
        /// </summary>
        protected RpnOperatorLookUpCore() { }

        #endregion ----------
        #region - instance methods -

        /// <summary>
        /// Initialize the operator with normal form data.
        /// </summary>
        /// <param name="test">String to test.</param>
        /// <returns>True on success.</returns>
        public override bool ConfigureFromString(string test)
        {
            // Braces split the expression into the default text, the table text and the trailing
            // text; any other count of braces rejects the whole expression.
            string[] parts = test.Split(new char[] { '{', '}' });
            if (parts.Length != 3)
            { 
                return false; 
            }
            string defaultPart = parts[0];
            string lookUpTablePart = parts[1];
            string[] lookUpStrings = lookUpTablePart.Split(new char[] { ',' });
            // The default is set before the table because the table check compares each value's
            // type against the default; a failed default stops configuration before any table is
            // stored.
            if (!ManageDefaultValue(ParseDefaultValue(defaultPart)))
            {
                return false;
            }
            if (!ManageLookUpTable(ParseLookUpTable(lookUpStrings)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty default text yields a numeric zero; otherwise the text must end with the
        /// terminator from the string table, which is stripped before parsing. Null means rejected.
        /// </summary>
        private static DataValue ParseDefaultValue(string defaultText)
        {
            DataValue dataValue;
            if (defaultText.Length == 0)
            {
                dataValue = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
                (dataValue as NumericDataValue).SetValue(default(decimal));
                return dataValue;
            }
            if (!defaultText.EndsWith(StringTable.GetString(1152)))
            {
                return null;
            }
            // Removes exactly one character, so the terminator is assumed to be a single
            // character.
            defaultText = defaultText.Remove(defaultText.Length - 1, 1);
            RpnValue rpnDefaultValue = new RpnValue();
            if (rpnDefaultValue.ConfigureFromString(defaultText))
            {
                dataValue = rpnDefaultValue.DataValue;
            }
            else
            {
                return null;
            }
            return dataValue;
        }

        /// <summary>
        /// Returns two parallel arrays, keys then values, of the same length; null if any key or
        /// value fails to parse. An empty entry fails, because its key text is empty.
        /// </summary>
        private static List<DataValue[]> ParseLookUpTable(string[] entries)
        {
            NumericDataValue[] lookUpKeys = new NumericDataValue[entries.Length];
            DataValue[] lookUpValues = new DataValue[entries.Length];
            for (int i = 0; i < entries.Length; ++i)
            {
                // Only the text before the first '=' is the key and only the text after it is the
                // value; anything after a second '=' is ignored.
                string[] both = entries[i].Split(new char[] { '=' });
                NumericDataValue key = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
                if (!key.TryAssignAsString(both[0]))
                {
                    return null;
                }
                lookUpKeys[i] = key;
                DataValue value;
                if (both.Length > 1)
                {
                    RpnValue rpnValue = new RpnValue();
                    if (!rpnValue.ConfigureFromString(both[1]))
                    {
                        return null;
                    }
                    value = rpnValue.DataValue;
                }
                else
                {
                    // An entry with no '=' maps its key to numeric 1, so "{2,5}" maps 2 and 5 to
                    // 1.
                    value = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
                    (value as NumericDataValue).SetValue(1m);
                }
                lookUpValues[i] = value;
            }
            return new List<DataValue[]>() { lookUpKeys, lookUpValues };
        }


        #endregion ----------
        #region - imeplentation interface -
        /// <summary>Look-up default value setter.</summary>
        /// <param name="value">The look-up default value.</param>
        /// <returns>is ok for configuration.</returns>
        protected abstract bool ManageDefaultValue(DataValue value);

        /// <summary>Look-up table setter.</summary>
        /// <param name="table">
        /// The look-up table
        /// where it is composed of a list of DataValue[2]
        /// where [0] are the keys and [1] are the values.
        /// </param>
        /// <returns>Is ok for configuration.</returns>
        protected abstract bool ManageLookUpTable(List<DataValue[]> table);

        #endregion ----------
    }


    /// <summary>
    /// RpnOperator resolving a value through a look-up table.
    /// </summary>
    [Serializable]
    [ArchiveType(15206)]
    [ArchiveType(9100, typeof(DataValue[]))]
    [ArchiveType(9102, typeof(NumericDataValue[]))]
    public class RpnOperatorLookUp : RpnOperatorLookUpCore
    {
        #region - constants -

        /// <summary>Propertiy id for 'DefaultValue'.</summary>
        const uint DEFAULT_VALUE_PID = 301u;
        /// <summary>Propertiy id for 'LookUpKeys'.</summary>
        const uint LOOK_UP_KEYS_PID = 302u;
        /// <summary>Propertiy id for 'LookUpValues'.</summary>
        const uint LOOK_UP_VALUES_PID = 303u;

        #endregion ----------
        #region - backing fields -

        /// <summary>Look-up default value.</summary>
        private DataValue _defaultValue;

        /// <summary>Look-up keys.</summary>
        private NumericDataValue[] _lookUpKeys;

        /// <summary>Look-up values.</summary>
        private DataValue[] _lookUpValues;

        #endregion ----------
        #region - class constructos -
        /// <summary>
        /// Default contructor.
        /// </summary>
        public RpnOperatorLookUp() { }

        #endregion ----------
        #region - instance methods -

        /// <summary>
        /// Pops one value and pushes its mapped result. Returns false only when the stack gives no
        /// value; the table must be configured first or the key loop fails.
        /// </summary>
        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            DataValue altSide = stack.PopValue();

            if (altSide == null)
            {
                return false;
            }
            DataValue finalValue = null;
            // The first matching key wins, so a duplicate key after an earlier one is never
            // reached.
            for (int i = 0; i < _lookUpKeys.Length; ++i)
            {
                if (altSide.IsEqualTo(_lookUpKeys[i]))
                {
                    // A clone is pushed so the stack result cannot alter the stored table value.
                    finalValue = this._lookUpValues[i].CloneValue();
                    break;
                }
            }
            // No matching key, including an empty table, falls back to a clone of the default.
            if (finalValue == null)
            {
                finalValue = this._defaultValue.CloneValue();
            }
            RpnValue result = new RpnValue(finalValue);
            stack.Push(result);
            return true;
        }

        /// <summary>Return the list of possible keys.</summary>
        /// <returns>The list of possible keys.</returns>
        public List<DataValue> GetPossibleKeys() {
            List<DataValue> list = new List<DataValue>();
            foreach (DataValue key in this.LookUpKeys)
            {
                list.Add(key);
            }
            return list;
        }

        /// <summary>Return the list of possible resulting values.</summary>
        /// <returns>The list of possible resulting values.</returns>
        public List<DataValue> GetPossibleValues()
        {
            List<DataValue> list = new List<DataValue>();
            // The default comes first in the list, ahead of the table values.
            DataValue defaultValue = this.DefaultValue;
            list.Add(defaultValue);
            //We return the LookUpValues list, (not the LookUpregisters' values).
            //That the consumer treatment, depending on the selected current value.
            foreach (DataValue value in this.LookUpValues)
            {
                list.Add(value);
            }
            return list;
        }

        #endregion ----------
        #region - instance properties -

        /// <summary>Default value data accessor.</summary>
        [ArchiveProperty(DEFAULT_VALUE_PID)]
        public DataValue DefaultValue
        {
            get { return this._defaultValue; }
            set { this._defaultValue = value; }
        }

        /// <summary>Look-up keys data accessor.</summary>
        /// <value>the look-up keys.</value>
        [ArchiveProperty(LOOK_UP_KEYS_PID)]
        public NumericDataValue[] LookUpKeys
        {
            get { return this._lookUpKeys; }
            set { this._lookUpKeys = value; }
        }

        /// <summary>Look-up values data accessor.</summary>
        /// <value>the look-up values.</value>
        [ArchiveProperty(LOOK_UP_VALUES_PID)]
        public DataValue[] LookUpValues
        {
            get { return this._lookUpValues; }
            set { this._lookUpValues = value; }
        }

        #endregion ----------
        #region - impementation of abstract methods -

        /// <summary>Look-up default value setter.</summary>
        /// <param name="value">The look-up default value.</param>
        protected override bool ManageDefaultValue(DataValue value)
        {
            // The default is stored even when null, but the null result then fails configuration.
            this.DefaultValue = value;
            return value != null;
        }

        /// <summary>Look-up table setter.</summary>
        /// <param name="table">
        /// The look-up table
        /// where it is composed of a list of DataValue[2]
        /// where [0] are the keys and [1] are the values.
        /// </param>
        /// <returns>Is ok for configuration.</returns>
        protected override bool ManageLookUpTable(List<DataValue[]> table)
        {
            // Requires exactly the key array and the value array, with equal lengths so each key
            // has one value.
            if ((table == null) || (table.Count != 2) || (table[0].Length != table[1].Length))
            {
                return false;
            }
            // Keys must be numeric; the array's runtime type is checked, so a DataValue[] holding
            // numeric items is still rejected.
            if (table[0] is NumericDataValue[])
            {
                this.LookUpKeys = table[0] as NumericDataValue[];
            }
            else
            {
                return false;
            }
            this.LookUpValues = table[1];
            // Every value must have exactly the default's runtime type, so any result from Solve
            // has one type.
            return this.HaveValuesDefaultType();
        }

        private bool HaveValuesDefaultType()
        {
            // The default must already be set; a null default makes this fail.
            Type type = this.DefaultValue.GetType();
            for (int i = 0; i < this.LookUpValues.Length; ++i)
            {
                if (type != this.LookUpValues[i].GetType())
                {
                    return false;
                }
            }
            return true;
        }

        #endregion ----------
    }
}
