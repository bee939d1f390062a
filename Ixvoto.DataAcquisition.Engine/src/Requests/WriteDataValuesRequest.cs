/*
 * Writes a list of values to a device as a read-modify-write sequence. Processing first reads back
 * the memory addresses of coordinates that cannot skip readback, then burns every value into the
 * resulting memory map and sends a write request covering all addresses. The read and write flags
 * are set by the completion callbacks, and FinalizeAndGetReply returns a reply, and raises
 * WriteComplete with per-value error flags, only once both are set. A failed read or a failed burn
 * marks every value as failed.
 */
namespace Ixvoto.DataAcquisition.Engine.Requests
{
    using Ixvoto.Common;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.Engine.DataModels;
    using System.Collections.Generic;
    using System;

    public class WriteDataValuesRequest : DeviceRequest
    { 
		#region data

		List<Pair<AccessCoordinates, DataValue>> _pairs;
 
		#endregion

		#region calculated data

		/// <summary>
		/// One flag per entry in _pairs, in the same order; true means that value was not written.
		/// </summary>
		bool[] _writeErrors;
        #endregion

        #region sub-requests

		ReadMemoryMapRequest _read;
		bool _readIsOk = false;

		WriteMemoryMapRequest _write;
		bool _writeIsOk = false;

		#endregion

		#region X-Macro

		PriorityQueueLevel _priorityQueueLevel;

		#endregion

		public WriteDataValuesRequest(Device parentDevice, List<Pair<AccessCoordinates, DataValue>> dataPairs, PriorityQueueLevel priorityLevel) : base(parentDevice)
		{
			_pairs = dataPairs;
            _priorityQueueLevel = priorityLevel;

			_readIsOk = false;
			_writeIsOk = false;
		}

        public event EventHandler<EventArgs<bool[]>> WriteComplete;

		protected override void CustomizedStartProcessing()
        {
            BeginReadback();
        }

        protected override DamReply FinalizeAndGetReply()
		{
            // Null is returned while either step is still pending; the reply and the WriteComplete
            // event are produced only once both flags are true.
            if (_readIsOk && _writeIsOk)
            {
                OnWriteComplete();
                return new EmptyDamReply(ParentNetworkInterface);
            }

            return null;
		}

        #region functions

		MemoryAddressCollection ListMemoryAdressesToRead(bool forceReadback)
		{
            MemoryAddressCollection mac = new MemoryAddressCollection();

            foreach (Pair<AccessCoordinates, DataValue> pair in _pairs)
            {
                // When the flag is true, coordinates that can skip readback are left out, so only
                // the addresses that must be read are collected; when false, every coordinate's
                // addresses are included for the write.
                if (forceReadback && pair.FirstItem.CanISkipReadback)
                    continue;

                pair.FirstItem.AddAddresses(mac);
            }

            return mac;
		}

		void BeginReadback()
		{
			MemoryMap map = new MemoryMap();
            MemoryAddressCollection mac = ListMemoryAdressesToRead(true);
            bool shouldReadfirst = (mac.Count > 0);

			// If no coordinate needs a readback, reading is skipped and the values are burned into
			// a new, empty memory map.
			if (shouldReadfirst)
			{
				_read = new ReadMemoryMapRequest(ParentDevice, mac, map, _priorityQueueLevel);
                _read.ReadingComplete += OnReadComplete;
                ParentNetworkInterface.ForwardDamRequest(_read);
			}
			else
			{
				this._readIsOk = true;
				EndReadbackAndStartBurning(map);
			}
		}

        void OnReadComplete(object sender, MemoryMapEventArgs e)
        {
            _readIsOk = true;
            // A read with errors sets the write flag without any write being sent and marks every
            // value as failed.
            if (e.HasErrors)
            {
                ValidateResults();
                return;
            }

			EndReadbackAndStartBurning(e.MemoryMap);
        }

        void ValidateResults()
        {
            _writeErrors = new bool[this._pairs.Count];
            for (int i = 0; i < _writeErrors.Length; i++)
            {
                _writeErrors[i] = true;
            }
            this._writeIsOk = true;
        }

		void EndReadbackAndStartBurning(MemoryMap readMap)
		{
            // If any value cannot be burned into the map, nothing is written and all values are
            // reported as failed.
            if (!TrySetDataInMemoryMap(readMap))
			{
				ValidateResults();
				return;
			}

            // The write covers the addresses of all coordinates, including those skipped during
            // readback, using the map that now holds both read-back and new bytes.
            this._write = new WriteMemoryMapRequest(ParentDevice, ListMemoryAdressesToRead(false), readMap, _priorityQueueLevel);
            this._write.WritingComplete += OnWritingComplete;
            ParentNetworkInterface.ForwardDamRequest(_write);
        }

        void OnWritingComplete(object sender, MemoryMapEventArgs e)
        {
            this._writeErrors = ComputeErrors(e);

            this._writeIsOk = true;
        }

        bool[] ComputeErrors(MemoryMapEventArgs e)
        {
            // Without errors all flags stay false; with errors only the values that cannot be
            // extracted from the returned map are flagged, so with three pairs where only the
            // second fails to extract, the result is false, true, false.
            bool[] errors = new bool[_pairs.Count];
            if (e.HasErrors)
            {
                for (int meanIndexResult = 0; meanIndexResult < _pairs.Count; meanIndexResult++)
                {
                    if (_pairs[meanIndexResult].FirstItem.ExtractValue(e.MemoryMap) == null)
                    {
                        errors[meanIndexResult] = true;
                    }
                }
            }
            return errors;
        }

        bool TrySetDataInMemoryMap(MemoryMap memoryMap)
        {
            foreach (Pair<AccessCoordinates, DataValue> pair in _pairs)
            {
                AccessCoordinates meanAccessCoordinates = pair.FirstItem;
                DataValue meanDataValue = pair.SecondItem;
                byte[] bytes = meanDataValue.RawBytes;
                // Stops at the first value that cannot be burned, so any values after it are not
                // placed in the map.
                if (!meanAccessCoordinates.BurnValue(memoryMap, bytes))
                {
                    return false;
                }
            }

            return true;
        }

        void OnWriteComplete()
        {
            if (WriteComplete != null)
            {
                WriteComplete(this, new EventArgs<bool[]>(_writeErrors));
            }
        }
        #endregion
    }
}
