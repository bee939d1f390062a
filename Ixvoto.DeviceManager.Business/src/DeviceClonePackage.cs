/*
 * Holds a clone image: two header blocks, DMI and MFK, plus four payload byte arrays, one per
 * chip. The BIN-file constructor turns the string headers into CommonHeaderValuesPackageBIN and
 * decodes each payload from hex lines of 16 bytes. Save does the reverse through EncodeToIniValues
 * and the hex encoder and then writes a new BIN. The payload order is fixed: 1 and 2 are the first
 * and second DMI chips, and 3 and 4 are the first and second MFK chips.
 */
using System;
using System.Text;
using DeviceManagerModel;
using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    public class DeviceClonePackage
    {
        #region -- Constant values Definition --
        // Payload constant
        private const Byte PAYLOAD_LINE_BLOCK_SIZE = 16;
        /// <summary>
        /// Two hex digits per byte, so a full 16-byte line is 32 characters.
        /// </summary>
        private const Byte PAYLOAD_LINE_TOKEN_SIZE = 2;
        #endregion


        #region -- Private & Protected fields --
        /// <summary>
        /// Null only in an instance built by the private constructor, where Save would throw.
        /// </summary>
        private CommonHeaderValuesPackageBIN _headerValuesDMI = null;
        private CommonHeaderValuesPackageBIN _headerValuesMFK = null;

        private Byte[] _payload1 = null;
        private Byte[] _payload2 = null;
        private Byte[] _payload3 = null;
        private Byte[] _payload4 = null;
        #endregion


        #region -- Exceptions --
        public class InvalidHexFileException : ApplicationException { }
        public class ExtendedHexNotSupported : ApplicationException { }
        #endregion

        #region -- Constructors --
        private DeviceClonePackage(){}
        public DeviceClonePackage(CommonHeaderValuesPackageBIN headersDMI, CommonHeaderValuesPackageBIN headersMFK, Byte[] payload1, Byte[] payload2, Byte[] payload3, Byte[] payload4)
        {
            this._headerValuesDMI = headersDMI;
            this._headerValuesMFK = headersMFK;

            this._payload1 = payload1;
            this._payload2 = payload2;
            this._payload3 = payload3;
            this._payload4 = payload4;
        }

        /// <summary>
        /// Each chip's payload is decoded separately, and a chip with no lines throws while
        /// decoding.
        /// </summary>
        public DeviceClonePackage(string binFileName)
        {
            BIN bin = new BIN(binFileName);

            this._headerValuesDMI = new CommonHeaderValuesPackageBIN(bin.HeadersDMI);
            this._headerValuesMFK = new CommonHeaderValuesPackageBIN(bin.HeadersMFK);

            this._payload1 = this.getPayloadByteCollectionFromStringCollection(bin.PayloadChip1FirstChipDMI);
            this._payload2 = this.getPayloadByteCollectionFromStringCollection(bin.PayloadChip2SecondChipDMI);
            this._payload3 = this.getPayloadByteCollectionFromStringCollection(bin.PayloadChip3FirstChipMFK);
            this._payload4 = this.getPayloadByteCollectionFromStringCollection(bin.PayloadChip4SecondChipMFK);
        }
        #endregion

        #region -- Public & Protected methods --
        /// <summary>
        /// Headers and payloads are passed to the BIN constructor in the same DMI-then-MFK and chip
        /// 1-to-4 order that the reading constructor uses, so a read followed by a save keeps each
        /// chip in place.
        /// </summary>
        public void Save(String fileName)
        {
            CommonHeaderValuesFileBIN headers_DMI = this._headerValuesDMI.EncodeToIniValues();
            CommonHeaderValuesFileBIN headers_MFK = this._headerValuesMFK.EncodeToIniValues();

            String[] payload1 = this.getPayloadStringCollectionFromByteCollection(this._payload1);
            String[] payload2 = this.getPayloadStringCollectionFromByteCollection(this._payload2);
            String[] payload3 = this.getPayloadStringCollectionFromByteCollection(this._payload3);
            String[] payload4 = this.getPayloadStringCollectionFromByteCollection(this._payload4);

            BIN fwx = new BIN(fileName, headers_DMI, headers_MFK, payload1, payload2, payload3, payload4);
            fwx.Save();
        }

        /// <summary>
        /// Splits into ceil(length / 16) uppercase hex lines; for example, 20 bytes give one
        /// 32-character line and one 8-character line. A null array throws.
        /// </summary>
        public String[] getPayloadStringCollectionFromByteCollection(Byte[] payloadByteCollection)
        {
            Int32 collectionLength = (int)Math.Ceiling(payloadByteCollection.Length / (double)PAYLOAD_LINE_BLOCK_SIZE);
            String[] payloadStringCollection = new String[collectionLength];

            StringBuilder lineData = new StringBuilder();
            for (Int32 i = 1; i <= payloadByteCollection.Length; i++)
            {
                Byte dataByte = payloadByteCollection[i - 1];
                lineData.Append(dataByte.ToString("X" + PAYLOAD_LINE_TOKEN_SIZE));

                if ((i % PAYLOAD_LINE_BLOCK_SIZE) == 0 || payloadByteCollection.Length == i)
                {
                    // Converts the 1-based byte count to a 0-based line index: i=16 gives 0, and
                    // i=20 gives ceil(0.25)=1.
                    Int32 lineCounter = (int)Math.Ceiling((i / (Double)PAYLOAD_LINE_BLOCK_SIZE) - 1);
                    payloadStringCollection[lineCounter] = lineData.ToString();
                    lineData = new StringBuilder();
                }
            }

            return payloadStringCollection;
        }

        /// <summary>
        /// The output length is (lines - 1) * 16 plus the last line's byte count, so only the last
        /// line may be short. An empty array throws, and Convert.ToByte throws on non-hex text.
        /// </summary>
        private Byte[] getPayloadByteCollectionFromStringCollection(String[] payloadStringCollection)
        {
            String finalPayloadLine = payloadStringCollection[payloadStringCollection.Length - 1];
            Int32 payloadCollectionLenght = ((payloadStringCollection.Length - 1) * PAYLOAD_LINE_BLOCK_SIZE) + (finalPayloadLine.Length / PAYLOAD_LINE_TOKEN_SIZE);
            Byte[] payloadByteCollection = new Byte[payloadCollectionLenght];

            for (Int32 line = 0; line < payloadStringCollection.Length; line++)
            {
                String lineString = payloadStringCollection[line];
                Int32 bytesByLine = (lineString.Length / PAYLOAD_LINE_TOKEN_SIZE);
                for (Int32 ii = 0; ii < bytesByLine; ii++)
                {
                    String byteString = lineString.Substring(PAYLOAD_LINE_TOKEN_SIZE * ii, PAYLOAD_LINE_TOKEN_SIZE);
                    Byte dataByte = System.Convert.ToByte(byteString, 16);

                    payloadByteCollection[line * PAYLOAD_LINE_BLOCK_SIZE + ii] = dataByte;
                }
            }

            return payloadByteCollection;
        }
        #endregion

        #region -- Public accesors --
        public CommonHeaderValuesPackageBIN HeadersDMI
        {
            get { return this._headerValuesDMI; }
        }

        public CommonHeaderValuesPackageBIN HeadersMFK
        {
            get { return this._headerValuesMFK; }
        }

        public Byte[] Payload1
        {
            get { return this._payload1; }
        }

        public Byte[] Payload2
        {
            get { return this._payload2; }
        }

        public Byte[] Payload3
        {
            get { return this._payload3; }
        }

        public Byte[] Payload4
        {
            get { return this._payload4; }
        }
        #endregion
    }
}
