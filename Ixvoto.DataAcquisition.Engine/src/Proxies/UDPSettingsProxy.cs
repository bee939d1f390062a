using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using System.Resources;
using Ixvoto.BusinessObjects;
namespace Ixvoto.DataAcquisition.Engine.Proxies
{
   /// <summary>
   /// Serialize/Deserialize a UDPSettings.
   /// </summary>
   [global::System.Serializable, ArchiveType(40009)]
public class UDPSettingsProxy
{
   #region Private Fields

   /// <summary>
   /// The property id of IpAddressBytes
   /// </summary>
   private const uint IP_ADDRESS_BYTES_PID = 1;

   /// <summary>
   /// The property id of RenvoraPort
   /// </summary>
   private const uint RENVORA_PORT_PID = 2;

   /// <summary>
   /// The property id of TransparentPort
   /// </summary>
   private const uint TRANSPARENT_PORT_PID = 3;

   /// <summary>
   /// Every property reads and writes through this instance, so the proxy never keeps a copy of the
   /// settings.
   /// </summary>
   private Ixvoto.BusinessObjects.UDPSettings _udpSettings;

   #endregion

   #region Constructors

   /// <summary>
   /// Initializes a new instance of the <see cref="T:UDPSettingsProxy"/> class.
   /// </summary>
   public  UDPSettingsProxy()
   {
       // Initialize the private variables.
       this._udpSettings = new Ixvoto.BusinessObjects.UDPSettings();
   }
   
   /// <summary>
   /// Initializes a new instance of the <see cref="T:UDPSettingsProxy"/> class.
   /// </summary>
   /// <param name="udpSettings"></param>
   public UDPSettingsProxy(Ixvoto.BusinessObjects.UDPSettings udpSettings)
   {
       // The given settings are wrapped as they are, so changes made through the proxy show up in
       // the caller's object.
       this._udpSettings = udpSettings;
   }

   #endregion
   #region Public Properties

   /// <summary>
   /// Gets or sets the IpAddressBytes
   /// </summary>
   /// <value>
   /// The value of the IpAddressBytes
   /// </value>
   /// <remarks>
   /// IPAddressBytes are the bytes of the IP Address (each byte is an element of a 4-elements array).
   /// </remarks>
   [ArchiveProperty(IP_ADDRESS_BYTES_PID)]
   public  byte[] IpAddressBytes
   {
       get
       {
           // The array comes straight from the wrapped settings with no copy or length check made
           // here.
           return this._udpSettings.IpAddressBytes;
       }

       // The archive ids 1 to 3 identify these properties in serialized data, so changing an id
       // breaks reading archives that already exist.
       set
       {
           this._udpSettings.IpAddressBytes = value;
       }
   }
   
   /// <summary>
   /// Gets or sets the RenvoraPort
   /// </summary>
   /// <value>
   /// The value of the RenvoraPort
   /// </value>
   /// <remarks>
   /// The renvoraPort is the key of the communication with the client: all the telegrams to and from the computer are addressed to the comunication key.
   /// </remarks>
   [ArchiveProperty(RENVORA_PORT_PID)]
   public  ushort RenvoraPort
   {
       get
       {
           return this._udpSettings.RenvoraPort;
       }

       set
       {
           // The port is a ushort, so it is limited to the range 0 to 65535.
           this._udpSettings.RenvoraPort = value;
       }
   }

   /// <summary>
   /// Gets or sets the TransparentPort
   /// </summary>
   /// <value>
   /// The value of the TransparentPort
   /// </value>
   /// <remarks>
   /// TransparentPort is 0 if the client is not present on the network.
   /// </remarks>
   [ArchiveProperty(TRANSPARENT_PORT_PID)]
   public  ushort TransparentPort
   {
       get
       {
           return this._udpSettings.TransparentPort;
       }

       set
       {
           // A zero written here stands for a client that is not on the network.
           this._udpSettings.TransparentPort = value;
       }
   }

   /// <summary>
   /// Gets the UDPSettings.
   /// </summary>
   public UDPSettings UDPSettings
   {
       get
       {
            // This exposes the wrapped object itself, so changes made through it and through the
            // proxy are the same changes.
            return this._udpSettings;
       }
   }
   #endregion
}
}
