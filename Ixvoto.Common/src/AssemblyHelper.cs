/*
 * Loads assemblies from the application folder and creates instances of the types in them that
 * implement a given interface or derive from a given class. GetAssemblies scans a subfolder and
 * passes each .dll to GetAssembly. GetAssemblyOfUnknownType tries a .dll name and then an .exe
 * name through GetAssemblyWithExtension. The four GetInstance(s)Of* methods all call two private
 * scanners, which walk fromAssembly.GetTypes() and either stop at the first instance they create
 * or collect every one, as TypeRetrivalKind chooses. Load problems surface as FileSystemException,
 * and lookup or construction problems as ReflectionException.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;

using Ixvoto.Enums;

namespace Ixvoto.Common
{
    public static class AssemblyHelper
    {
        #region Constants

        private const string DLL_EXTENSION                                          = ".dll";
        private const string ERROR_MESSAGE_FORMAT_FAILED_TO_CREATE_INSTANCE_OF_TYPE = "Error while creating an instance of type '{0}' in assembly {1}";
        private const string ERROR_MESSAGE_FORMAT_NO_TYPE_IMPLEMENTING_THE_GIVEN_INTERFACE = "{0} is not an interface or the {1} assembly has no public type implementing the interface {0}";
        private const string ERROR_MESSAGE_FORMAT_NO_TYPE_INHERITING_FROM_THE_GIVE_BASE_CLASS = "{0} is not a class type or the {1} assembly has no public type inheriting from the {0} base class";
        private const string EXE_EXTENSION                                          = ".exe";
        /// <summary>
        /// A file that fails to load is renamed, for example "Foo.dll" to "INCONSISTENT
        /// Foo.dll.renamed", which drops the .dll ending, so the *.dll filter skips it on later
        /// scans.
        /// </summary>
        private const string FORMAT_INCONSISTENT_FILE_RENAME                        = "INCONSISTENT {0}.renamed";
        /// <summary>
        /// These labels go into ReflectionException messages. The private scanners use them too, so
        /// a failure reached through a list overload still names the single-instance method.
        /// </summary>
        private const string METHOD_NAME_GET_INSTANCE_OF_CLASS_BY_ASSEMBLY          = "GetInstanceOfClass<T>(Assembly fromAssembly)";
        private const string METHOD_NAME_GET_INSTANCE_OF_INTERFACE_BY_ASSEMBLY      = "GetInstanceOfInterface<T>(Assembly fromAssembly)";

        #endregion

        #region Static Methods

        /// <summary>
        /// Only files ending in .dll are tried. A missing subfolder
        /// makes GetFiles throw.
        /// </summary>
        public static List<Assembly> GetAssemblies(string subFolderName)
        {
            List<Assembly> assemblies                    = new List<Assembly>();
            // The subfolder is resolved under FileSystemHelper.ApplicationFolder, and the renamed
            // files are written to this same directory.
            DirectoryInfo  devicesDirectoryInfo          = new DirectoryInfo(Path.Combine(FileSystemHelper.ApplicationFolder, subFolderName));

            foreach (FileInfo deviceConfigDllFileInfo in devicesDirectoryInfo.GetFiles("*" + DLL_EXTENSION))
            {
                try
                {
                    Assembly assembly = AssemblyHelper.GetAssembly(deviceConfigDllFileInfo.FullName);
                    assemblies.Add(assembly);
                }
                catch 
                {
                    // A load failure of any exception type is not passed on: the file is renamed
                    // in place and its assembly is left out of the returned list.
                    deviceConfigDllFileInfo.MoveTo(Path.Combine(devicesDirectoryInfo.FullName, String.Format(FORMAT_INCONSISTENT_FILE_RENAME, deviceConfigDllFileInfo.Name)));
                }
            }

            return assemblies;
        }

        public static Assembly GetAssembly(string assemblyName)
        {
            // The check ignores case, so "Foo.DLL" keeps its name and "Foo" becomes "Foo.dll".
            if (!StringHelper.ToUpperInvariant(assemblyName).EndsWith(StringHelper.ToUpperInvariant(DLL_EXTENSION)))
            {
                assemblyName += DLL_EXTENSION;
            }

            Assembly assembly;
            String   applicationFilePath = FileSystemHelper.GetApplicationFilePath(assemblyName);
            // Only a null or blank resolved path is caught here. A non-blank path to a missing
            // file reaches LoadFrom and is reported by the catch below as an access or bad image
            // error.
            if (applicationFilePath == null || applicationFilePath.Trim() == String.Empty)
            {
                ErrorItem ei = EnglishMessageConstants.ASSEMBLY_FILE_NOT_FOUND;
                throw new FileSystemException(ei.Get(applicationFilePath));
            }
            try
            {
                assembly = Assembly.LoadFrom(applicationFilePath);
            }
            catch (Exception e)
            {
                ErrorItem ei = EnglishMessageConstants.ASSEMBLY_FILE_ACCESS_ERROR_OR_BAD_ASSEMBLY_IMAGE;
                throw new FileSystemException(ei.Get(applicationFilePath), e);
            }
            return assembly;
        }

        public static Assembly GetAssemblyOfUnknownType(string assemblyName, bool throwError)
        {
            // The ?? runs the .exe attempt only when the .dll attempt returns null, so "Tool"
            // tries "Tool.dll" and then "Tool.exe". Both attempts pass false, so neither throws,
            // and whether to throw is decided once below.
            Assembly assembly = GetAssemblyWithExtension(assemblyName, DLL_EXTENSION, false) ?? GetAssemblyWithExtension(assemblyName, EXE_EXTENSION, false);
            if (null == assembly && throwError)
            {
                ErrorItem ei = EnglishMessageConstants.ASSEMBLY_FILE_NOT_FOUND;
                // The reported path is resolved from the name as given, with no extension added.
                throw new FileSystemException(ei.Get(FileSystemHelper.GetApplicationFilePath(assemblyName)));
            }
            return assembly;
        }

        public static Assembly GetAssemblyWithExtension(string assemblyName, string extension, bool throwError)
        {
            // Turns "exe" into ".exe", so the suffix test and the append below work whether or not
            // the caller included the dot.
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            if (!StringHelper.ToUpperInvariant(assemblyName).EndsWith(StringHelper.ToUpperInvariant(extension)))
            {
                assemblyName += extension;
            }

            Assembly assembly;
            String   applicationFilePath = FileSystemHelper.GetApplicationFilePath(assemblyName);

            // Unlike GetAssembly, this checks for a missing file before loading. Here and after a
            // load failure, throwError decides between an exception and a null result.
            if (!File.Exists(applicationFilePath))
            {
                if (throwError)
                {
                    ErrorItem ei = EnglishMessageConstants.ASSEMBLY_FILE_NOT_FOUND;
                    throw new FileSystemException(ei.Get(applicationFilePath));
                }
                return null;
            }

            try
            {
                assembly = Assembly.LoadFrom(applicationFilePath);
            }
            catch (Exception e)
            {
                if (throwError)
                {
                    ErrorItem ei = EnglishMessageConstants.ASSEMBLY_FILE_ACCESS_ERROR_OR_BAD_ASSEMBLY_IMAGE;
                    throw new FileSystemException(ei.Get(applicationFilePath), e);
                }
                return null;
            }
            return assembly;
        }

        public static string GetProgramVersion(Assembly assembly)
        {
            // Passing inherit false reads only this assembly's own attribute. An assembly without
            // the attribute yields an empty string, not null.
            object[] objArray = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            return objArray.Length > 0 ? ((AssemblyInformationalVersionAttribute)objArray[0]).InformationalVersion : String.Empty;
        }

        public static List<Type> GetSubtypesOf<T>(Assembly fromAssembly)
        {
            List<Type> types = new List<Type>();
            foreach (Type type in fromAssembly.GetTypes())
            {
                // Ancestors begins with the type itself, so a concrete T is returned as well. A
                // type appears only once in its own chain, so it is added at most once. Only the
                // base-class chain is walked, so no type is matched through an interface.
                foreach (Type ancestor in ReflectionHelper.Ancestors(type))
                {
                    if ((type.IsAbstract == false) && (ancestor.Equals(typeof(T))))
                    {
                        types.Add(type);
                    }
                }
            }
            return types;
        }

        public static T GetInstanceOfInterface<T>(Assembly fromAssembly)
        {
            // First ends the scan at the first type that constructs, so no other constructor runs.
            // An empty list means nothing matched, and it becomes the ReflectionException below.
            List<T> instances = GetInstancesOfInterface<T>(fromAssembly, TypeRetrivalKind.First);

            if (instances.Count > 0)
            {
                return instances[0];
            }

            // Both full names go into the message, so the text shows which contract was sought and
            // in which assembly.
            string message = String.Format(ERROR_MESSAGE_FORMAT_NO_TYPE_IMPLEMENTING_THE_GIVEN_INTERFACE, typeof(T).FullName, fromAssembly.FullName);
            throw new ReflectionException(String.Format("{0}.{1} - {2}", typeof(AssemblyHelper).FullName, METHOD_NAME_GET_INSTANCE_OF_INTERFACE_BY_ASSEMBLY, message));
        }

        public static List<T> GetInstancesOfInterface<T>(Assembly fromAssembly)
        {
            return GetInstancesOfInterface<T>(fromAssembly, TypeRetrivalKind.All);
        }

        public static T GetInstanceOfClass<T>(Assembly fromAssembly)
        {
            List<T> instances = GetInstancesOfClass<T>(fromAssembly, TypeRetrivalKind.First);

            if (instances.Count > 0)
            {
                return instances[0];
            }

            string message = String.Format(ERROR_MESSAGE_FORMAT_NO_TYPE_INHERITING_FROM_THE_GIVE_BASE_CLASS, typeof(T).FullName, fromAssembly.FullName);
            throw new ReflectionException(String.Format("{0}.{1} - {2}", typeof(AssemblyHelper).FullName, METHOD_NAME_GET_INSTANCE_OF_CLASS_BY_ASSEMBLY, message));
        }

        public static List<T> GetInstancesOfClass<T>(Assembly fromAssembly)
        {
            return GetInstancesOfClass<T>(fromAssembly, TypeRetrivalKind.All);
        }

        /// <summary>
        /// Needs public parameterless constructors, because Activator.CreateInstance(type) is used
        /// here, not ReflectionHelper.CreateInstance. Abstract types and interfaces that implement T
        /// are skipped.
        /// </summary>
        private static List<T> GetInstancesOfInterface<T>(Assembly fromAssembly, TypeRetrivalKind retrivalKind)
        {
            List<T> instances = new List<T>();
            // A ReflectionTypeLoadException from GetTypes is not caught here and reaches the
            // caller unwrapped.
            foreach (Type type in fromAssembly.GetTypes())
            {
                // GetInterfaces also lists inherited interfaces, so a class deriving from an
                // implementer matches too. Each interface appears once per type, so each type is
                // instantiated at most once.
                foreach (Type interfaceType in type.GetInterfaces())
                {
                    if ((type.IsAbstract == false) && interfaceType.Equals(typeof(T)))
                    {
                        try
                        {
                            // Instances are built during the scan. With All, one failing
                            // constructor stops the whole call with a ReflectionException wrapping
                            // the cause, and the instances already built are not returned.
                            instances.Add((T)Activator.CreateInstance(type));
                            if (retrivalKind == TypeRetrivalKind.First)
                            {
                                return instances;
                            }
                        }
                        catch (Exception e)
                        {
                            string message = String.Format(ERROR_MESSAGE_FORMAT_FAILED_TO_CREATE_INSTANCE_OF_TYPE, type.FullName, fromAssembly.FullName);
                            throw new ReflectionException(String.Format("{0}.{1} - {2}", typeof(AssemblyHelper).FullName, METHOD_NAME_GET_INSTANCE_OF_INTERFACE_BY_ASSEMBLY, message), e);
                        }
                    }
                }
            }
            return instances;
        }

        private static List<T> GetInstancesOfClass<T>(Assembly fromAssembly, TypeRetrivalKind retrivalKind)
        {
            List<T> instances = new List<T>();

            foreach (Type type in fromAssembly.GetTypes())
            {
                foreach (Type ancestor in ReflectionHelper.Ancestors(type))
                {
                    // Unlike GetInstancesOfInterface, this walks base classes only. A concrete T
                    // itself matches, because its chain starts with T.
                    if ((type.IsAbstract == false) && (ancestor.Equals(typeof(T))))
                    {
                        try
                        {
                            // This needs a public parameterless constructor, as in the interface
                            // scanner. One failure ends the call and discards any instances
                            // already built.
                            instances.Add((T)Activator.CreateInstance(type));
                            if (retrivalKind == TypeRetrivalKind.First)
                            {
                                return instances;
                            }
                        }
                        catch (Exception e)
                        {
                           string message = String.Format(ERROR_MESSAGE_FORMAT_FAILED_TO_CREATE_INSTANCE_OF_TYPE, type.FullName, fromAssembly.FullName);
                           throw new ReflectionException(String.Format("{0}.{1} - {2}", typeof(AssemblyHelper).FullName, METHOD_NAME_GET_INSTANCE_OF_CLASS_BY_ASSEMBLY, message), e);
                        }
                    }
                }
            }
            return instances;
        }

        #endregion

        #region Class constants

        /// <summary>
        /// Chooses whether a scanner returns right after its first successful instance (First) or
        /// goes through every type (All).
        /// </summary>
        private enum TypeRetrivalKind
        {
            First,
            All
        }

        #endregion
    }
}
