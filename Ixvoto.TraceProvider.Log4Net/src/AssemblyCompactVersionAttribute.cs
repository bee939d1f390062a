using System;

/// <summary>
/// Used to expose a version independent of the assembly.
/// </summary>
public class AssemblyCompactVersionAttribute : System.Attribute
{
   /// <summary>
   /// Set once in the constructor; stored exactly as passed, null included.
   /// </summary>
   public readonly string VersionValue;

   public AssemblyCompactVersionAttribute(string version)
   {
      VersionValue = version;
   }
}
