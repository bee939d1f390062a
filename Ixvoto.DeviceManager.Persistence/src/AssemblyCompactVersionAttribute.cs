/*
 * Attribute carrying one version string, fixed once by its constructor.
 */
using System;

public sealed class AssemblyCompactVersionAttribute : Attribute
{
    public readonly string VersionValue;

    public AssemblyCompactVersionAttribute(string version)
    {
        VersionValue = version;
    }
}
