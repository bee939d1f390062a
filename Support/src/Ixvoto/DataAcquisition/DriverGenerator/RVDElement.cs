/*
 * Settable data holder with no logic: an integer code, X and Y coordinates, bitmap names for the
 * on and off states, and a friendly name.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator
{
    public class RVDElement : ICode
    {
        private int code;
        public int Code {
            get { return this.code; }
            set { this.code = value; }
        }

        /// <summary>
        /// X and Y are stored exactly as given, with no range checks.
        /// </summary>
        private int x;
        public int X {
            get { return this.x; }
            set { this.x = value; }
        }

        private int y;
        public int Y {
            get { return this.y; }
            set { this.y = value; }
        }

        private string bitmapOn;
        public string BitmapOn {
            get { return this.bitmapOn; }
            set { this.bitmapOn = value; }
        }

        private string bitmapOff;
        public string BitmapOff {
            get { return this.bitmapOff; }
            set { this.bitmapOff = value; }
        }

        private string friendlyName;
        public string FriendlyName {
            get { return this.friendlyName; }
            set { this.friendlyName = value; }
        }
    }
}
