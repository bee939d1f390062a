using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Marks a member that is kept for older callers only.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DeprecatedAttribute : Attribute
    {
    }
}
