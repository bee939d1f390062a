/*
 * Attribute that holds one version string, stored by its constructor in a read-only public field.
 */
using System;

public class AssemblyCompactVersionAttribute : Attribute
{
    public readonly string VersionValue = null;
    public AssemblyCompactVersionAttribute(String version)
    {
        VersionValue = version;
    }
}
