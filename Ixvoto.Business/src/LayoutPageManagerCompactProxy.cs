using System;
using System.Collections.Generic;
using System.Reflection;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;


namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for LayoutPageManager under the compact framework.
    /// </summary>
    /// <remarks>In the compact framework, it will delegate its calls to imports from the P2000 supervisor assembly.</remarks>
    internal class LayoutPageManagerCompactProxy : ILayoutPageManager
    {
        /// <summary>
        /// LayoutPageManagerCompactProxy currently resides in the Supervisor class assembly
        /// </summary>
        protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";
        /// <summary>
        /// Imported proxy for the true LayoutPageManagerCompactProxy implementation
        /// </summary>
        protected ILayoutPageManager _remote;

        /// <summary>
        /// Lazily instatiate the specific proxy for the Compact framework, turning it off if remote
        /// instantiation failed.
        /// </summary>
        protected ILayoutPageManager Remote
        {
            // The assembly and instance are loaded on first use; this getter is not locked, so
            // concurrent first calls can each load an instance.
            get
            {
                if (_remote == null)
                {
                    Assembly compactAssemb = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
                    // A null result leaves _remote null, so every later access retries the load.
                    _remote = AssemblyHelper.GetInstanceOfInterface<ILayoutPageManager>(compactAssemb);
                }
                return _remote;
            }
            // Assigning an instance bypasses the reflection load.
            set { _remote = value; }
        }


        #region Proxy Methods
        /// <summary>
        /// Loads the Layouts from the DataBase
        /// </summary>
        /// <returns></returns>
        public List<LayoutPageHeader> LoadLayouts()
        {
            // Returns only headers; LoadFullLayouts is the variant that returns full layouts.
            return Remote.LoadLayouts();
        }

        /// <summary>
        /// Saves the layout header based on the Action
        /// -- Management for newer and to remove the older
        /// </summary>
        /// <param Name="item"></param>
        /// <param Name="action"></param>
        public void LayoutPersister( LayoutPageHeader  item, int action )
        {
            // The action code decides what the remote side does with the header, such as adding or
            // removing it.
            Remote.LayoutPersister( item , action );
        }
        /// <summary>
        /// Loads the Full layouts including instruments and graphs expect the layout images
        /// </summary>
        /// <returns></returns>
        public List<Layout> LoadFullLayouts()
        {
           // Per the summary, layout images are left out here and come from LoadLayoutImages.
           return Remote.LoadFullLayouts();
        }

        /// <summary>
        /// This Method will take care of reading the 
        /// values of the current layout
        /// </summary>
        /// <param name="layoutId"></param>
        /// <returns></returns>
        public IList<PollDTO> ReadValues(int layoutId)
        {
            // Values are read for one layout id; an unknown id is handled by the remote
            // implementation.
            return Remote.ReadValues(layoutId);
        }

        /// <summary>
        /// Save the layout and update the dataset
        /// </summary>
        /// <param name="layout"></param>
        public void SaveLayout(Layout layout)
        {
            Remote.SaveLayout(layout);
        }

        /// <summary>
        ///Executes HTML item 
        /// </summary>
        /// <param name="idLayout"></param>
        /// <param name="idObject"></param>
        public void Execute(int idLayout,int idObject)
        {
            // Both the layout id and the object id must refer to the same layout for the item to
            // be found.
            Remote.Execute(idLayout,idObject);
        }

        /// <summary>
        /// Load all the layout images 
        /// </summary>
        /// <returns></returns>
        public IList<LayoutImage> LoadLayoutImages()
        {
            return Remote.LoadLayoutImages();
        }

        /// <summary>
        /// Save the layout image
        /// </summary>
        /// <param name="image"></param>
        public void SaveLayoutImage(LayoutImage image)
        {
            // Images are saved apart from SaveLayout, so a layout save does not store its images.
            Remote.SaveLayoutImage( image);
        }
        #endregion
    }
}
