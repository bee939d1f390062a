/*
 * Names a list of Device objects and adds no members.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine;

namespace BinaryConversion
{
      internal class DeviceList : List<Device>
      {
            public DeviceList()
            {
            }
      }
}
