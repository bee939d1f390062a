 /*
  * Converts a layout object between its domain form and a DTO form that a subclass completes. Fill
  * copies the domain object's id and type, converts its position and size from twips to pixels,
  * and gathers its resource ids into the DTO. FillBasicProperties does the reverse: it builds a
  * new domain object with pixels converted back to twips and rebuilds its resources from the DTO
  * list. Subclasses add their own fields through FillDTOProperties and FillObjectProperties, which
  * run after the shared fields are set.
  */
 using System.Collections.Generic;
 
 using Ixvoto.BusinessObjects;
 using Microsoft.VisualBasic.Compatibility.VB6;
 using Ixvoto.Trace;
 
namespace Ixvoto.Renvora.Service.Common.Layout.DTOs
{
    public abstract class LayoutObjectDTO
    {
        private int _id;
        private ObjectTypeDTO _type;
        private double _x = default(double);
        private double _y = default(double);
        private double _width = default(double);
        private double _height = default(double);
        private int _z = default(int);
     
        /// <summary>
        /// Created empty in the constructor, so it is null only if the setter assigns null. In
        /// Fill, the ResourceId entry, when present, comes before the entries from Resources.
        /// </summary>
        protected IList<ResourceDTO> _resources; 

        public IList<ResourceDTO> resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public ObjectTypeDTO type
        {
            get { return _type; }
            set { _type = value; }
        }

        public double x
        {
            get { return _x; }
            set { _x = value; }
        }

        public double y
        {
            get { return _y; }
            set { _y = value; }
        }

        public double w
        {
            get { return _width; }
            set { _width = value; }
        }

        public double h
        {
            get { return _height; }
            set { _height = value; }
        }

        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        protected abstract void FillDTOProperties(LayoutObject layoutObject);
        protected abstract void FillObjectProperties(LayoutObject layoutObject);

        public LayoutObjectDTO()
        {
            _resources = new List<ResourceDTO>();
        }

        /// <summary>
        /// Fill appends to _resources without clearing it, so calling it twice on one DTO adds the
        /// entries again. It also changes its argument: unconvertible resource ids are removed from
        /// it or reset to zero.
        /// </summary>
        public void Fill(LayoutObject layoutObject)
        {
            id = layoutObject.Id;

            type = GetDTOType(layoutObject.Type);
            // A Button with function code 1 becomes text_link instead of button.
            // GetLayoutObjectType maps both back to Button, so the two stay apart only through
            // FunctionCode.
            if ((layoutObject.FunctionCode == 1) && (layoutObject.Type == ObjectType.Button))
            {
                type = ObjectTypeDTO.text_link;
            }
            x = Support.TwipsToPixelsX(layoutObject.Left);
            y = Support.TwipsToPixelsY(layoutObject.Top);
            w = Support.TwipsToPixelsX(layoutObject.Width);
            h = Support.TwipsToPixelsY(layoutObject.Height);
            z = layoutObject.ZOrder;
         
            // With function code 4, the table device and all resource handling are skipped, so no
            // ids are collected and nothing is removed from the domain object.
            if (layoutObject.FunctionCode != 4)
            {
               if (type == ObjectTypeDTO.parameter_table)
               {
                  ((TableParameterDTO) this).device = layoutObject.Unit;
               }
            
               string rDTOid;
               // A nonzero id that converts to a null or empty string is cleared to 0 on the
               // domain object. It is not carried into the DTO.
               if (layoutObject.ResourceId > 0)
               {
                  rDTOid = ResourceIDConverter.ConvertToDTO(layoutObject.ResourceId, this);
                  if (!string.IsNullOrEmpty(rDTOid))
                      _resources.Add(new ResourceDTO(rDTOid));
                  else
                      layoutObject.ResourceId = 0;
               }

               // Failed resources are collected first and removed after the loop, so the
               // collection is not changed while it is being enumerated.
               IList<Resource> forRemoval = new List<Resource>();
               foreach (Resource resource in layoutObject.Resources)
               {
                  // Resources with an id of zero or less are neither converted nor removed. They
                  // stay on the domain object and are left out of the DTO.
                  if (resource.Id > 0)
                  {
                     rDTOid = ResourceIDConverter.ConvertToDTO(resource.Id, this);
                     if (!string.IsNullOrEmpty(rDTOid))
                     {
                        _resources.Add(new ResourceDTO(rDTOid));
                        continue;
                     }
                     forRemoval.Add(resource);
                     string msg = string.Format("resource.LayoutId={0} resource.ObjectId={1} resource.Id={2}",
                        layoutObject.Layout == null ? 0 : layoutObject.Layout.Id, layoutObject.Id, resource.Id);
                     Tracer.Trace(TraceLevel.DATA, this, System.Reflection.MethodBase.GetCurrentMethod().Name, null, msg);
                  }
               }

               // remove invalid resources
               foreach (Resource resource in forRemoval)
               {
                  layoutObject.Resources.Remove(resource);
               }
            }
         
         // Runs last, so the subclass sees the final type and the filtered resource list.
         FillDTOProperties(layoutObject);
      }

