using System;
using System.Collections.Generic;

using Ixvoto.Constants;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Provides value and text formatting functionalities
    /// </summary>
    public static class ValueFormatter
    {
        /// <summary>
        /// Constructs a dataValue from a string.
        /// </summary>
        /// <param name="dataValue">The value to construct.</param>
        /// <param name="valueType">The value type.</param>
        /// <param name="text">The string representation to convert from</param>
        /// <returns>true for success; false for failure</returns>
        public static bool FromText(IWritableDataValue dataValue, DataValueType valueType, string text)
        {
            // Convert.ToDecimal and Convert.ToDateTime parse with the current culture, so "1.5"
            // and "1,5" read differently per locale. A null text converts to false, 0 or
            // DateTime.MinValue without throwing.
            try
            {
                // A type not listed leaves dataValue untouched but still returns true.
                switch (valueType)
                {
                    case DataValueType.BOOLEAN: 
                        dataValue.SetValue<bool>(Convert.ToBoolean(text));
                        break;
                    case DataValueType.NUMERIC:
                        dataValue.SetValue<decimal>(Convert.ToDecimal(text));
                        break;
                    case DataValueType.TEXT:
                        dataValue.SetValue<string>(text);
                        break;
                    case DataValueType.DATE:
                        dataValue.SetValue<DateTime>(Convert.ToDateTime(text));
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                // discards the new value in case of errors
                return false;
            }
        }

        /// <summary>
        /// Returns the textual description of the value for display purpose.
        /// </summary>
        /// <param name="dataValue">The value to convert</param>
        /// <param name="valueType">Type of value being converted</param>
        /// <returns>The text to be displayed</returns>
        public static string ToText(IReadableDataValue dataValue, DataValueType valueType)
        {            
            return ToText(dataValue, valueType, null);
        }

        /// <summary>
        /// Returns the textual description of the value for display purpose.
        /// </summary>
        /// <param name="valueType">Type of value being converted</param>
        /// <returns>The text to be displayed</returns>
        public static string ToText(IReadableDataValue dataValue, DataValueType valueType, IDictionary<IReadableDataValue, TranslatableDescription> valueLookup)
        {
            object val= null;

            // A null value yields the literal "ERROR!" instead of throwing.
            if (dataValue == null)
                return "ERROR!";

            // first try for description in the value lookup
            if (valueLookup != null && valueLookup.ContainsKey(dataValue))
            {
                // Lookup matches by the dictionary's key equality on the value object. A hit skips
                // type-based conversion entirely.
                TranslatableDescription description = valueLookup[dataValue];
                string output = description.TranslationCode;
                if (description.HasAccessory)
                {
                    // For example, code "X" with accessory "y" gives "X-y".
                    output = output + "-" + description.UntranslatedAccessory;
                }
                return output;
            }
            
            // if legwork above doesn't work, fall back to standard value acquisition
            switch (valueType)
            {
                case DataValueType.BOOLEAN: 
                    val = dataValue.GetValue<bool>();
                    break;
                case DataValueType.NUMERIC:
                    // Decimal ToString keeps trailing scale and uses the current culture, e.g.
                    // 1.50M gives "1.50".
                    val = dataValue.GetValue<decimal>();
                    break;
                case DataValueType.TEXT:
                    val = dataValue.GetValue<string>();
                    break;
                case DataValueType.DATE:
                    val = dataValue.GetValue<DateTime>();
                    break;
            }
            // return normal value conversion to string
            return Convert.ToString(val);            
        }
    }
}
