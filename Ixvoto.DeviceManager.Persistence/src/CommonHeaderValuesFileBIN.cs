/*
 * Plain holder of string fields with no methods. Every field starts null, so all filling and
 * reading is done by code outside it.
 */
namespace Ixvoto.DeviceManager.Persistence
{
    public class CommonHeaderValuesFileBIN
    {
        public string MOD = null;
        public string PCH = null;
        public string DRV = null;
        public string AlarmAreaEnabled = null;
        public string ApplicationAreaEnabled = null;
        public string ApplicationFamily = null; 
        public string ApplicationRelease = null;
        public string ApplicationDriver = null;
        public string AlarmCount = null;
    }
}
