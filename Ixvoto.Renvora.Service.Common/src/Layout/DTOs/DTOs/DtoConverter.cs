using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs
{
    /// <summary>
    /// Converts a layout page to the DTO the web pages exchange and back. A parameter table travels
    /// as TableParameterDTO, every other object as ElementDTO.
    /// </summary>
    public static class DtoConverter
    {
        public static LayoutDTO ToDto(Ixvoto.BusinessObjects.Layout layout)
        {
            LayoutDTO dto = new LayoutDTO();
            dto.id = layout.Id;
            dto.name = layout.Name;
            dto.resolution = layout.Resolution;
            dto.backColor = layout.BackColor;
            foreach (LayoutObject layoutObject in layout.Objects)
            {
                LayoutObjectDTO objectDto = layoutObject.Type == ObjectType.SpecialList ? new TableParameterDTO() : new ElementDTO();
                // Fill runs on the DTO class chosen just above, so that class decides how the
                // object's fields are read.
                objectDto.Fill(layoutObject);
                dto.objects.Add(objectDto);
            }
            return dto;
        }

        public static Ixvoto.BusinessObjects.Layout ToDomainObject(LayoutDTO dto)
        {
            Ixvoto.BusinessObjects.Layout layout = new Ixvoto.BusinessObjects.Layout();
            layout.Id = dto.id;
            layout.Name = dto.name;
            layout.Resolution = dto.resolution;
            layout.BackColor = dto.backColor;
            // A null object list is skipped rather than enumerated.
            if (dto.objects != null)
            {
                foreach (LayoutObjectDTO objectDto in dto.objects)
                {
                    LayoutObject layoutObject = objectDto.FillBasicProperties(dto.id);
                    // The back link points at the layout under construction, after
                    // FillBasicProperties has built the object.
                    layoutObject.Layout = layout;
                    layout.Objects.Add(layoutObject);
                }
            }
            return layout;
        }
    }
}
