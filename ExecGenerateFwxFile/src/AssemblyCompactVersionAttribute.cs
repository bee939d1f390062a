using System;
using System.Reflection;
using System.Security;
using System.Security.Permissions;

// Informazioni generali relative a un assembly dipendono dall'insieme di
// attributi seguente. Modificare i valori di questi attributi per modificare le informazioni
// associate a un assembly.
// Controllare i valori degli attributi dell'assembly.
[assembly: AssemblyTitle("execgeneratefwxfile_exeDotNet")]
[assembly: AssemblyProduct("execgeneratefwxfile_exeDotNet")]
// L'attributo seguente verrà generato durante la compilazione.
//Assicurarsi di incrementare il valore di questo attributo prima di installare gli script.
[assembly: AssemblyCompactVersionAttribute("4.0.5273.24992")]
[assembly: AssemblyVersion("4.0.5273.24992")]

/// <summary>
/// Attributo che riporta la versione compatta dell'assembly
/// </summary>
public sealed class AssemblyCompactVersionAttribute : Attribute
{
    public readonly string VersionValue;

    public AssemblyCompactVersionAttribute(string version)
    {
        VersionValue = version;
    }
}
