/*
 * Converts a whole layout page both ways. DTOConverter supplies the header, then the object list
 * is rebuilt by hand: each object is converted on its own, and its resources are reduced to ids
 * going out and rebuilt from ids coming back.
 */
using System.Collections.Generic;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService
{
    /// <summary>
    /// Layout pages between their business form and their service form. Beside the members
    /// copied by name (DTOConverter), the objects travel in the lower-case objects array and the
    /// resources of each object as their ids.
    /// </summary>
    public static class LayoutConverter
    {
        public static Layout4Service ToService(Ixvoto.BusinessObjects.Layout layout)
        {
            Layout4Service result = DTOConverter.Convert<Layout4Service>(layout);
            // Objects and each object's Resources must be non-null here, since their Count is
            // read; an object with resources 4 and 9 leaves with Resources [4, 9].
            result.objects = new LayoutObject4Service[layout.Objects.Count];
            for (int i = 0; i < layout.Objects.Count; i++)
            {
                LayoutObject layoutObject = layout.Objects[i];
                result.objects[i] = DTOConverter.Convert<LayoutObject4Service>(layoutObject);
                result.objects[i].Resources = new int[layoutObject.Resources.Count];
                for (int j = 0; j < layoutObject.Resources.Count; j++)
                {
                    result.objects[i].Resources[j] = layoutObject.Resources[j].Id;
                }
            }
            return result;
        }

        public static Ixvoto.BusinessObjects.Layout FromService(Layout4Service layout)
        {
            Ixvoto.BusinessObjects.Layout result = DTOConverter.Convert<Ixvoto.BusinessObjects.Layout>(layout);
            // Always a new list, so a null objects array on the service side yields a page with no
            // objects.
            result.Objects = new List<LayoutObject>();
            if (layout.objects != null)
            {
                foreach (LayoutObject4Service object4Service in layout.objects)
                {
                    LayoutObject layoutObject = DTOConverter.Convert<LayoutObject>(object4Service);
                    // Restores the link from the object back to its page, which the service form
                    // does not carry.
                    layoutObject.Layout = result;
                    layoutObject.Resources = new List<Resource>();
                    if (object4Service.Resources != null)
                    {
                        foreach (int resourceId in object4Service.Resources)
                        {
                            // Each resource is rebuilt from its id alone.
                            layoutObject.Resources.Add(new Resource(resourceId));
                        }
                    }
                    result.Objects.Add(layoutObject);
                }
            }
            return result;
        }
    }
}
