using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// Data models of a device by id.
    /// </summary>
    public class DataModelCollection : Dictionary<uint, IdCoreModel>
    {
        public DataModelCollection()
        {
        }

        public DataModelCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// The models carrying every flag of the visibility, in id order.
        /// </summary>
        public DataModelList ToList(UserVisibility visibility)
        {
            List<uint> ids = new List<uint>(Keys);
            ids.Sort();
            DataModelList list = new DataModelList();
            foreach (uint id in ids)
            {
                IdCoreModel model = this[id];
                if (model != null && (model.UserVisibility & visibility) == visibility)
                {
                    list.Add(model);
                }
            }
            return list;
        }
    }
}
