/*
 * Base for device requests that act on a memory map over a collection of addresses at a priority
 * level. It holds these values for subclasses and builds a reply only once the request status
 * reports that every reply has arrived, handing that step to the subclass finalizer.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
	/// <summary>
	/// Abstract super class for memory map customized requests.
	/// </summary>
	public abstract class MemoryMapActionRequest: DeviceRequest
	{
		internal MemoryMapActionRequest(
			Device device,
			MemoryAddressCollection addresses,
			MemoryMap map,
			PriorityQueueLevel level
			) : base(device)
		{
			_addresses = addresses;
			_map = map;
			_level = level;
		}

		#region Variables

		MemoryAddressCollection _addresses;
		MemoryMap _map;
		PriorityQueueLevel _level;
		/// <summary>
		/// Has no value until a subclass assigns it through FieldAccessToMemoryMapCollection.
		/// </summary>
		List<FieldAccessToMemoryMap> _accessList;

		#endregion

		#region Properties

		/// <summary>
		/// Gets/sets the memory map associated with this memory map action request.
		/// </summary>
		public MemoryMap MemoryMap
		{
			get
			{
				return _map;
			}
			// Only subclasses may replace the map.
			protected set
			{
				_map = value;
			}
		}

		#endregion

		#region DeviceRequest Overrides

		protected override DamReply FinalizeAndGetReply()
		{
			// Don't finalize if there's more to retrieve
			if (GetRequestStatus() != DamRequestStatus.AllReplyReceived)
			{
				// Any other status yields null and leaves the subclass finalizer uncalled, so the
				// finalizer runs only with all replies present.
				return null;
			}
			return MemoryMapActionFinalizer();
		}

		#endregion

		#region Abstract Methods

		protected abstract DamReply MemoryMapActionFinalizer();
		protected abstract string OperationDescription
		{
			get;
		}

		#endregion

		#region Memory Map Action Request Locals

		protected MemoryAddressCollection MemoryAddresses
		{
			get
			{
				return _addresses;
			}
		}

		protected PriorityQueueLevel PriorityLevel
		{
			get
			{
				return _level;
			}
		}

		protected List<FieldAccessToMemoryMap> FieldAccessToMemoryMapCollection
		{
			get
			{
				return _accessList;
			}
			set
			{
				_accessList = value;
			}
		}

		#endregion
	}
}
