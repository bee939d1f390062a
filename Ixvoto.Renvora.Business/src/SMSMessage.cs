using System;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// A test SMS typed on the SMS page: banner identifier, recipient number, text and alphabet.
    /// </summary>
    public class SMSMessage
    {
        private string _identifier = string.Empty;
        private string _recipient = string.Empty;
        private string _text = string.Empty;
        private SMSAlphabet _alphabet;

        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        public string Recipient
        {
            get { return _recipient; }
            set { _recipient = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public SMSAlphabet Alphabet
        {
            get { return _alphabet; }
            set { _alphabet = value; }
        }

        /// <summary>
        /// A message needs a recipient number and a text.
        /// </summary>
        public bool IsValid()
        {
            return !String.IsNullOrEmpty(_recipient) && _recipient.Trim().Length > 0 && !String.IsNullOrEmpty(_text);
        }
    }
}
