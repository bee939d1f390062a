namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
      /// <summary>
      /// Part of the ECO.
      /// 
      /// Action : Request the 8 first characters of the System Information from a Dalvato device
      /// 
      /// <Request>
      /// Format : Modbus
      /// TransmissionUnit | ProtocolMessage | 
      /// 1/0/xxx           N bytes.
      /// 
      /// Where protocol message is :
      /// [ObjId | ObjCode | 3 Bytes Of DataAcquisition flags - we don't care about what's inside this, we just pass it]
      /// 1          | 16         | 3 Bytes
      /// </Request>
      /// 
      /// <Reply>
      /// [ObjId | ObjCode | Polycarbonate + CIM]
      /// 1   | 16         | 8 ASCII Bytes | (matching between the 2 numbers is not mandatory) |N bytes
      /// </Reply>
      /// 
      /// ObjCode : The request code for 8 first characters of the System
      /// </summary>
      /// <remarks>
      /// <Apdu>
      /// [Address] [ObjIdOrStatus?] [ObjCode] [DataOrEmpty ...] [CRC hi] [CRC lo]
      ///  - 1           1                  1         0-252           1      1
      /// </Apdu>
      /// </remarks>
      public class ModbusDalvatoPolycarbonateAndCIMIdentificationCommand :
            ModbusDalvatoIdentificationCommand
      {
            #region Constants

            /// <summary>
            /// Byte offsets of the four characters of each number inside the 8 ASCII reply bytes.
            /// CIM uses 0 to 3; Polycarbonate starts at 5, so index 4 and anything past 8 lie
            /// outside these constants.
            /// </summary>
            public const int PolycarbonateMSB0 = 5;
            public const int PolycarbonateMSB1 = 6;
            public const int PolycarbonateMSB2 = 7;
            public const int PolycarbonateMSB3 = 8;

            public const int CimMSB0 = 0;
            public const int CimMSB1 = 1;
            public const int CimMSB2 = 2;
            public const int CimMSB3 = 3;

            /// <summary>
            /// System Information
            /// </summary>
            private const byte ObjId = 0x01;

            #endregion

            #region Constructors

            /// <summary>
            /// Identification request that asks an Dalvato device for the System Information
            /// object, id 0x01, holding the Polycarbonate and CIM characters.
            /// </summary>
            public ModbusDalvatoPolycarbonateAndCIMIdentificationCommand(NetworkCoordinates networkCoordinates)
                  : base(networkCoordinates)
            {
            }
            #endregion Constructors

            #region Properties

            /// <summary>
            /// System Information
            /// </summary>
            protected override byte ObjectId
            {
                  get
                  {
                        return (0x01);
                  }
            }


            #endregion
      }
}
