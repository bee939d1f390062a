/*
 * Archive proxy for ListOfPortSettings. The archived SerializedSettings property turns each
 * protocol's SerialPortSettings into a SerialPortSettingsProxy on read. On write, it rebuilds a
 * new ListOfPortSettings from those proxies.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Constants;
using Ixvoto.BusinessObjects;

using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.BusinessObjects.Settings;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
	[Serializable]
	[ArchiveType (40014U)]
	[ArchiveType (40015U, typeof(Dictionary<NetworkProtocol, SerialPortSettingsProxy>))]
	public class ListOfPortSettingsProxy
	{
		private const uint SERIALIZED_SETTINGS_PID = 1;


		public ListOfPortSettingsProxy ()
		{
			// Assigning through the setter rather than the field means a new proxy starts with an
			// empty ListOfPortSettings instead of null.
			SerializedSettings = new Dictionary<NetworkProtocol, SerialPortSettingsProxy>(); 
		}
		
		[System.Xml.Serialization.XmlIgnore]
		public ListOfPortSettings ListOfPortSettings
		{
			set {_listOfPortSettings = value;}
			get {return _listOfPortSettings;}
		}
		
		[ArchiveProperty (SERIALIZED_SETTINGS_PID)]
		public Dictionary<NetworkProtocol, SerialPortSettingsProxy> SerializedSettings
		{
			set	{
				// Each assignment replaces the whole list, and a null dictionary leaves it empty
				// rather than null.
				ListOfPortSettings = new ListOfPortSettings();
				if (value != null) {
					foreach (KeyValuePair<NetworkProtocol, SerialPortSettingsProxy> entry in value) {
						ListOfPortSettings.Add(entry.Key, entry.Value.SerialPortSettings);
					}
				}
            }
			get
			{
				// A fresh dictionary is built on every read, so changes made to the returned
				// dictionary never reach ListOfPortSettings.
				Dictionary<NetworkProtocol, SerialPortSettingsProxy> dictionary = new Dictionary<NetworkProtocol, SerialPortSettingsProxy>();
				if (ListOfPortSettings != null) {
					foreach(KeyValuePair<NetworkProtocol, SerialPortSettings> entry in ListOfPortSettings) {
						NetworkProtocol protocol = entry.Key;
						SerialPortSettingsProxy value = SerialPortSettingsProxy.GetProxy (entry.Value);
						dictionary.Add(protocol, value);
					}
				}
				return dictionary;
            }
		}
		
		public static ListOfPortSettingsProxy GetProxy (ListOfPortSettings listOfPortSettings)
		{
			// The given list is wrapped, not copied, so the proxy and the caller share one
			// ListOfPortSettings instance.
			return new ListOfPortSettingsProxy () { ListOfPortSettings = listOfPortSettings, };
		}

		private ListOfPortSettings _listOfPortSettings;
	}
}
