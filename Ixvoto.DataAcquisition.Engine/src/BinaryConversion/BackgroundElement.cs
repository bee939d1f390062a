/*
 * Presents a background item specification as an RVD background element. The constructor hands the
 * id and the specification to RvdElementBase. The properties read straight from the wrapped Item,
 * and BackgroundImage returns its OnOrDownImage.
 */
namespace BinaryConversion
{
    using global::Ixvoto.DataAcquisition.Common.Interfaces;
    using global::Ixvoto.DataAcquisition.Engine.Drivers;


    class BackgroundElement : BinaryConversion.RvdElementBase<BackgroundItemSpecification>, global::Ixvoto.DataAcquisition.Common.Interfaces.IRVDBackground, global::Ixvoto.DataAcquisition.Common.Interfaces.IRVDElement
    {
        public BackgroundElement(int id, BackgroundItemSpecification specification)
            : base(id, specification)
        {
        }

        public string BackgroundImage
        {
            get
            {
                return this.Item.OnOrDownImage;
            }
        }

        public int XOffset
        {
            get
            {
                return this.Item.XOffset;
            }
        }

        public int YOffset
        {
            get
            {
                return this.Item.YOffset;
            }
        }
    }
}
