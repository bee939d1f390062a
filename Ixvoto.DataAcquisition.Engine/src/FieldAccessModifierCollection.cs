/*
 * Caches FieldAccessModifier objects for one network interface configuration, keyed by device
 * generation GUID and routing protocol. Link must run first: it stores the configuration that
 * every helper reads through the getter properties, clears the cache and seeds one default entry
 * under a null GUID. Get(Driver) translates the driver's NetworkProtocol into a RoutingProtocol
 * for the current hardware. On a cache miss it builds a modifier with port settings and a codec
 * chain, then stores it under the driver's GUID.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Ixvoto.BusinessObjects.Settings;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;


namespace Ixvoto.DataAcquisition.Engine
{
	public class FieldAccessModifierCollection : Dictionary<FieldAccessModifierKey, FieldAccessModifier>
	{

		/// <summary>
		/// Configuration supplied by Link; it is null until then, so a lookup or build before Link
		/// throws when a getter property dereferences it.
		/// </summary>
		NetworkInterfaceConfigurationArguments ciNiic;

		public FieldAccessModifierCollection() : base() {
		}

		public void Link(NetworkInterfaceConfigurationArguments args) {
			this.Clear();
			this.ciNiic = args;

			// HWT_PCI_OVER_UDP and any unlisted hardware type fall through to the same PCI default
			// entry as PCI-compatible hardware.
			switch (this.ciNiic.HardwareType) {
				case NetworkInterfaceHardwareType.HWT_PCI_COMPATIBLE:
					lc_AddPCIPort();
					break;
				case NetworkInterfaceHardwareType.HWT_SMART_ADAPTER:
					lc_AddSMIPort();
					break;
				case NetworkInterfaceHardwareType.HWT_PCI_OVER_UDP:
				default:
					lc_AddPCIPort();
					break;
			}
		}

		public FieldAccessModifier Get(Device device) {
			if (device == null || device.DriverDefinition == null) {
				return null;
			}
			return Get(device.DriverDefinition);
		}

		/// <summary>
		/// Looks up by the driver's generation GUID. On a miss, port settings come from the
		/// driver's limitations if present; otherwise lc_SupersedePortSettings falls back to the
		/// configuration's per-protocol list. The built modifier is stored for later calls.
		/// </summary>
		public FieldAccessModifier Get(Driver driver) {
			if (driver == null || driver.Anagraphics == null) {
				return null;
			}
			NetworkProtocol networkProtocol = driver.Anagraphics.NetworkProtocol;
			var guid = driver.Anagraphics.GenerationGuid;
			var result = Get(guid, networkProtocol);
			if (result == null) {
				SerialPortSettings portSettings = null;
				if (driver.Anagraphics.Limitations != null && driver.Anagraphics.Limitations.SerialPortSettings != null) {
					portSettings = driver.Anagraphics.Limitations.SerialPortSettings;
				}

				result = lc_SupersedePortSettings(networkProtocol, portSettings);

				lc_AddElementOnlyIfNotExistingByNetworkProtocol(guid, networkProtocol, result);
			}
			return result;

		}

		public FieldAccessModifier Get(Guid? guid, NetworkProtocol protocol) {
			// The same NetworkProtocol can map to different RoutingProtocol values depending on
			// the interface hardware type, so keys built here only match entries made under the
			// same configuration.
			RoutingProtocol translationTable = lc_TranslateEnumToBitMask(protocol);
			return Get(guid, translationTable);
		}

		public FieldAccessModifier Get(Guid? guid, RoutingProtocol protocol) {
			var key = new FieldAccessModifierKey(guid, protocol);
			if (ContainsKey(key)) {
				return this[key];
			} else {
				return null;
			}
		}

		private void lc_AddElementOnlyIfNotExistingByNetworkProtocol(System.Guid deviceGuid, NetworkProtocol theoreticalProtocol, FieldAccessModifier fam2) {
			RoutingProtocol realProtocol = lc_TranslateEnumToBitMask(theoreticalProtocol);
			lc_AddElementOnlyIfNotExistingByRoutingProtcol(deviceGuid, realProtocol, fam2);
		}

		private void lc_AddElementOnlyIfNotExistingByRoutingProtcol(System.Guid deviceGuid, RoutingProtocol realProtocol, FieldAccessModifier fam2) {
			var key = new FieldAccessModifierKey(deviceGuid, realProtocol);
			// Removing first turns Add into an overwrite, since Dictionary.Add throws on an
			// existing key.
			if (ContainsKey(key)) {
				bool res = Remove(key);
			}
			Add(key, fam2);
		}

		/// <summary>
		/// Returns null only when no settings were given and the configuration has none for this
		/// protocol. Codecs are collected in a fixed order (smart adapter, PCI, SMI). The first
		/// becomes the CodecModifier and the rest are passed, in that order, to its
		/// AddCascadedCodec.
		/// </summary>
		private FieldAccessModifier lc_SupersedePortSettings(NetworkProtocol theoreticalProtocol, SerialPortSettings portSettings) {
			if (portSettings == null) {
				if (this.ListOfPortSettings.ContainsKey(theoreticalProtocol)) {
					portSettings = this.ListOfPortSettings[theoreticalProtocol];
				} else {
					return null;
				}
			}

			List<CommandCodec> cds = new List<CommandCodec>();

			if (isThereExtraSmartAdapter(theoreticalProtocol)) {
				cds.Add(SmartAdapterCodec.Create(portSettings as FullSerialPortSettings));
			}
			if (isThereExtraPci(theoreticalProtocol)) {
				cds.Add(new PCICodec());
			}
			if (isThereExtraSmi(theoreticalProtocol)) {
				FullSerialPortSettings fpt;
				if ((portSettings as FullSerialPortSettings) != null)
					fpt = (portSettings as FullSerialPortSettings);
				else {
					// Without full serial settings, the SMI codec gets settings from the generic
					// SMI secondary-port values. Parity code 1 is None, 2 is Even, 3 is Odd, and
					// any other value also gives Even.
					fpt = new FullSerialPortSettings() {
						BaudRate = (int)GenericSettings.SmiSecondaryPortBaudRate
					};
					switch ((int)GenericSettings.SmiSecondaryPortParity) {
						case 1:
							fpt.Parity = System.IO.Ports.Parity.None;
							break;
						case 2:
							fpt.Parity = System.IO.Ports.Parity.Even;
							break;
						case 3:
							fpt.Parity = System.IO.Ports.Parity.Odd;
							break;
						default:
							fpt.Parity = System.IO.Ports.Parity.Even;
							break;
					}
					int si = (int)GenericSettings.SmiSecondaryPortStopBits;
					// The stop-bits value is cast straight to the enum, so 1 gives StopBits.One
					// and 2 gives StopBits.Two.
					fpt.StopBits = (System.IO.Ports.StopBits)si;
					fpt.DataBits = (int)GenericSettings.SmiSecondaryPortDataBits;
				}
				// The timeout always comes from the generic settings, even when full serial
				// settings were supplied.
				uint timeout = SMICodec.CodeTimeoutValue((int)GenericSettings.SmiSecondaryPortTimeout);
				NetworkProtocol np2 = isThereExtraSmartAdapter(theoreticalProtocol) ? theoreticalProtocol | NetworkProtocol.NP_SMART_ADAPTER
					: theoreticalProtocol;
				cds.Add(SMICodec.Create(this.iiType as SMInterface, fpt, np2, timeout));

			}

			// Used in the 3xRS232
			RoutingProtocol ruProtocol = lc_TranslateEnumToBitMask(theoreticalProtocol);
			// For these two hardware and route pairs, the interface's own port settings replace
			// the chosen ones in the modifier. The codecs above were already created from the
			// earlier settings.
			if (ruProtocol == RoutingProtocol.RP_PCI && this.iiType.HardwareType == NetworkInterfaceHardwareType.HWT_PCI_COMPATIBLE) {
				PCInterface ipc = this.iiType as PCInterface;
				portSettings = ipc.PortSettings;
			}
			if (ruProtocol == RoutingProtocol.RP_RX31 && this.iiType.HardwareType == NetworkInterfaceHardwareType.HWT_SMART_ADAPTER) {
				SMInterface ipc1 = this.iiType as SMInterface;
				portSettings = ipc1.PortSettings;
			}
			FieldAccessModifier fam = new FieldAccessModifier();
			fam.PortSettings = portSettings;
			fam.RoutingProtocol = ruProtocol;

			if (cds.Count == 0) {
				fam.CodecModifier = null;
			} else {
				foreach (CommandCodec cd in cds) {
					if (fam.CodecModifier == null) {
						fam.CodecModifier = cd;
					} else {
						fam.CodecModifier.AddCascadedCodec(cd);
					}
				}
			}
			return fam;
		}


		/// <summary>
		/// Seeds the default PCI entry under a null GUID. Its port settings are filled only for
		/// PCI-compatible hardware and are left unset here for other types.
		/// </summary>
		private void lc_AddPCIPort() {
			FieldAccessModifierKey pcikey = new FieldAccessModifierKey(null, RoutingProtocol.RP_PCI);
			FieldAccessModifier pcifam = new FieldAccessModifier();
			if (this.iiType.HardwareType == NetworkInterfaceHardwareType.HWT_PCI_COMPATIBLE) {
				pcifam.PortSettings = (this.iiType as PCInterface).PortSettings;
			}
			pcifam.RoutingProtocol = RoutingProtocol.RP_PCI;
			Add(pcikey, pcifam);
		}

		private void lc_AddSMIPort() {
			FieldAccessModifierKey smikey = new FieldAccessModifierKey(null, RoutingProtocol.RP_RX31);
			FieldAccessModifier smifam = new FieldAccessModifier();
			smifam.PortSettings = (this.iiType as SMInterface).PortSettings;

			smifam.RoutingProtocol = RoutingProtocol.RP_RX31;
			Add(smikey, smifam);
		}

		private bool isThereExtraSmartAdapter(NetworkProtocol theoreticalProtocol) {
			return (theoreticalProtocol == NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232)
				&& this.ciHasASmartAdapter;
		}

		/// <summary>
		/// PCI-compatible hardware always gets a PCI codec. An RS232 port gets one only for the
		/// full AC protocol, or for ACRT over RS232 with a smart adapter.
		/// </summary>
		private bool isThereExtraPci(NetworkProtocol theoreticalProtocol) {
			NetworkInterfaceHardwareType hardware = this.iiType.HardwareType;
			bool res = false;
			if (hardware == NetworkInterfaceHardwareType.HWT_PCI_COMPATIBLE) {
				// One serial -> multiple serial (protocol switch)
				res = true;
			} else if (hardware == NetworkInterfaceHardwareType.HWT_RS232_PORT) {
				if (theoreticalProtocol == NetworkProtocol.NP_FULL_AC_PROTOCOL) {
					res = true;
				}
				if (theoreticalProtocol == NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232 && this.ciHasASmartAdapter) {
					res = true;
				}
			}
			return res;
		}

		private bool isThereExtraSmi(NetworkProtocol theoreticalProtocol) {
			NetworkInterfaceHardwareType hardware = this.iiType.HardwareType;
			return hardware == NetworkInterfaceHardwareType.HWT_SMART_ADAPTER;
		}

		/// <summary>
		/// Maps the NetworkProtocol to the RoutingProtocol used in keys for the current hardware.
		/// On an RS232 port, ACRT over RS232 without a smart adapter gives RP_RS232, and every
		/// other protocol gives RP_PCI.
		/// </summary>
		private RoutingProtocol lc_TranslateEnumToBitMask(NetworkProtocol theoreticalProtocol) {
			NetworkInterfaceHardwareType hardware = this.iiType.HardwareType;
			if (hardware == NetworkInterfaceHardwareType.HWT_RS232_PORT) {
				if (theoreticalProtocol == NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232 && !this.ciHasASmartAdapter) {
					return RoutingProtocol.RP_RS232;
				}
				return RoutingProtocol.RP_PCI;
			} else if (hardware == NetworkInterfaceHardwareType.HWT_PCI_COMPATIBLE) {
				return RoutingProtocol.RP_PCI;
			} else if (hardware == NetworkInterfaceHardwareType.HWT_RS232_PORT_OVER_UDP) {
				// These tests use equality, so on RS232-over-UDP a combined protocol value matches
				// neither and ends up at RP_NONE below.
				if (theoreticalProtocol == NetworkProtocol.NP_FULL_AC_PROTOCOL) {
					return RoutingProtocol.RP_FULL_AC;
				}
				if (theoreticalProtocol == NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232) {
					if (this.ciHasASmartAdapter) {
						return RoutingProtocol.RP_TECH2;
					}
					return RoutingProtocol.RP_RS232;
				}

			}
			RoutingProtocol rp;
			// PCI over UDP tests each flag separately, so a protocol carrying both the full AC and
			// ACRT flags gives RP_FULL_AC combined with RP_RS232, and neither flag gives RP_NONE.
			if (hardware == NetworkInterfaceHardwareType.HWT_PCI_OVER_UDP) {
				rp = RoutingProtocol.RP_NONE;
				if ((theoreticalProtocol & NetworkProtocol.NP_FULL_AC_PROTOCOL) == NetworkProtocol.NP_FULL_AC_PROTOCOL) {
					rp |= RoutingProtocol.RP_FULL_AC;
				}
				if ((theoreticalProtocol & NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232) == NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232) {
					rp |= RoutingProtocol.RP_RS232;
				}
				return rp;
			} else if (hardware == NetworkInterfaceHardwareType.HWT_SMART_ADAPTER) {
				return RoutingProtocol.RP_RX31;
			} else if (hardware == NetworkInterfaceHardwareType.HWT_TCP_IP_OVER_UDP) {
				rp = RoutingProtocol.RP_NONE;
				if ((theoreticalProtocol & NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232) == NetworkProtocol.NP_ACRT_RUNNING_OVER_RS232) {
					rp |= RoutingProtocol.RP_TCP_IP;
				}
				return rp;
			}
			return RoutingProtocol.RP_NONE;
		}


		#region i* getter-setter

		private Boolean ciHasASmartAdapter {
			get {
				return this.ciNiic.IsThereASmartAdapter;
			}
		}

		private InterfaceType iiType {
			get {
				return this.ciNiic.InterfaceType;
			}
		}

		private ListOfPortSettings ListOfPortSettings {
			get {
				return this.ciNiic.ListOfPortSettings;
			}
		}

		#endregion

	}
}
