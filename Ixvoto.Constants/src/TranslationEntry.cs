using System;
using System.Globalization;

namespace Ixvoto.Constants
{
    // Represent a Key-Entry in the translation file
    public struct TranslationEntry : IEquatable<TranslationEntry>
    {
        // Delegates to allow integration with external translation systems
        public delegate string TranslatorKeyOnly(string cultureCode, int key);
        public delegate string TranslatorModuleKey(string cultureCode, Int32 module, Int32 key);
        public delegate string TranslatorStringCode(string cultureCode, string code);

        // Empty Entry used in a lot of places, so only create once :)
        public static TranslationEntry Void;

        // Keys Used by simulator, Id also used by .SysMan 
        public readonly int Key;
        // Simulator only - Either Id or module 0
        public readonly int? Module;

        /// <summary>
        /// True if external key only translation is supported
        /// </summary>
        private static bool _keyOnlySet = false;

        /// <summary>
        /// True if external module-key translation is supported
        /// </summary>
        private static bool _moduleKeySet = false;

        /// <summary>
        /// True if external string translation is supported
        /// </summary>
        private static bool _stringCodeSet = false;

        /// <summary>
        /// Is set to false when using the default constructor. This is used to provide the void entry.
        /// Without this member, there will no way to differentiate between default and constructed entries.
        /// </summary>
        private readonly bool _isNotVoid;

        /// <summary>
        /// The flag is indicating whether the entry is void (i.e. not created with a non-default constructor).
        /// </summary>
        public bool IsVoid => !_isNotVoid;
        
        /// <summary>
        /// The untranslated English text
        /// </summary>
        public string Untranslated { get; set; }
        
        /// <summary>
        /// Indexers to the translated text
        /// </summary>
        public string this[CultureInfo culture] { get { return Translate( culture ); } }
        public string this[string cultureCode] { get { return Translate( cultureCode ); } }
        
        /// <summary>
        /// Delegate to external (non-SPAC) key-only translator
        /// </summary>
        private static TranslatorKeyOnly KeyOnly { get; set; }

        /// <summary>
        /// Delegate to external (non-SPAC) module+key translator
        /// </summary>
        private static TranslatorModuleKey ModuleKey { get; set; }

        /// <summary>
        /// Delegate to external (non-SPAC) string-code translator
        /// </summary>
        private static TranslatorStringCode StringCode { get; set; }

        /// <summary>
        /// Equal/not-equal operators
        /// </summary>
        public static bool operator ==(TranslationEntry a, TranslationEntry b) { return a.Equals(b); }
        public static bool operator !=(TranslationEntry a, TranslationEntry b) { return !(a == b); }

        /// <summary>
        /// Parse input key into module and Key properties, like "85000,4"
        /// </summary>
        public static implicit operator TranslationEntry(string text)
        {
            Int32 a = 0;
            Int32 b = 0;
            Boolean bb = false;

            foreach (var c in text)
            {
                // Characters other than digits and the comma are skipped. Digits after a second
                // comma keep adding to the second number.
                if (Char.IsDigit(c)) if (!bb) a = a * 10 + Convert.ToInt32(c) - 48; else b = b * 10 + Convert.ToInt32(c) - 48;
                if (c == ',') bb = true;
            }

            // A comma swaps the roles, so "85000,4" gives Module 85000 and Key 4, while "85000"
            // gives Key 85000 with no module. Empty text gives Key 0, which is still not void.
            return !bb ? new TranslationEntry(a) : new TranslationEntry(a, b);
        }

        #region Setting Translator Delegates

        /// <summary>
        /// Set external key-only translator
        /// </summary>
        public static void SetKeyOnlyTranslator(TranslatorKeyOnly translator)
        {
            KeyOnly = translator;
            // The flag mirrors the delegate, so passing null restores the default fallback.
            _keyOnlySet = translator != null;
        }

        /// <summary>
        /// Set external module-key translator
        /// </summary>
        public static void SetModuleKeyTranslator(TranslatorModuleKey translator)
        {
            ModuleKey = translator;
            _moduleKeySet = translator != null;
        }

        /// <summary>
        /// Set external string code translator
        /// </summary>
        public static void SetStringCodeTranslator(TranslatorStringCode translator)
        {
            StringCode = translator;
            _stringCodeSet = translator != null;
        }

        /// <summary>
        /// Translate code using delegate
        /// </summary>
        public static string TranslateCode(string code, string cultureCode)
        {
            // With no string translator the code comes back unchanged.
            return StringCode != null ? StringCode(cultureCode, code) : code;
        }
        #endregion

        /// <summary>
        /// Chaining to this() zeroes all fields, which lets the Untranslated auto-property be
        /// assigned inside a struct constructor.
        /// </summary>
        public TranslationEntry(int module, int key) : this()
        {
            Module = module;
            Key = key;
            _isNotVoid = true;
            Untranslated = null;
        }
        
        public TranslationEntry(int key)
            : this()
        {
            Module = null;
            Key = key;
            _isNotVoid = true;
            Untranslated = null;
        }
        
        /// <summary>
        /// Equality
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is TranslationEntry && Equals((TranslationEntry)obj);
        }

        /// <summary>
        /// Hash
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                Int32 hashCode = 0;
                // The void flag is mixed in so the hash matches Equals, which compares it.
                hashCode = (hashCode * 397) ^ _isNotVoid.GetHashCode();
                hashCode = (hashCode * 397) ^ Key;
                // A null Module hashes like Module 0, so (0,k) and (k) collide but stay unequal.
                // The void entry hashes to 0.
                hashCode = (hashCode * 397) ^ (Module.HasValue ? Module.Value : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Translate using the active translator
        /// </summary>
        public string Translate(string cultureCode)
        {
            // Module entries only ever use the module-key translator, never the key-only one.
            if (Module != null)
            {
                if (!_moduleKeySet) // Default
                { 
                    // Untranslated is only consulted when no external translator is set. Otherwise
                    // the placeholder looks like "#en-US#3#12#".
                    return Untranslated ?? "#" + cultureCode + "#" + Module.Value + "#" + Key + "#";
                }

                // External
                return ModuleKey(cultureCode, Module.Value, Key);
            }
            
            // Once a key-only translator is set, Untranslated is ignored. Without one the result
            // is Untranslated or a placeholder like "#en-US#_#12#".
            if (_keyOnlySet) // External
                return KeyOnly(cultureCode, Key);
            
            // Default
            return Untranslated ?? "#" + cultureCode + "#_#" + Key + "#";
        }

        /// <summary>
        /// Translate using the active translator
        /// </summary>
        public string Translate(CultureInfo culture)
        {
            if (Module != null)
            {
                if (!_moduleKeySet) // Default
                {
                    return Untranslated ?? "#" + culture.Name + "#" + Module.Value + "#" + Key + "#";
                }

                // External
                return ModuleKey(culture.Name, Module.Value, Key);
            }

            if (_keyOnlySet) // External
                return KeyOnly(culture.Name, Key);

            // Default
            return Untranslated ?? "#" + culture.Name + "#_#" + Key + "#";
        }

        #region IEquatable<TranslationEntry> Members
        /// <summary>
        /// Equality
        /// </summary>
        public bool Equals(TranslationEntry other)
        {
            // A void entry never equals a constructed one, even new TranslationEntry(0), because
            // the flag is compared first. A null Module and Module 0 are also unequal.
            return other._isNotVoid.Equals(_isNotVoid) && other.Key == Key && other.Module.Equals(Module);
        }
        #endregion
    }
}
