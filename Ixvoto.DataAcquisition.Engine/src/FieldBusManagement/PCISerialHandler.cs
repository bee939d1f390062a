/*
 * A serial handler that accepts an incoming frame only if MicronetHelper can purge it and its CRC
 * checks out. It also offers one shared instance through Instance.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
	public class PCISerialHandler : GenericSerialHandler
	{
		private static PCISerialHandler _theInstance;

		public PCISerialHandler()
		{
		}
		/// <summary>
		/// Passes the first length bytes and 0x82 to PurgeXX, then checks the CRC over the purged
		/// bytes. A null purge result rejects the stream. length is never changed.
		/// </summary>
		public override bool StreamValidator(byte[] inputStream, ref int length)
		{
			byte[] packedStream = MicronetHelper.PurgeXX(inputStream, length, 0x82);
			if (packedStream != null)
			{
				bool ret = MicronetHelper.CheckCRC(packedStream, packedStream.Length);
				return ret;
			}
			else
				return false;
		}
		public override byte[] ReceivePreload
		{
			get { return null; }
		}
		/// <summary>
		/// Created on first read and reused after that, although the public constructor still
		/// allows separate instances.
		/// </summary>
		public static PCISerialHandler Instance
		{
			get
			{
				if (_theInstance == null)
				{
					_theInstance = new PCISerialHandler();
				}
				return _theInstance;
			}
		}
	}
}
