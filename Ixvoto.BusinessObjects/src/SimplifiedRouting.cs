/*
 * Parses a routing string made of a type and a recipient split at ':'. The first part is
 * lower-cased, trimmed and matched against keyword lists to pick an EnumeratedRouteType, and the
 * second part is trimmed to become the recipient. Both parts are computed on first read and cached
 * in the struct's own fields, so the cache lasts only on the instance it was read from. Validate
 * builds a local instance from text and returns null when the recipient fits the pattern for its
 * route type, or a translated error message otherwise.
 */
using System;
using System.Linq;
using Ixvoto.Common;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    public struct SimplifiedRouting
    {
        private string _recipient;
        private string _type;

        private readonly string _value;
        /// <summary>
        /// The keyword lists share no entries, so the order of checks in RouteType does not change
        /// the result. Matching is exact against the lower-cased, trimmed type, so " Mail :x" gives
        /// "mail" and Email.
        /// </summary>
        private static readonly string[] EmailKeywords = new[] {"email", "mailto", "mail"};
        private static readonly string[] PhoneCallKeywords = new[] {"phone", "call"};
        private static readonly string[] SmsKeywords = new[] {"sms", "text"};
        private static readonly string[] TwinKeywords = new[] {"twin"};

        /// <summary>
        /// Lets a string be used wherever a SimplifiedRouting is expected, as Validate does.
        /// </summary>
        public static implicit operator SimplifiedRouting(string text)
        {
            return new SimplifiedRouting(text);
        }

        public SimplifiedRouting(string value)
        {
            _value = value;
            _type = null;
            _recipient = null;
        }

        public string Recipient
        {
            get { return _recipient ?? (_recipient = StringHelper.Cleave(Value, ':').SecondItem.Trim()); }
        }

        /// <summary>
        /// Returns null when the type part matches no keyword, e.g. "fax:123".
        /// </summary>
        public EnumeratedRouteType? RouteType
        {
            get
            {
                if (SmsKeywords.Contains(Type))
                    return EnumeratedRouteType.Sms;
                if (EmailKeywords.Contains(Type))
                    return EnumeratedRouteType.Email;
                if (TwinKeywords.Contains(Type))
                    return EnumeratedRouteType.Twin;
                if (PhoneCallKeywords.Contains(Type))
                    return EnumeratedRouteType.PhoneCall;

                return null;
            }
        }

        public string Value
        {
            get { return _value; }
        }

        public override string ToString()
        {
            return Value;
        }

        internal static string Validate(string text, string cultureCode)
        {
            SimplifiedRouting device = text;
            TranslationEntry translation;

            // For an unknown type, the message is filled with the first keyword of two of the
            // lists, "sms" and "email".
            if (!device.RouteType.HasValue)
            {
                translation = DictionaryConstants.BAD_SIMPLIFIED_RECIPIENT_FORMAT;
                return string.Format(translation.Translate(cultureCode), SmsKeywords[0], EmailKeywords[0]);
            }

            switch (device.RouteType.Value)
            {
                case EnumeratedRouteType.Sms:
                case EnumeratedRouteType.PhoneCall:
                    // Sms and PhoneCall share the GSM number check, which runs after blanks are
                    // removed, so "+39 333 12" is tested as "+3933312". Email and twin recipients
                    // are checked only after trimming.
                    if (!RegularExpressions.GsmNumber.IsMatch(device.Recipient.RemoveBlanks()))
                    {
                        translation = DictionaryConstants.BAD_TELEPHONE_NUMBER_FORMAT;
                        return string.Format(translation.Translate(cultureCode), device.Recipient);
                    }

                    break;
                case EnumeratedRouteType.Email:
                    if (!RegularExpressions.Email.IsMatch(device.Recipient))
                    {
                        translation = DictionaryConstants.BAD_EMAIL_FORMAT;
                        return string.Format(translation.Translate(cultureCode), device.Recipient);
                    }

                    break;
                case EnumeratedRouteType.Twin:
                    if (!RegularExpressions.TwinAddressSerialized.IsMatch(device.Recipient))
                    {
                        translation = DictionaryConstants.BAD_TWIN_FORMAT;
                        return string.Format(translation.Translate(cultureCode), device.Recipient);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // null means the routing is valid.
            return null;
        }

        private string Type
        {
            get { return _type ?? (_type = StringHelper.Cleave(Value, ':').FirstItem.ToLower().Trim()); }
        }
    }
}
