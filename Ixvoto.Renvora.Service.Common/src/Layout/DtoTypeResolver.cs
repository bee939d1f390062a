using System;
using System.Web.Script.Serialization;
using Ixvoto.Renvora.Service.Common.Layout.DTOs;

namespace Ixvoto.Renvora.Service.Common.Layout
{
    /// <summary>
    /// Names the layout DTO types in the JSON the pages exchange ("__type" is the class name), so
    /// that the objects of a layout come back as the kind of DTO they went out as.
    /// </summary>
    public class DtoTypeResolver : JavaScriptTypeResolver
    {
        public override Type ResolveType(string id)
        {
            return typeof(LayoutObjectDTO).Assembly.GetType(typeof(LayoutObjectDTO).Namespace + "." + id)
                ?? typeof(LayoutObjectDTO).Assembly.GetType(typeof(LayoutObjectDTO).Namespace + ".DTOs." + id);
        }

        public override string ResolveTypeId(Type type)
        {
            return type.Name;
        }
    }
}
