/*
 * Holds a general section plus element and button dictionaries keyed by integer, all created empty
 * by the constructor; only General can be replaced, while the dictionaries are filled in place.
 */
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.DriverGenerator
{
    public class RVDLegacy
    {
        public RVDLegacy()
        {
            General = new RVDGeneral();
            Elements = new Dictionary<int, RVDElement>();
            Buttons = new Dictionary<int, RVDButton>();
        }

        #region Properties

        public RVDGeneral General
        {
            get;
            set;
        }
        public Dictionary<int, RVDElement> Elements
        {
            get;
            private set;
        }

        public Dictionary<int, RVDButton> Buttons
        {
            get;
            private set;
        }

        #endregion        
    }
}
