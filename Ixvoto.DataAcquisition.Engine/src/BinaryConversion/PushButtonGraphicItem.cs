/*
 * Exposes a push-button graphic item's two image names by reading them from the specification held
 * by its base class.
 */
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace BinaryConversion
{
   internal class PushButtonGraphicItem : RvdElementBase<GraphicItemSpecification>, IRVDElement, IRVDGraphicItem
   {
        public PushButtonGraphicItem(int appkey, GraphicItemSpecification spec)
            : base(appkey, spec)
        {
        }

        public string OnImage
        {
            get { return Item.OnOrDownImage; }
        }

        public string BlinkImage
        {
            // Reads the specification's off-or-up image field, while OnImage reads its on-or-down
            // field.
            get { return Item.OffOrUpImage; }
        }
   }
}
