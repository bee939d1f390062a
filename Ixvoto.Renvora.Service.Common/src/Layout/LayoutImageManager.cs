using System.Collections.Generic;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs;

namespace Ixvoto.Renvora.Service.Common.Layout
{
    /// <summary>
    /// Ties the images the designer names to the layout images stored for the layouts.
    /// </summary>
    public class LayoutImageManager
    {
        /// <summary>
        /// Sets the image index (the stored image's id) of every object that names an image; an
        /// object naming no stored image keeps its index.
        /// </summary>
        public void SetImageIndexes(LayoutDTO layout)
        {
            IList<LayoutImage> images = null;
            foreach (LayoutObjectDTO objectDto in layout.objects)
            {
                ElementDTO element = objectDto as ElementDTO;
                if (element == null || string.IsNullOrEmpty(element.image))
                {
                    continue;
                }
                if (images == null)
                {
                    images = LayoutPageManager.Instance.LoadLayoutImages();
                }
                foreach (LayoutImage image in images)
                {
                    if (image.ImageName == element.image)
                    {
                        element.imageIndex = (short)image.Id;
                        break;
                    }
                }
            }
        }
    }
}
