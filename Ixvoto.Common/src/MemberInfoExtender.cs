using System;
using System.Reflection;

namespace Ixvoto.Common
{
    /// <summary>
    /// Attribute look-up on members.
    /// </summary>
    public static class MemberInfoExtender
    {
        /// <summary>
        /// Returns the first attribute of type T on the member (inherited ones included), or null.
        /// </summary>
        public static T GetAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(member, typeof(T), true);
        }
    }
}
