namespace DorveDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Alphabet used to encode SMS texts. The service casts the stored SmsAlphabet setting
    /// (Ixvoto.Enums.SmsAlphabet, 0 to 2) straight to this type, so the numbers must match it.
    /// </summary>
    public enum EN_SMS_ALPHABET {
        SMS_ALPHABET_STANDARD_7BIT = 0,
        SMS_ALPHABET_UCS2 = 1,
        SMS_ALPHABET_RUSSIAN_7BIT = 2,
    }
}
