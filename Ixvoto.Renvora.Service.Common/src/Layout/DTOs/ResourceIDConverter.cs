using System.Globalization;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs
{
    /// <summary>
    /// Turns the resource ids of layout objects into the ids their DTOs carry and back: the id as
    /// invariant text. An id that names no resource (0 or less) has no DTO id.
    /// </summary>
    public static class ResourceIDConverter
    {
        public static string ConvertToDTO(int resourceId, LayoutObjectDTO owner)
        {
            return resourceId > 0 ? resourceId.ToString(CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// The resource id of a DTO id; 0 for one that is no number.
        /// </summary>
        public static int ConvertToDomainObject(string dtoId)
        {
            int resourceId;
            return int.TryParse(dtoId, NumberStyles.Integer, CultureInfo.InvariantCulture, out resourceId) ? resourceId : 0;
        }
    }
}
