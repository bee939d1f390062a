/*
 * Carries a list of network commands and finds the one that belongs to a given instrument address.
 */
using System.Collections.ObjectModel;

namespace Ixvoto.Renvora.Common.BusinessObjects {
    public class NetworkCommandsDTO {
        private Collection<NetworkCommand> networkCommandList;

        public Collection<NetworkCommand> NetworkCommandList {
            get { return networkCommandList; }
            set { networkCommandList = value; }
        }

        /// <summary>
        /// Linear scan that returns the first command whose Instrument equals the address, or null
        /// when none does. NetworkCommandList must be set first, because foreach over a null
        /// collection throws.
        /// </summary>
        public NetworkCommand GetInstrumentCommand(string instrumentAddress) {

            foreach (NetworkCommand command in networkCommandList)
            {
                if (command.Instrument == instrumentAddress)
                {
                    return command;
                }
            }

            return null;
        }

        public void AddInstrumentCommand(NetworkCommand command) { 
        
        }
    }
}
