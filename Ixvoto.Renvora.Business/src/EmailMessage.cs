using System;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// A test e-mail typed on the Email page: the recipient address and the text.
    /// </summary>
    public class EmailMessage
    {
        private string _recipient = string.Empty;
        private string _text = string.Empty;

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

        /// <summary>
        /// A message needs a recipient and a text.
        /// </summary>
        public bool IsValid()
        {
            return !String.IsNullOrEmpty(_recipient) && _recipient.Trim().Length > 0 && !String.IsNullOrEmpty(_text);
        }
    }
}
