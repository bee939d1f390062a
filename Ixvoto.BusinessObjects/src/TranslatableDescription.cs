/*
 * Pairs a dictionary translation code with an optional untranslated accessory text. ToString adds
 * the accessory after a '-' only when it is non-empty.
 */
using System;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A description given as a dictionary translation code, with an optional untranslated accessory text.
    /// </summary>
    [Serializable]
    public sealed class TranslatableDescription
    {
        public TranslatableDescription(string translationCode, string untranslatedAccessory)
        {
            TranslationCode = translationCode;
            UntranslatedAccessory = untranslatedAccessory;
        }

        public string TranslationCode { get; private set; }

        public string UntranslatedAccessory { get; private set; }

        public bool HasAccessory
        {
            get { return !string.IsNullOrEmpty(UntranslatedAccessory); }
        }

        public override string ToString()
        {
            // For example, code "ALM" with accessory "3" gives "ALM-3", while a null or empty
            // accessory gives just "ALM".
            return HasAccessory ? TranslationCode + "-" + UntranslatedAccessory : TranslationCode;
        }
    }
}
