using System;
using System.Collections.Generic;
using System.Text;

namespace Ixvoto.Renvora.Service.Common.RVD.Decoders
{
    /// <summary>
    /// Turns the display buffer of an instrument into the state of each element of its mask: a
    /// Led element reads its bit (Bit) of byte Offset, and the next bit tells whether it blinks;
    /// a Text element reads Length characters from Offset. The buffer is read through the
    /// IDamReader on every call.
    /// </summary>
    public class MaskDecoder
    {
        private const string KIND_LED = "Led";

        /// <summary>
        /// The display buffer as DAM delivered it, kept for a dump to file.
        /// </summary>
        public class BufferDisplay
        {
            public byte[] _bufferDisplayFromDam;
        }

        private MaskInfo _maskInfo;
        private IDamReader _damReader;

        protected MaskDecoder(MaskInfo maskInfo, IDamReader damReader)
        {
            _maskInfo = maskInfo;
            _damReader = damReader;
        }

        /// <summary>
        /// Returns the decoder for an instrument of the given factory code. Every model describes
        /// its elements in its own mask file, so one decoder serves them all.
        /// </summary>
        public static MaskDecoder GetMaskDecoder(string factoryCode, MaskInfo maskInfo, IDamReader damReader)
        {
            return new MaskDecoder(maskInfo, damReader);
        }

        public IList<ElementStatusRVD4Service> GetMaskStatus()
        {
            byte[] buffer = _damReader.ReadBuffer(_maskInfo.NetworkHandle, _maskInfo.Address) ?? new byte[0];
            List<ElementStatusRVD4Service> status = new List<ElementStatusRVD4Service>();
            foreach (MaskElementInfo element in _maskInfo.Elements)
            {
                ElementStatusRVD4Service elementStatus = new ElementStatusRVD4Service();
                elementStatus.id = element.Id;
                if (element.Kind == KIND_LED)
                {
                    int value = element.Offset < buffer.Length ? buffer[element.Offset] >> element.Bit : 0;
                    elementStatus.led = (value & 1) == 0 ? LedStatusRVD4Service.Off
                        : ((value & 2) == 0 ? LedStatusRVD4Service.On : LedStatusRVD4Service.Blink);
                    elementStatus.imageUrl = elementStatus.led == LedStatusRVD4Service.Off ? element.OffImage : element.OnImage;
                }
                else
                {
                    int length = Math.Max(0, Math.Min(element.Length, buffer.Length - element.Offset));
                    elementStatus.text = Encoding.ASCII.GetString(buffer, Math.Min(element.Offset, buffer.Length), length).TrimEnd('\0');
                }
                status.Add(elementStatus);
            }
            return status;
        }
    }
}
