/*
 * Reads the network-structure query through SqlHelper and folds the flat rows into a
 * NetworkStructureDTO made of networks, each holding its instruments. Process consumes the
 * inherited _dataReader that Select fills, so Select must run before Process.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.ApplicationBlocks.Data;

using Ixvoto.Renvora.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Persistence
{
    public class DataNetworkStructure : DataAccessObject<NetworkStructureDTO, object>
    {
        protected override void Select(object paramObject)
        {
            _dataReader = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteReader(_connectionConfig, CommandType.Text, DatabaseConstants.NetworkStructure);
        }

        protected override NetworkStructureDTO Process()
        {
            NetworkStructureDTO netStr = new NetworkStructureDTO();

            // Holds the port of the network currently being filled; starting empty means the first
            // row with a non-empty port opens a network.
            string interfacePort = string.Empty;
            NetworkDTO network = null;
            // Rows are grouped by consecutive InterfacePort values, so the query must return them
            // ordered by port: ports A, A, B give two networks holding two and one instruments,
            // while A, B, A would give three networks.
            while (_dataReader.Read())
            {
                // Convert.ToString turns DBNull into an empty string, but Convert.ToInt16 throws
                // on DBNull, so the three numeric columns must not be null.
                string Port = Convert.ToString(_dataReader["InterfacePort"]);
                string NetName = Convert.ToString(_dataReader["NetName"]);
                string NetAdd = Convert.ToString(_dataReader["NetworkAddress"]);
                string InstrDescr = Convert.ToString(_dataReader["InstDescription"]);
                string Name = Convert.ToString(_dataReader["Name"]);
                short Micro = Convert.ToInt16(_dataReader["MicroFamily"]);
                short Model = Convert.ToInt16(_dataReader["ModelCode"]);
                short Firmware = Convert.ToInt16(_dataReader["FirmwareRelease"]);

                //INTERFACE/PORT
                if(interfacePort != Port)
                {// NEW INTERFACE/PORT => NEW NETWORK                    
                    network = new NetworkDTO();
                    network.InterfacePort = Port;                    
                    // The network name is taken from the first row of each port group; a different
                    // NetName on later rows of the same port is ignored.
                    network.Name = NetName;
                    interfacePort = Port;
                    netStr.Networks.Add(network);
                }                
                //NEW INSTRUMENT FOR THIS NETWORK
                InstrumentDTO instr = new InstrumentDTO();
                instr.InterfacePort_serialCode = Port;
                instr.Name = Name;
                instr.DescriptionComplete = InstrDescr;
                instr.NetworkAddress = NetAdd;
                instr.MicroFamily = Micro;
                instr.ModelCode = Model;
                instr.FwRelease = Firmware;
                // Each row, including the one that opened a network, adds one instrument to the
                // current network.
                network.Instruments.Add(instr);
            }

            return netStr;
        }

        protected override bool Update(object paramObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
