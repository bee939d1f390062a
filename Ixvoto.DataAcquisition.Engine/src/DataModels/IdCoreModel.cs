/*
 * Holds the identity and presentation data shared by the device data models, together with the
 * device that owns each model. The owning device is fixed at construction and cannot be replaced.
 * The identifying fields can only be assigned from inside this assembly, while the resource id and
 * the visibility flags can be changed by any caller.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using Ixvoto.DataAcquisition.Engine.Operations;

using TD = Ixvoto.BusinessObjects.TranslatableDescription;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    public abstract class IdCoreModel
    {
        private uint _id;
        private string _label;
        private TD _description;
        private BusinessObjects.ResourceId _resourceId;
        private readonly Device _parentDevice;
        private UserVisibility _userVisibility;

        /// <summary>Instantiates a new instance of the IdCoreModel class.</summary>
        /// <param name="parentDevice">The device which holds this model.</param>
        protected IdCoreModel(Device parentDevice)
        {
            _parentDevice = parentDevice;
            // Visibility starts as None. ResourcesHandler only keeps resources whose visibility
            // includes the Visible flag, so a resource stays out of its set until a caller changes
            // this value.
            _userVisibility = UserVisibility.None;
        }

        public uint Id
        {
            get { return _id; }
            internal set { _id = value; }
        }

        public string Label
        {
            get { return _label; }
            internal set { _label = value; }
        }

        public TD Description
        {
            get { return _description; }
            internal set { _description = value; }
        }

        public BusinessObjects.ResourceId ResourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }

        public UserVisibility UserVisibility
        {
            get { return _userVisibility; }
            set { _userVisibility = value; }
        }

        internal Device ParentDevice
        {
            get { return _parentDevice; }
        }
    }
}
