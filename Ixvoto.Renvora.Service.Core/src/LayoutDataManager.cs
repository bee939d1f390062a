using System;
using System.Collections.Generic;
using System.Globalization;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Persistence.NH;
using Ixvoto.Renvora.Service.COMWrapper;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Storage of the layout pages, their objects and the image library, through NHibernate, and
    /// the values a layout page polls: the last collected value of the resource of each object.
    /// </summary>
    public class LayoutDataManager
    {
        private NHibernateProvider<Layout> _layoutProvider;

        public LayoutDataManager()
            : this(new NHibernateProvider<Layout>())
        {
        }

        public LayoutDataManager(NHibernateProvider<Layout> layoutProvider)
        {
            _layoutProvider = layoutProvider;
        }

        public IList<Layout> LoadAll()
        {
            return _layoutProvider.LoadAll();
        }

        public Layout LoadById(int id)
        {
            return _layoutProvider.LoadById(id);
        }

        public void InsertNewLayout(Layout layout)
        {
            _layoutProvider.SaveNew(layout);
        }

        public void SaveLayoutHeader(Layout layout)
        {
            _layoutProvider.Save(layout);
        }

        public void DeleteById(int id)
        {
            _layoutProvider.Delete(_layoutProvider.LoadById(id));
        }

        /// <summary>
        /// Stores the objects of a layout in place of the ones it had; a layout that is not
        /// stored yet is stored with them.
        /// </summary>
        public void SaveObjects(Layout layout)
        {
            Layout stored = layout.Id > 0 ? _layoutProvider.GetItemById(layout.Id, null) : null;
            if (stored == null || ReferenceEquals(stored, layout))
            {
                foreach (LayoutObject layoutObject in layout.Objects)
                {
                    layoutObject.Layout = layout;
                }
                _layoutProvider.Save(layout);
                return;
            }
            stored.Name = layout.Name;
            stored.Resolution = layout.Resolution;
            stored.BackColor = layout.BackColor;
            stored.Objects.Clear();
            foreach (LayoutObject layoutObject in layout.Objects)
            {
                // The stored rows go as orphans; the posted objects are stored anew, since the
                // session still holds the stored objects under their ids.
                layoutObject.Id = 0;
                layoutObject.Layout = stored;
                stored.Objects.Add(layoutObject);
            }
            _layoutProvider.Save(stored);
        }

        /// <summary>
        /// One value for each object of the layout that shows a resource: its last collected
        /// value, or an empty text while there is none.
        /// </summary>
        public IList<PollDTO> ReadValues(int layoutId)
        {
            List<PollDTO> polls = new List<PollDTO>();
            Layout layout = _layoutProvider.LoadById(layoutId);
            Dictionary<int, CdmValue> values = CDMWrapper.GetInstance().CacheValues;
            foreach (LayoutObject layoutObject in layout.Objects)
            {
                if (layoutObject.ResourceId <= 0)
                {
                    continue;
                }
                CdmValue value = null;
                if (values != null)
                {
                    values.TryGetValue(layoutObject.ResourceId, out value);
                }
                PollDTO poll = new PollDTO();
                poll.id = layoutObject.Id;
                poll.value = value == null ? string.Empty : value.ResourceValue.ToString(CultureInfo.InvariantCulture);
                polls.Add(poll);
            }
            return polls;
        }

        public IList<LayoutImage> LoadImages()
        {
            return new NHibernateProvider<LayoutImage>().LoadAll();
        }

        public void SaveImage(LayoutImage image)
        {
            new NHibernateProvider<LayoutImage>().Save(image);
        }
    }
}
