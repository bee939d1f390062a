#region File Description

/* 

Provides the definition of the Culture class. This class allows
culture codes to be described, e.g. en-GB, in terms of culture code.

*/

#endregion

using System;
using Ixvoto.Common;

namespace Ixvoto.Dictionary
{

    /// <summary>
    /// Represents the culture code associated with a particular language ID.
    /// </summary>
    public sealed class Culture
    {
        #region CONSTS

        /// <summary>
        /// Defines the name of the method for this class.
        /// </summary>
        private const string METHOD_NAME_CULTURE_BY_STRING_INT32 = "Culture(String cultureCode, Int32 languageID)";

        #endregion


        #region Private Fields

        /// <summary>
        /// The culture code associated with the language.
        /// </summary>
        private string _cultureCode;

        /// <summary>
        /// The unique ID of this language.
        /// </summary>
        private int _languageID;

        #endregion

        /// <summary>
        /// Every Culture has a non-blank code and a language ID of at least 1. The constructor is
        /// internal, so instances are created only inside this assembly and always pass these
        /// checks.
        /// </summary>
        internal Culture(string cultureCode, int languageID)
        {
            // A whitespace-only code is rejected as well, but an accepted code is stored
            // untrimmed, so " en-GB" keeps its space.
            if (cultureCode == null || cultureCode.Trim() == string.Empty)
                throw new ArgumentNullException("cultureCode",
                        EnglishMessageConstants.NULL_OR_EMPTY_CULTURE_CODE.Get());

            // Zero and negative IDs are rejected with ArgumentException, while a bad code gets
            // ArgumentNullException.
            if (languageID < 1)
                throw new ArgumentException(EnglishMessageConstants.NON_POSITIVE_LANGUAGE_ID.Get(),
                        "languageID");

            _cultureCode = cultureCode;
            _languageID = languageID;
        }

        #region Public Properties

        /// <summary>
        /// Returns the culture code associated with the language ID.
        /// </summary>
        public string CultureCode
        {
            get { return _cultureCode; }
        }

        /// <summary>
        /// Returns the languge ID associated with the culture code.
        /// </summary>
        public int LanguageID
        {
            get { return _languageID; }
        }

        #endregion
    }
}
