/*
 * Builds grid DTO trees of site, networks, devices and resources from the networks that
 * CommandManager.Instance returns, and writes posted grid edits back onto those networks before
 * saving them through CommandManager. The mapping methods turn each network, device and resource
 * into a DTO, and each child DTO holds a reference to its parent DTO; with activeOnly, items that
 * are not online are dropped. SaveSite branches on the kind of change: names and alarm delays,
 * commissioning standby flags, or adapter profiles. ScanSite stores its result in
 * _scannedNetworks, and SaveScannedSite must run after it on the same instance, pruning unselected
 * devices from that stored list and saving it.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Presentation.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Business;
using Ixvoto.Common;

namespace Ixvoto.Renvora.Business
{
	class NetworksGridManagerRenvora:INetworksGridManager
	{
		/// <summary>
		/// Networks from the last ScanSite call, or null before any scan; SaveScannedSite reads
		/// this field, so the scan result carries over between the two calls.
		/// </summary>
		IList<PhysicalNetwork> _scannedNetworks;

		/// <summary>
		/// Maps each network in list order into one site DTO, and an empty list gives a site with
		/// no networks; activeOnly is passed down to filter devices and resources.
		/// </summary>
		NetworksGridSiteDTO MapToDTO(IList<PhysicalNetwork> networks, bool activeOnly)
		{
			NetworksGridSiteDTO siteDTO = new NetworksGridSiteDTO();
			foreach(PhysicalNetwork network in networks)
			{
				siteDTO.Networks.Add(TransformInDTO(network, activeOnly));
			}
			return siteDTO;
		}

		private static NetworksGridNetworkDTO TransformInDTO(PhysicalNetwork network, bool activeOnly)
		{
			NetworksGridNetworkDTO networkDTO = new NetworksGridNetworkDTO();
			networkDTO.Id = network.Id.ToString();
			networkDTO.InterfacePort = network.InterfacePort;
			networkDTO.Address = network.Address;
			networkDTO.Protocol = network.Protocol;
			networkDTO.DeviceType = network.DeviceType;
			// The scan profile's integer Id is cast to the FieldBusCommunicationSettings enum, so
			// ScanAdapterProfile must be set; ScanSite builds it from the posted FieldBus value.
			networkDTO.ScanAdapterProfile = (FieldBusCommunicationSettings)network.ScanAdapterProfile.Id;
			networkDTO.Status = network.Status;

			foreach (PhysicalDevice physicalDevice in network.Devices)
			{
				// Without activeOnly every device is mapped; with it, a device is kept only if it
				// has a logical device that is online, so devices with no logical device are
				// dropped.
				if (!activeOnly)
				{
					networkDTO.Devices.Add(TransformInDTO(physicalDevice, activeOnly, networkDTO));
				}
				else
				{
					if( ( physicalDevice.LogicalDevice != null ) && ( physicalDevice.LogicalDevice.IsOnLine ) )
					{
						networkDTO.Devices.Add(TransformInDTO(physicalDevice, activeOnly, networkDTO));
					}
				}
			}
			return networkDTO;
		}

		private static NetworksGridDeviceDTO TransformInDTO(PhysicalDevice physicalDevice, bool activeOnly, NetworksGridNetworkDTO father)
		{
			NetworksGridDeviceDTO deviceDTO = new NetworksGridDeviceDTO();
			// Back-reference to the owning network DTO; GetDeviceDTO passes null because it maps a
			// single device outside any network.
			deviceDTO.Network = father;
			deviceDTO.NetworkAddress = physicalDevice.NetworkAddress;

			deviceDTO.PhysicalName = physicalDevice.Description;
			deviceDTO.LogicalName = physicalDevice.LogicalDevice != null ? physicalDevice.LogicalDevice.Name : "";
			// A non-empty logical name wins, otherwise the physical description is used; for
			// example, logical name "Pump A" gives "Pump A", while a device with no logical device
			// gets its Description.
			deviceDTO.CalculatedName = String.IsNullOrEmpty(deviceDTO.LogicalName) ? deviceDTO.PhysicalName : deviceDTO.LogicalName;

			deviceDTO.PhysicalShortName = deviceDTO.PhysicalName;
			deviceDTO.LogicalShortName = deviceDTO.LogicalName;
			deviceDTO.CalculatedShortName = deviceDTO.CalculatedName;

			// A device without a logical device counts as offline.
			deviceDTO.IsOnLine = physicalDevice.LogicalDevice != null ? physicalDevice.LogicalDevice.IsOnLine : false;
			deviceDTO.Id = physicalDevice.Id.ToString();
			deviceDTO.AdapterProfile = (FieldBusCommunicationSettings)physicalDevice.AdapterProfile;
			deviceDTO.DeviceState = physicalDevice.DeviceState;

			foreach (PhysicalResource physicalResource in physicalDevice.Resources)
			{
				if (!activeOnly)
				{
					deviceDTO.Resources.Add(TransformInDTO(physicalResource, deviceDTO));
				}
				else
				{
					// Same filter as for devices: with activeOnly, a resource is kept only when
					// its logical resource exists and is online.
					if( ( physicalResource.LogicalResource != null ) && ( physicalResource.LogicalResource.IsOnLine ) )
					{
						deviceDTO.Resources.Add(TransformInDTO(physicalResource, deviceDTO));
					}
				}
			}

			deviceDTO.Family = physicalDevice.MicroFamily;
			// PoliCode is split by integer division and remainder by 1024; for example, 2051 gives
			// Poli 2 and ModelId 3.
			deviceDTO.Poli = (physicalDevice.PoliCode / 1024);
			deviceDTO.ModelId = (physicalDevice.PoliCode % 1024);
			return deviceDTO;
		}

		private static NetworksGridResourceDTO TransformInDTO(PhysicalResource physicalResource, NetworksGridDeviceDTO father)
		{
			NetworksGridResourceDTO resourceDTO = new NetworksGridResourceDTO();
			resourceDTO.Device = father;
			resourceDTO.Id = physicalResource.Id.ToString();

			resourceDTO.PhysicalName = physicalResource.Name;
			resourceDTO.LogicalName = physicalResource.LogicalResource != null ? physicalResource.LogicalResource.Name : "";
			resourceDTO.CalculatedName = String.IsNullOrEmpty(resourceDTO.LogicalName) ? resourceDTO.PhysicalName : resourceDTO.LogicalName;

			// Resources get empty short names, whereas devices copy their full names.
			resourceDTO.PhysicalShortName = String.Empty;
			resourceDTO.LogicalShortName = String.Empty;
			resourceDTO.CalculatedShortName = String.Empty;

			// A resource with no logical resource gets an alarm delay of 0.
			resourceDTO.AlarmDelay = physicalResource.LogicalResource != null ? physicalResource.LogicalResource.AlarmDelayIn : 0;
			// The online state here comes from the physical standby flag, not from the logical
			// resource that the activeOnly filter checks.
			resourceDTO.IsOnLine = !physicalResource.StandByFlag;
			resourceDTO.ResourceType = (ResourceType)physicalResource.ResourceType;
			resourceDTO.ResourceCode = physicalResource.ResourceCode.ToString();

			return resourceDTO;
		}

		#region INetworksGridManager Members

		/// <summary>
		/// Reads the current networks afresh on each call and maps them.
		/// </summary>
		public NetworksGridSiteDTO GetSiteDTO(bool activeOnly, string cultureCode, bool AlarmsOnly)
		{
			IList<PhysicalNetwork> networks = CommandManager.Instance.GetCurrentNetworks();
			return MapToDTO(networks, activeOnly);
		}

		public void SaveSite(NetworksGridPostedSiteInfo postedInfo, LogicalDataChange logicalDataChange)
		{
			switch (logicalDataChange)
			{
				// Renames each device that has both a posted entry and a logical device, then
				// applies posted names and delays to its resources, matched by logical resource
				// Id.
				case LogicalDataChange.Attributes:
					IList<PhysicalNetwork> networks = CommandManager.Instance.GetCurrentNetworks();
					foreach (PhysicalNetwork network in networks)
					{
						foreach (PhysicalDevice device in network.Devices)
						{
							NetworksGridPostedDeviceInfo deviceInfo = postedInfo.GetPostedDeviceInfo(device.Id.ToString());
							if (deviceInfo != null)
							{
								if (device.LogicalDevice != null)
								{
									device.LogicalDevice.Name = deviceInfo.Name;

									foreach (LogicalResource logicalResource in device.LogicalDevice.Resources)
									{
										NetworksGridPostedResourceInfo resourceInfo = postedInfo.GetPostedResourceInfo(logicalResource.Id.ToString());
										if (resourceInfo != null)
										{
											logicalResource.Name = resourceInfo.Name;
											logicalResource.AlarmDelayIn = resourceInfo.Delay;
										}
									}

									// Applies the same posted values to logical resources reached
									// through the device's physical resources; physical resources
									// with no logical link are skipped.
									foreach (PhysicalResource physicalResource in device.Resources)
									{
										if (physicalResource.LogicalResource == null)
											continue;
										NetworksGridPostedResourceInfo resourceInfo = postedInfo.GetPostedResourceInfo(physicalResource.LogicalResource.Id.ToString());
										if (resourceInfo != null)
										{
											physicalResource.LogicalResource.Name = resourceInfo.Name;
											physicalResource.LogicalResource.AlarmDelayIn = resourceInfo.Delay;
										}

									}
								}
							}
						}
					}
					// The whole network list is saved, including items with no posted entry,
					// tagged as an attribute change.
					CommandManager.Instance.SaveLogicalNetworks(networks, LogicalDataChange.Attributes);
					break;
				case LogicalDataChange.Commission:
					networks = CommandManager.Instance.GetCurrentNetworks();
					foreach (PhysicalNetwork network in networks)
					{
						foreach (PhysicalDevice device in network.Devices)
						{
							NetworksGridPostedDeviceInfo deviceInfo = postedInfo.GetPostedDeviceInfo(device.Id.ToString());
							if (deviceInfo != null)
							{
								if (device.LogicalDevice != null)
								{
									// A deselected device goes on standby and puts all its logical
									// resources on standby; for a selected device, each resource's
									// standby flag follows its posted Selected value, and
									// resources with no posted entry keep theirs.
									device.LogicalDevice.StandByFlag = !deviceInfo.Selected;

									foreach (LogicalResource logicalResource in device.LogicalDevice.Resources)
									{
										if( deviceInfo.Selected )
										{
											NetworksGridPostedResourceInfo resourceInfo = postedInfo.GetPostedResourceInfo(logicalResource.Id.ToString());
											if (resourceInfo != null)
												logicalResource.StandByFlag = !resourceInfo.Selected;
										}
										else
											logicalResource.StandByFlag = true;
									}
								}
							}
						}
					}
					CommandManager.Instance.SaveLogicalNetworks(networks, LogicalDataChange.Commission);

					break;
				case LogicalDataChange.ProfibusAddresses:
					networks = CommandManager.Instance.GetCurrentNetworks();
					foreach (PhysicalNetwork network in networks)
					{
						foreach (PhysicalDevice device in network.Devices)
						{
							NetworksGridPostedDeviceInfo deviceInfo = postedInfo.GetPostedDeviceInfo(device.Id.ToString());
							if (deviceInfo != null)
							{
								// Copies the posted FieldBus value onto each matched device's
								// AdapterProfile; devices with no posted entry keep their current
								// profile.
								device.AdapterProfile = deviceInfo.FieldBus;
							}
						}
					}
					CommandManager.Instance.SaveLogicalNetworks(networks, LogicalDataChange.ProfibusAddresses);
					break;
			}
		}

		public NetworksGridSiteDTO ScanSite(NetworksGridPostedSiteInfo scanInfo, string cultureCode)
		{
			IList<PhysicalNetwork> networks = CommandManager.Instance.GetCurrentNetworks();
			IList<PhysicalNetwork> selectedNetworks = new List<PhysicalNetwork>();

			foreach (PhysicalNetwork network in networks)
			{
				NetworksGridPostedNetworkInfo postedNetworkInfo = scanInfo.GetPostedNetworkInfo(network.Id.ToString());
				if (postedNetworkInfo != null)
				{
					// Only networks that are posted, selected and in Open or Closed status get the
					// posted scan range and profile and are queued for discovery.
					if (postedNetworkInfo.Selected && (network.Status == PhysicalNetworkStatus.Open || network.Status == PhysicalNetworkStatus.Closed))
					{
						// The posted FieldBus enum becomes the profile Id, which TransformInDTO
						// later casts back; 0 and an empty string fill the other constructor
						// arguments.
						network.ScanAdapterProfile = new AdapterProfile((int)postedNetworkInfo.FieldBus, 0, String.Empty);
						network.StartFamily = postedNetworkInfo.StartFamily;
						network.StartAddress = postedNetworkInfo.StartAddress;
						network.EndFamily = postedNetworkInfo.EndFamily;
						network.EndAddress = postedNetworkInfo.EndAddress;
						selectedNetworks.Add(network);
					}
				}
			}

			// If nothing was selected, no discovery runs and the current networks themselves
			// become the scan result, so a later SaveScannedSite saves them.
			if (selectedNetworks.Count > 0)
			{
				_scannedNetworks = CommandManager.Instance.DiscoverNetworks(selectedNetworks);
			}
			else
			{
				this._scannedNetworks = networks;
			}

			// Scan results are mapped with activeOnly false, so every device and resource is
			// included.
			return MapToDTO(_scannedNetworks, false);
		}

		public void SaveScannedSite(NetworksGridPostedSiteInfo postedInfo)
		{
			// Does nothing when no scan has run yet or the last scan produced an empty list.
			if (_scannedNetworks != null && _scannedNetworks.Count > 0)
			{
				foreach (PhysicalNetwork network in _scannedNetworks)
				{
					// Devices to drop are gathered first and removed in a second loop, so
					// network.Devices is not changed while it is being enumerated.
					IList<PhysicalDevice> devicesToRemove = new List<PhysicalDevice>();
					foreach (PhysicalDevice device in network.Devices)
					{
						// Each scanned device is looked up by its Id among the posted entries, and
						// a device whose entry is not Selected is removed.
						if (!postedInfo.GetPostedDeviceInfo(device.Id.ToString()).Selected)
							devicesToRemove.Add(device);
					}

					foreach (PhysicalDevice device in devicesToRemove)
					{
						network.Devices.Remove(device);
					}
				}

				// The pruned scan networks are saved through SaveVirtualPhysNetworks, a different
				// save call from the one SaveSite uses.
				CommandManager.Instance.SaveVirtualPhysNetworks(_scannedNetworks);
			}
		}

		/// <summary>
		/// Searches all networks by string Id and returns the first matching device, mapped
		/// unfiltered and with no parent network, or null if no device matches.
		/// </summary>
		public NetworksGridDeviceDTO GetDeviceDTO(string id, string cultureCode)
		{
			IList<PhysicalNetwork> networks = CommandManager.Instance.GetCurrentNetworks();
			foreach (PhysicalNetwork network in networks)
			{
				foreach (PhysicalDevice physicalDevice in network.Devices)
				{
					if (physicalDevice.Id.ToString() == id)
						return TransformInDTO(physicalDevice, false, null);
				}
			}
			return null;
		}

		public NetworksGridSiteDTO GetSiteDTO(bool activeOnly, string cultureCode, bool alarmsOnly, bool activeAlarmsOnly)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region INetworksGridManager Members


		public NetworksGridSiteDTO GetAggregatedSiteDTO(DateTime from, DateTime to, string cultureCode)
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		#endregion

		#region INetworksGridManager Members


		public void ConfirmAlarm(string alarmId)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
