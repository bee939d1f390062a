/*
 * An RPN operator that builds one number from several memory locations. Solve reads each
 * configured access coordinate from the workspace memory map and keeps BitCount bits of it,
 * starting at bit 0. It joins these fields in list order with BitConversions.MergeBitFields and
 * pushes the joined bytes as a NumericDataValue. AddAddresses forwards the address collection to
 * every coordinate, so their addresses are gathered together with this operator.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddresses;
using Ixvoto.DataAcquisition.Engine.DataModels;

#endregion

namespace Ixvoto.DataAcquisition.Engine.Drivers {
    [Serializable]
    [ArchiveType(15251)]
    [ArchiveType(15501, typeof(List<RpnOperatorAccessCoordinates>))]

    public class RpnOperatorCreateValue : RpnOperator, IAddressAdder {
        private const uint LIST_OF_ACCESS_COORDINATES_PID = 1;
        
        private List<RpnOperatorAccessCoordinates> _listOfAccessCoordinates;

        public RpnOperatorCreateValue() {
        }

        public override bool Solve(RpnItemStack stack, EWorkspace workspace) {
            List<BitField> values = new List<BitField>();
            
            if(ListOfAccessCoordinates == null)
                return false;
            
            foreach(RpnOperatorAccessCoordinates rpnAccess in ListOfAccessCoordinates) {
                // A null entry, or an entry without coordinates, aborts the whole solve and logs a
                // structure message; nothing is pushed, so the stack keeps its earlier contents
                // apart from what was already consumed.
                if(rpnAccess == null || rpnAccess.AccessCoordinates == null) {
                    EngineLog.AddMessage(EngineLogClass.STRUCTURE, "[RpnOperatorCreateValue.Solve] Reference error");
                    return false;
                }

                AccessCoordinates coordinates = rpnAccess.AccessCoordinates;
                byte[] value = coordinates.ExtractValue(workspace.MemoryMap);

                // If any single location cannot be read, the solve aborts without logging and
                // without pushing a partial value.
                if(value == null)
                    return false;

                int area = coordinates.BitCount;
                BitField field = new BitField(value, 0, area);
                values.Add(field);
            }

            BitField concatenatedValues = BitConversions.MergeBitFields(values);
            DataValue result = new NumericDataValue(
                true, 0, NumericDataValueBinarySize.Default);
            // The numeric value only carries the result: its raw bytes are replaced by the merged
            // field's data.
            result.RawBytes = concatenatedValues.Data;

            RpnValue r = new RpnValue(result);
            stack.Push(r);
            return true;
        }

        /// <summary>
        /// Always returns false, so this operator can only be set up through
        /// ListOfAccessCoordinates.
        /// </summary>
        public override bool ConfigureFromString(string test) {
            return false;
        }

        public void AddAddresses(MemoryAddressCollection addresses) {
            if(ListOfAccessCoordinates != null)
                foreach(RpnOperatorAccessCoordinates rpnAccess in ListOfAccessCoordinates)
                    rpnAccess.AddAddresses(addresses);
        }

        [ArchiveProperty(LIST_OF_ACCESS_COORDINATES_PID)]
        public List<RpnOperatorAccessCoordinates> ListOfAccessCoordinates {
            get {
                return _listOfAccessCoordinates;
            }

            set {
                _listOfAccessCoordinates = value;
            }
        }
    }
}