        /// <summary>
        /// Returns a new domain object and does not use layoutId in the shown code. Every DTO
        /// resource goes into Resources, including one that Fill took from ResourceId. This method
        /// does not set ResourceId.
        /// </summary>
        public LayoutObject FillBasicProperties(int layoutId)
        {
         LayoutObject layoutObject = new LayoutObject();
         
            layoutObject.Id = id;
            layoutObject.Type = GetLayoutObjectType(type);            

            // The int casts drop any fractional twips, and z is narrowed to short.
            layoutObject.Left = (int)Support.PixelsToTwipsX(x);
            layoutObject.Top = (int)Support.PixelsToTwipsY(y);
            layoutObject.Width = (int)Support.PixelsToTwipsX(w);
            layoutObject.Height = (int)Support.PixelsToTwipsY(h);
            layoutObject.ZOrder = (short)z;
            // Must run before the FunctionCode check below, because FunctionCode is not set in
            // this method. Its value here comes only from the subclass or from LayoutObject's own
            // default.
            FillObjectProperties(layoutObject);

            if ((layoutObject.FunctionCode != 4) && (_resources != null))
            {
                foreach (ResourceDTO rDTO in _resources)
                {
                   Resource r = new Resource(ResourceIDConverter.ConvertToDomainObject(rDTO.id));
                    layoutObject.Resources.Add(r);
                }
            }

            return layoutObject;
        }

        /// <summary>
        /// Reverse of GetDTOType, with one extra case: text_link also maps to Button. Unknown
        /// values fall back to StaticText, the same as none.
        /// </summary>
        private ObjectType GetLayoutObjectType(ObjectTypeDTO t)
        {
            switch (t)
            {
                case ObjectTypeDTO.none:
                    return ObjectType.StaticText;

                case ObjectTypeDTO.analog_bar:
                    return ObjectType.DigitalBar;

                case ObjectTypeDTO.text_value:
                    return ObjectType.Numeric;

                case ObjectTypeDTO.text_label:
                    return ObjectType.TextLabel;

                case ObjectTypeDTO.pict_dynamic:
                    return ObjectType.Picture;

                case ObjectTypeDTO.pict_static:
                    return ObjectType.PictureStatic;

                case ObjectTypeDTO.button:
                    return ObjectType.Button;

                case ObjectTypeDTO.text_link:
                    return ObjectType.Button;

                case ObjectTypeDTO.parameter_table:
                    return ObjectType.SpecialList;
                default:
                    return ObjectType.StaticText;
            }
        }

        /// <summary>
        /// Every ObjectType not listed, like StaticText, becomes none. A round trip through
        /// GetLayoutObjectType therefore turns such a type into StaticText.
        /// </summary>
        private ObjectTypeDTO GetDTOType(ObjectType t)
        {
            switch (t)
            {
                case ObjectType.StaticText:
                    return ObjectTypeDTO.none;

                case ObjectType.DigitalBar:
                    return ObjectTypeDTO.analog_bar;

                case ObjectType.Numeric:
                    return ObjectTypeDTO.text_value;

                case ObjectType.TextLabel:
                    return ObjectTypeDTO.text_label;

                case ObjectType.Picture:
                    return ObjectTypeDTO.pict_dynamic;

                case ObjectType.PictureStatic:
                    return ObjectTypeDTO.pict_static;

                case ObjectType.Button:
                    return ObjectTypeDTO.button;

                case ObjectType.SpecialList:
                    return ObjectTypeDTO.parameter_table;

                default:
                    return ObjectTypeDTO.none;
            }
        }
    }
}
