/*
 * Static helpers that check Windows Forms input controls and report the outcome through an
 * ErrorProvider. Each check either sets an error message on a control and returns false, or clears
 * the message and returns true. Messages are looked up through DictionaryFacade, using the shared
 * CultureCode together with an en-US culture value and a dictionary key. The required-value key is
 * used for empty input, and the range-value key is reused for most other failures.
 * ValidateAdapterValues also writes a count into a second text box and can move keyboard focus.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// Validate Fields
    /// </summary>
    public class ValidateField
    {
        #region Properties
        /// <summary>
        /// Culture Code
        /// </summary>
        private static string _cultureCode;
        /// <summary>
        /// Static, so one value is shared by every form and every call in the process; each message
        /// lookup reads whatever value it holds at that moment.
        /// </summary>
        public static string CultureCode
        {
            get { return ValidateField._cultureCode; }
            set { ValidateField._cultureCode = value; }
        }
        #endregion

        #region Validate Field (Methods)
        /// <summary>
        /// Validate String Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidateStringValue(TextBox control, ErrorProvider errProv)
        {
            // Passing -1 for both bounds switches the length check off, so only non-empty text is
            // required.
            return ValidateStringValue(control, -1, -1, errProv);
        }

        /// <summary>
        /// Validate String Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidateStringValue(TextBox control, int minLen, int maxLen, ErrorProvider errProv)
        {
            // Emptiness is tested first, so empty text always gets the required-value message and
            // never reaches the length check.
            if (control.Text.Length == 0)
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateReqValue));
                return false;
            }
            else if (minLen != -1 && maxLen != -1)
            {
                // Both bounds are inclusive and apply only when neither is -1; if just one bound
                // is -1, length is not checked at all. Example with 3 and 8: "ab" (length 2)
                // fails, while "abcdefgh" (length 8) passes.
                if ((control.Text.Length < minLen) || (control.Text.Length > maxLen))
                {
                    errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                    return false;
                }
            }
            // Setting an empty string removes any error icon left on this control by an earlier
            // failed check.
            errProv.SetError(control, string.Empty);
            return true;
        }

        /// <summary>
        /// Validate Path Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidatePathValue(TextBox control, ErrorProvider errProv)
        {
            if (control.Text.Length == 0)
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateReqValue));
                return false;
            }
            // Directory.Exists returns false for a path to a file, a missing folder or a folder
            // that cannot be accessed, and all of these show the range-value message.
            if (System.IO.Directory.Exists(control.Text) == false)
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                return false;
            }
            errProv.SetError(control, string.Empty);
            return true;
        }

        /// <summary>
        /// Validate DateTimePicker Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidateDateTimeValue(DateTimePicker control, DateTime min, DateTime max, ErrorProvider errProv)
        {
            // Both ends are inclusive and the full DateTime is compared, including the time of
            // day, so a min with a time part can reject a date on the same day.
            if ((control.Value < min) || (control.Value > max))
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                return false;
            }
            errProv.SetError(control, string.Empty);
            return true;
        }

        /// <summary>
        /// Validate Number Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidateNumberValue(TextBox control, int min, int max, ErrorProvider errProv)
        {
            // Delegates with nullable set to false, so empty text fails.
            return ValidateNumberValue(control, false, min, max, errProv);
        }

        /// <summary>
        /// Validate Number Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="nullable"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidateNumberValue(TextBox control, bool nullable, int min, int max, ErrorProvider errProv)
        {
            if (control.Text.Length == 0)
            {
                // With nullable true, an empty box clears the error and falls through to return
                // true without parsing.
                errProv.SetError(control, nullable ? string.Empty : DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateReqValue));
                if (!nullable)
                    return false;
            }
            else
            {
                int value = -1;
                // int.TryParse rejects decimals such as "12.5", text such as "abc" and numbers
                // outside the int range, and each of these gets the range message. Example with
                // min 1 and max 10: "0" fails the range check, while "10" passes.
                if (int.TryParse(control.Text, out value))
                {
                    // The range is inclusive at both ends.
                    if ((value < min) || (value > max))
                    {
                        errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                        return false;
                    }
                    errProv.SetError(control, string.Empty);
                }
                else
                {
                    errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validate Number Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errProv"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static bool ValidateNumberValue(TextBox control, Control parent, int min, int max, ErrorProvider errProv)
        {
            // Delegates with nullable set to false; errors from this overload attach to the parent
            // control.
            return ValidateNumberValue(control, parent, false, min, max, errProv);
        }

        /// <summary>
        /// Validate Number Value
        /// </summary>
        /// <param name="control"></param>
        /// <param name="parent"></param>
        /// <param name="nullable"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidateNumberValue(TextBox control, Control parent, bool nullable, int min, int max, ErrorProvider errProv)
        {
            // Same logic as the TextBox-only overload, except that every error is set on, or
            // cleared from, parent instead of the text box. The text is still read from control.
            if (control.Text.Length == 0)
            {
                errProv.SetError(parent, nullable ? string.Empty : DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateReqValue));
                if (!nullable)
                    return false;
            }
            else
            {
                int value = -1;
                if (int.TryParse(control.Text, out value))
                {
                    if ((value < min) || (value > max))
                    {
                        errProv.SetError(parent, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                        return false;
                    }
                    errProv.SetError(parent, string.Empty);
                }
                else
                {
                    errProv.SetError(parent, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validate Adapter Values
        /// </summary>
        /// <param name="control"></param>
        /// <param name="inputRetry"></param>
        /// <param name="input1"></param>
        /// <param name="input2"></param>
        /// <param name="input3"></param>
        /// <param name="input4"></param>
        /// <param name="input5"></param>
        /// <param name="errProv"></param>
        public static bool ValidateAdapterValues(Control control, TextBox inputRetry, TextBox input1, TextBox input2, TextBox input3, TextBox input4, TextBox input5, ErrorProvider errProv)
        {
            // counter holds the number of filled fields seen so far. Field n is in sequence only
            // when it is empty, or when all n-1 fields before it are filled.
            int counter = 0;
            bool validateRange = false;
            TextBox focusControl = null;

            // If the control already shows an error from an earlier check, the retry field and
            // the error are cleared, and the sequence is checked again below.
            if (errProv.GetError(control) != string.Empty)
            {
                // The retry box is emptied here so that a stale count is not left behind while the
                // sequence is checked again.
                inputRetry.Text = string.Empty;
                errProv.SetError(control, string.Empty);
            }

            counter += (input1.Text.Length > 0) ? 1 : 0;
            // Example: input1 is empty and input2 and input3 are filled. At input2 counter is 0,
            // so it is flagged. At input3 counter is 1, not 2, so it is flagged as well. Once a
            // gap occurs, every later filled field is flagged.
            if ((input2.Text.Length > 0) && (counter != 1))
            {
                validateRange = true;
                focusControl = input2;
            }
            counter += (input2.Text.Length > 0) ? 1 : 0;
            if ((input3.Text.Length > 0) && (counter != 2))
            {
                validateRange = true;
                focusControl = input3;
            }
            counter += (input3.Text.Length > 0) ? 1 : 0;
            if ((input4.Text.Length > 0) && (counter != 3))
            {
                validateRange = true;
                focusControl = input4;
            }
            counter += (input4.Text.Length > 0) ? 1 : 0;
            // Each flagged field overwrites focusControl, so it ends on the last out-of-sequence
            // field.
            if ((input5.Text.Length > 0) && (counter != 4))
            {
                validateRange = true;
                focusControl = input5;
            }
            counter += (input5.Text.Length > 0) ? 1 : 0;
            // The sequence message goes on control only when a gap was found; otherwise the error
            // is cleared.
            errProv.SetError(control, (validateRange == false) ? string.Empty : DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateSequenceValue));
            // On success, inputRetry receives the number of filled fields: for example "3" when
            // input1 to input3 are filled. On failure it is left empty.
            inputRetry.Text = (validateRange == false) ? counter.ToString() : string.Empty;
            // focusControl is non-null exactly when a gap was found, so focus moves to the last
            // flagged field and false is returned.
            if (focusControl != null)
            {
                focusControl.Focus();
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Field for Security (Methods)
        /// <summary>
        /// Validate Password String
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <returns></returns>
        public static bool ValidatePasswordString(TextBox control, ErrorProvider errProv)
        {
            char c;

            // Empty text fails with the required-value message before any characters are examined.
            if (control.Text.Length == 0)
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateReqValue));
                return false;
            }
            string password = control.Text;
            for (int i = 0; i < password.Length; i++)
            {
                c = password[i];
                // char.IsLetterOrDigit accepts letters and digits from any Unicode script, not
                // only ASCII. A space, punctuation mark or symbol stops the loop at the first such
                // character and shows the range message.
                if (!char.IsLetterOrDigit(c))
                {
                    errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                    return false;
                }
            }
            errProv.SetError(control, string.Empty);
            return true;
        }

        /// <summary>
        /// Validate New Password with Old Password String
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <param name="compare"></param>
        /// <returns></returns>
        public static bool ValidateNewPasswordOldPasswordString(TextBox control, string compare, ErrorProvider errProv)
        {
            // string.Compare with two arguments is case-sensitive and culture-sensitive. Text
            // equal to compare fails, so a new password that matches the old one is rejected.
            if (string.Compare(control.Text, compare) == 0)
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                return false;
            }
            errProv.SetError(control, string.Empty);
            return true;
        }

        /// <summary>
        /// Validate Password Confirm String
        /// </summary>
        /// <param name="control"></param>
        /// <param name="errProv"></param>
        /// <param name="compare"></param>
        /// <returns></returns>
        public static bool ValidateConfirmPasswordString(TextBox control, string compare, ErrorProvider errProv)
        {
            // The confirmation passes only when Compare reports the two strings as equal under the
            // same culture-sensitive, case-sensitive rules; any other result shows the range
            // message.
            if (string.Compare(control.Text, compare) != 0)
            {
                errProv.SetError(control, DictionaryFacade.GetDictionaryItem(ValidateField.CultureCode, (short)find.cultures.Code_en_US, (short)find.dictionaries.LValidateRangeValue));
                return false;
            }
            errProv.SetError(control, string.Empty);
            return true;
        }
        #endregion
    }
}
