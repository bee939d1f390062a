/*
 * Wraps an RVD item of type TItem with an integer id and exposes both through IRVDElement.
 * Position and type are read from the wrapped item on each access, so they follow changes made to
 * that item.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace BinaryConversion 
{
    internal abstract class RvdElementBase<TItem> : IRVDElement where TItem : PublicRVDItem
    {
        private int _id;
        private TItem _item;

        /// <summary>
        /// Both arguments are stored as given. A null item is accepted here, but XPos, YPos and
        /// RVDType then throw when read.
        /// </summary>
        public RvdElementBase(int id, TItem item)
        {
            this._id = id;
            this._item = item;
        }

        #region IRVDElement Members

        public int Id
        {
            get { return _id; }
        }

        public int XPos
        {
            get { return _item.XPos; }
        }

        public int YPos
        {
            get { return _item.YPos; }
        }

        public RVDType RVDType
        {
            get { return _item.RVDType; }
        }

        public TItem Item
        {
            get { return _item; }
        }


        #endregion
    }
}
