using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs
{
    /// <summary>
    /// A parameter table: the parameters (resources) of one device, named by the object's Unit.
    /// </summary>
    public class TableParameterDTO : ElementDTO
    {
        public string device { get; set; }

        protected override void FillObjectProperties(LayoutObject layoutObject)
        {
            base.FillObjectProperties(layoutObject);
            layoutObject.Unit = device;
        }
    }
}
