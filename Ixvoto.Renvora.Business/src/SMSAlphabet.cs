using System;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// An alphabet outgoing SMS can be written in: its name and the code stored for it.
    /// </summary>
    [Serializable]
    public class SMSAlphabet
    {
        private string _description = string.Empty;
        private int _value;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
