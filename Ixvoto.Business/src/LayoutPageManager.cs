/*
 * Gives one process-wide entry point for layout pages: loading headers and full layouts, saving
 * layouts and images, reading live values and running layout objects. The first read of Instance
 * builds the single object under a lock and passes the current Type to the constructor. The
 * constructor picks a Renvora or compact-supervisor proxy as the static back end. Every method
 * forwards to that back end unchanged. Type must be set before that first read. With none, or an
 * unlisted value, every call throws NullReferenceException because the back end is null.
 */
using System.Collections.Generic;
using Ixvoto.Enums;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    public class LayoutPageManager : ILayoutPageManager
    {
        #region Type

        /// <summary>
        /// Read only when the single instance is created, so later changes do not switch back ends.
        /// </summary>
        private static ManagerType _type = ManagerType.none;

        public static ManagerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion Type

        #region Specialized Manager

        private static ILayoutPageManager _specializedManager = null;

        #endregion Specialized Manager

        #region Singleton

        private static ILayoutPageManager _manager = null;

        public static ILayoutPageManager Instance 
        {
            get 
            {
                lock (syncLock)
                {
                    if (_manager == null)
                    {
                        // Passing _type and writing it back in the constructor leaves Type as it
                        // was.
                        _manager = new LayoutPageManager(_type);
                    }
                }
                return _manager;
            }
        }

        private static object syncLock = new object();

        private LayoutPageManager(ManagerType type)
        {
            _type = type;

            // For example, renvora here makes every later call go to
            // LayoutPageManagerRenvoraProxy; unlisted values leave the back end null.
            switch (_type)
            {
                case ManagerType.none:
                    _specializedManager = null;
                    break;
                case ManagerType.renvora:
                    _specializedManager = new LayoutPageManagerRenvoraProxy();
                    break;
                case ManagerType.compactSupervisor:
                    _specializedManager = new LayoutPageManagerCompactProxy();
                    break;
                // default: do not instantiate an invalid specialized manager 
                //          - the _specializedManager variable will remain null 
           }
        }

        #endregion Singleton

        #region ILayoutPageManager Members

        public List<LayoutPageHeader> LoadLayouts()
        {
            return _specializedManager.LoadLayouts();
        }

        public void LayoutPersister(LayoutPageHeader item, int action)
        {
            // The action code is an int passed through as is; its meaning is decided by the back
            // end.
            _specializedManager.LayoutPersister(item, action);
        }

        public List<Layout> LoadFullLayouts()
        {
            return _specializedManager.LoadFullLayouts();
        }

        /// <summary>
        /// This function is used to help populate the layout with 
        /// the updated values read from the instrument.
        /// </summary>
        /// <param name="layoutId"></param>
        /// <returns></returns>
        public IList<PollDTO> ReadValues(int layoutId)
        {
            // The layout ID is passed through, and the back end returns the poll values for that
            // layout.
            return _specializedManager.ReadValues(layoutId);
        }

        public void SaveLayout(Layout layout)
        {
            _specializedManager.SaveLayout(layout);
        }

        public void Execute(int idLayout, int idObject)
        {
            // Both IDs go to the back end unchanged; no check is made that the object belongs to
            // the layout.
            _specializedManager.Execute(idLayout, idObject);
        }

        public IList<LayoutImage> LoadLayoutImages()
        {
            return _specializedManager.LoadLayoutImages();
        }

        public void SaveLayoutImage(LayoutImage image)
        {
            _specializedManager.SaveLayoutImage(image);
        }

        #endregion ILayoutPageManager Members
    }
}
