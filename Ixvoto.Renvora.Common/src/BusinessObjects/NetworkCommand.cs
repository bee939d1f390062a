using System;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    /// <summary>
    /// A command sent to one instrument of the network, named by the instrument's address.
    /// </summary>
    [Serializable()]
    public class NetworkCommand
    {
        #region Private Fields
        private string _instrument;
        #endregion

        #region Public properties

        public string Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        #endregion
    }
}
