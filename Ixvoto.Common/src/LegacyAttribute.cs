using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Marks a member kept for the older parts of the program, optionally with the reason.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class LegacyAttribute : Attribute
    {
        public LegacyAttribute()
        {
        }

        public LegacyAttribute(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; private set; }
    }
}
