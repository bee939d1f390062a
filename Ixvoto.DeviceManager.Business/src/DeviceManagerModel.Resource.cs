using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    public partial class DeviceManagerModel
    {
        /// <summary>
        /// A resource of the model, as listed in the resource log: its id and label.
        /// </summary>
        public class Resource
        {
            private PMX.Resource _pmxResource = null;

            public Resource(PMX.Resource pmxResource)
            {
                _pmxResource = pmxResource;
            }

            public int Id
            {
                get { return _pmxResource.Id; }
            }

            public string Label
            {
                get { return _pmxResource.Desc; }
            }
        }
    }
}
