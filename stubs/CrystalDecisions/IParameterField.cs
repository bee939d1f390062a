// Stand-in for Crystal Reports (a renderer that can't be had here): CrystalDecisions.Shared.IParameterField,
// a report parameter with its name and the values set on it.
namespace CrystalDecisions.Shared
{
    using System.Collections.Generic;

    public interface IParameterField
    {
        string Name { get; }

        IList<object> CurrentValues { get; }
    }
}
