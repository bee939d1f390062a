using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Labels a property or method so that it can be found by reflection under that label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field, Inherited = true)]
    public sealed class MemberLabelAttribute : Attribute
    {
        public MemberLabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; private set; }
    }
}
