/*
 * Locates and instantiates interface implementations held in separate assemblies that sit beside
 * this one. GetManager asks AssemblyHelper for the assembly file, which is resolved against the
 * folder of the executing assembly and loaded with Assembly.LoadFrom. It then scans the file's
 * types for the first one implementing the requested interface and creates it through its
 * parameterless constructor.
 */
using System;
using System.Reflection;
using System.IO;

namespace Ixvoto.Business
{
	public class ManagerHelper
	{
		#region Constants
		private const string PROXY_ASSEMBLY_FILE_NOT_FOUND = "Proxy assembly file not found.";
		private const string CREATEINSTANCE_ERROR = "CreateInstance failed.";
		#endregion



		#region ManagerProxyFactory class
		public class ManagerProxyFactory
		{
			public const string RENVORA_PROXY_ASSEMBLY = "Ixvoto.Renvora.Service.Proxy.dll";
			public const string RENVORA_SCHEDULER_ASSEMBLY = "Ixvoto.Renvora.Scheduler.dll";
			public const string RENVORA_PERSISTENCE_ASSEMBLY = "Ixvoto.Renvora.Persistence.dll";
			public const string RENVORA_BUSINESS_ASSEMBLY = "Ixvoto.Renvora.Business.dll";


			/// <summary>
			/// Returns default(T), which is null for an interface, when no type implements T. Any
			/// exception from CreateInstance is rethrown as a plain Exception whose message names
			/// the file and whose InnerException is the original; GetInterfaces also lists
			/// inherited interfaces, and the first match in GetTypes order wins.
			/// </summary>
			public static T GetManager<T>(string assemblyFileName)
			{
				Assembly proxyAssembly = AssemblyHelper.GetProxyAssembly(assemblyFileName);

				foreach (Type type in proxyAssembly.GetTypes())
				{
					foreach (Type interfacetype in type.GetInterfaces())
					{
						if (interfacetype == typeof(T))
						{
							T manager;
							try
							{
								manager = (T)proxyAssembly.CreateInstance(type.FullName);
							}
							catch (Exception ex)
							{
								throw new Exception(CREATEINSTANCE_ERROR + " " + assemblyFileName, ex);
							}
							return manager;
						}
					}
				}

				return default(T);
			}
		}
		#endregion



		#region AssemblyHelper class
		internal sealed class AssemblyHelper
		{
			internal static Assembly GetProxyAssembly(string assemblyFileName)
			{
				Assembly assembly = null;
				string proxyFile = assemblyFileName;
				string filePath = string.Empty;

				filePath = GetProxyFilePath(proxyFile);

				// Only an empty path is rejected here; a path to a file that does not exist
				// reaches Assembly.LoadFrom, which throws its own FileNotFoundException.
				if (filePath == null || filePath.Trim() == string.Empty)
				{
					throw new FileNotFoundException(PROXY_ASSEMBLY_FILE_NOT_FOUND + " " + assemblyFileName);
				}
				assembly = Assembly.LoadFrom(filePath);

				return assembly;
			}


			internal static string GetProxyFilePath(string assemblyFileName)
			{
				string path = string.Empty;
				// CodeBase is a file URI; its LocalPath gives the folder this assembly was loaded
				// from, and the proxy file is expected in that same folder.
				Uri uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
				string directory = new FileInfo(uri.LocalPath).Directory.FullName;

				if (directory != null && directory.Trim() != string.Empty)
				{
					path = System.IO.Path.Combine(directory, assemblyFileName);
				}
				return path;
			}
		}
		#endregion
	}
}
