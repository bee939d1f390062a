using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    /// <summary>
    /// Frames Micronet requests and validates replies; subclasses supply command codes, payload
    /// bytes and data extraction.
    /// </summary>
    public abstract class MicronetCommand : CommandCodec
    {
        protected const byte MICRONET_START_OF_FRAME = 0x82;

        /// <summary>
        /// In Micronet, query codes always have the high bit set. Applying it through an OR function 
        /// saves declaring a new commandcode
        /// </summary>
        protected const byte FORCE_ANSWER_BIT_PADDING = 0x80;

        /// <summary>
        /// Predefined reply code of micronet devices
        /// </summary>
        protected const byte MICRONET_ACK = 0x05;

        /// <summary>
        /// Predefined reply code of micronet devices
        /// </summary>
        protected const byte MICRONET_NACK = 0x06;

        /// <summary>
        /// Number of bytes in a Micronet header 
        /// </summary>
        protected const int LENGTH_OF_NOT_SPECIALIZED_BEGINNING_OF_STREAM = 5;

        /// <summary>
        /// Number of bytes in Micronet CRC
        /// </summary>
        protected const int LENGTH_OF_CRC = 2;

        protected byte _senderAddress;
        protected byte _targetAddress;

        protected abstract byte GetRequestCommandCode();
        protected abstract byte[] GetReplyCommandCode();

        protected bool _forceAnswer = true;

        private MicronetCommand() { }

        public MicronetCommand(NetworkCoordinates networkCoordinates)
        {
            // The check runs before ModifyNetworkCoordinates, which casts without a null check and
            // would otherwise throw a null reference for foreign coordinates.
            if (!this.AreNetworkCoordinatesCompatible(networkCoordinates))
                throw new Exception("CodecNetwork - Incomptible coordinates!");
            this.ModifyNetworkCoordinates(networkCoordinates);
        }

        /// <summary>
        /// Appends the specific part of a Micronet command
        /// </summary>
        protected override byte[] SpecializedEncodeRequest(byte[] outgoingDatas)
        {
            byte[] commandData = GetCommandData(outgoingDatas);
            try
            {
                EngineLog.AddMessage4Analysis(EngineLogClass.MessageAndValues,
                    $"Committed values and command code to CommandData : {this}, {BitConverter.ToString(commandData)}, {(outgoingDatas != null ? BitConverter.ToString(outgoingDatas) : "null")}");
            }
            catch (Exception ex)
            {
                // A null payload is logged separately; any other logging failure is recorded as an
                // exception and encoding carries on.
                if (outgoingDatas == null)
                    EngineLog.AddMessage4Analysis(EngineLogClass.MessageAndValues, $"{this}!Cannot log outgoingdatas!{BitConverter.ToString(commandData)}");
                else
                    EngineLog.AddMessage4Analysis(EngineLogClass.Exceptions, $"{this}!an Error occured while logging in CommandData committed values and code : {ex}. ");
            }

            //commandData.Length + command code + start of frame + sender & receiver address 
            byte[] data = new byte[LENGTH_OF_NOT_SPECIALIZED_BEGINNING_OF_STREAM + commandData.Length + LENGTH_OF_CRC];

            int index = 0;

            //start of frame
            data[index ++] = MicronetCommand.MICRONET_START_OF_FRAME;

            //command code
            byte c = this.GetRequestCommandCode();
            // With the answer flag on, a request code of 0x16 goes out as 0x96.
            if (this._forceAnswer)
                c = (byte)(c | MicronetCommand.FORCE_ANSWER_BIT_PADDING);
            data[index ++] = c;

            //sender's address
            data[index ++] = this._senderAddress;

            //instrument's address
            data[index ++] = this._targetAddress;

	        //data length
            data[index ++] = (byte)(commandData.Length);


            //additional command specific data
	        for (int cc = 0; cc < commandData.Length; cc++)
	        {
		         data[index]= commandData[cc];
		         index++;
	        }

	        //append CRC
            bool addCRC = MicronetHelper.addCRC(data, index);

            EngineLog.AddMessage4Analysis(EngineLogClass.MessageAndValues, $"{this} adds: {BitConverter.ToString(data)}");
            if (data.Length == 25)
            {
                EngineLog.AddMessage4Analysis(EngineLogClass.Error, "****QTESTER - found that!!!!!!!!!!!!!! ");
            }

            return data;
        }




        /// <summary>
        /// This method extracts specific Micronet informations of the reply sent by the instrument. These informations are 
        /// logged in command execution traces, and expected validity is verified using predefined capacities of this
        /// specific class of command class
        /// </summary>
        /// <returns>The ExecuteDecode method from the base class that will then perform data extraction and 
        /// and binary casting</returns>
        protected override byte[] SpecializedDecodeReply(byte[] incomingBytes)
        {
            byte[] answer = null;

            List<byte[]> allowedValues = new List<byte[]>();

            // Each entry lists the accepted values for the reply byte at the same position: start
            // of frame, reply code, then the addresses swapped because the reply comes from the
            // instrument.
            allowedValues.Add( new byte[] { MICRONET_START_OF_FRAME });
            allowedValues.Add(this.GetReplyCommandCode());
            allowedValues.Add(new byte[] { this._targetAddress });
            allowedValues.Add(new byte[] { this._senderAddress });
            // The expected length byte is derived from the received size; a 10 byte reply must
            // declare 3 data bytes.
            allowedValues.Add(new byte[] { (byte)(incomingBytes.Length - LENGTH_OF_CRC - LENGTH_OF_NOT_SPECIALIZED_BEGINNING_OF_STREAM) }); 

            // tests if all bytes are what where expected!
            for (int allowedValuesIndex = 0; allowedValuesIndex < allowedValues.Count; allowedValuesIndex++)
            {
                //process all possible values for this byte field
                bool allowedValue = false;
                byte[] byteAllowedToTheField = allowedValues[allowedValuesIndex];

                foreach (byte b in byteAllowedToTheField)
                {
                    //verify what is the byte received
                    if (b == incomingBytes[allowedValuesIndex])
                    {
                        allowedValue = true;
                        break;
                    }
                }
                // Any header byte mismatch rejects the whole reply with null before the CRC is
                // checked.
                if (!allowedValue)
                    return null;
            }

            //Verify integrity of the message.
            bool crc = MicronetHelper.CheckCRC(incomingBytes, incomingBytes.Length);
            if (!crc)
                return null;

            answer = ExtractData(incomingBytes);

            return answer;
        }



        protected abstract byte[] GetCommandData(byte[] outgoingDatas);

        protected abstract byte[] ExtractData(byte[] incomingBytes);

        #region Implements AbitrareNode

        /// <summary>
        /// This method is a one time thing : Micronet command holdes  Micronet specific informations
        /// </summary>
        public override void ModifyNetworkCoordinates(NetworkCoordinates networkCoordinates)
        {
            // The cast result is used without a null check, so non-Micronet coordinates throw
            // here.
            MicronetNetworkCoordinates mnetCoordinates = networkCoordinates as MicronetNetworkCoordinates;
            _senderAddress = (byte)mnetCoordinates.SenderAddress;
            _targetAddress = (byte)mnetCoordinates.TargetAddress;
            // Must run after the target address is set, since it may overwrite it.
            ByPassTargetAddress();//modyfies targeted address according to universal device address
        }

        protected virtual void ByPassTargetAddress()
        {
            // A negative universal address disables the override; a set value replaces every
            // target address, truncated to a byte.
            if (GenericSettings.UniversalDeviceAddress.Value >= 0)
            {
                _targetAddress = (byte)GenericSettings.UniversalDeviceAddress.Value;
            }
        }


        public override bool AreNetworkCoordinatesCompatible(NetworkCoordinates networkCoordinates)
        {
            if (networkCoordinates is MicronetNetworkCoordinates)
                return true;
            else
                return false;
        }

        public override NetworkProtocol RoutingClass
        {
            get { return NetworkProtocol.Micronet; }
        }

        #endregion
    }
}
