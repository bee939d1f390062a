using System;
using System.Collections.Generic;
using Ixvoto.Renvora.Service.Common.RVD;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// What the RVD page needs to draw the mask of an instrument: the general part, the elements and the keys.
    /// </summary>
    [Serializable]
    public class DisplayRVD4Service
    {
        public DisplayRVD4Service(MaskInfo maskInfo)
        {
            general = new GeneralRVD4Service();
            general.imageUrl = maskInfo.ImageUrl;
            general.x = maskInfo.Xpos;
            general.y = maskInfo.Ypos;
            general.originX = maskInfo.OriginX;
            general.originY = maskInfo.OriginY;
            general.blinkTime = maskInfo.BlinkTime;
            general.keyPressTime = maskInfo.KeyPressTime;
            elements = new List<MaskElementInfo>(maskInfo.Elements);
            keys = new List<MaskElementInfo>(maskInfo.Keys);
        }

        public GeneralRVD4Service general { get; set; }
        public List<MaskElementInfo> elements { get; set; }
        public List<MaskElementInfo> keys { get; set; }
    }
}
