using System;
using System.Globalization;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Formats the values the pages show in the user's culture.
    /// </summary>
    public class FormatHelper
    {
        #region Private members

        private readonly CultureInfo _culture;

        #endregion

        #region Ctor

        /// <summary>
        /// An unknown or missing culture code formats in the invariant culture.
        /// </summary>
        public FormatHelper(string cultureCode)
        {
            try
            {
                _culture = string.IsNullOrEmpty(cultureCode) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(cultureCode);
            }
            catch (CultureNotFoundException)
            {
                _culture = CultureInfo.InvariantCulture;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The date with the time to the second, e.g. "13/12/2026 14:05:00" in en-GB.
        /// </summary>
        public string FormatDateTimeValue(DateTime value)
        {
            return value.ToString("G", _culture);
        }

        /// <summary>
        /// Analog values with one decimal ("4.5"); digital and state values as whole numbers.
        /// </summary>
        public string FormatResourceValue(double value, int resourceType)
        {
            if (resourceType == (int)ResourceType.AnalogInput || resourceType == (int)ResourceType.AnalogOutput)
            {
                return value.ToString("0.0", _culture);
            }
            return Math.Round(value).ToString("0", _culture);
        }

        /// <summary>
        /// As above; a resource in stand-by is not read, so it shows no value ("---").
        /// </summary>
        public string FormatResourceValue(double value, int resourceType, int standByFlag)
        {
            return standByFlag != 0 ? "---" : FormatResourceValue(value, resourceType);
        }

        #endregion
    }
}
