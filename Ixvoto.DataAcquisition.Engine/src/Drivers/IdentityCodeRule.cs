using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
}
