/*
 * Exposes the driver compiler through three static string-in, string-out entry points that
 * exchange XML. They return the compiler version, the default options, or a compilation report.
 * StartCompilation turns the options XML into a configuration, forces several settings, runs
 * DriverCompiler synchronously and serializes the outcome as a CompilerReport.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.GUI;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Constants;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator
{
  public static class DllExport
  {
    public static string GetVersion()
    {
      CompilerVersion o = VersionAndRelease.GetVersion();
			return XmlHelper.Serialize<CompilerVersion>(o);
    }

    public static string StartCompilation(string excelFileName, string xmlOptions)
    {
      CompilerReport o = new CompilerReport();
      try
      {
        CompilerConfiguration configuration = new CompilerConfiguration();
        // Order matters here: the third-party profile is applied first, the caller's options
        // override it, and the forced values below override both.
        configuration.SetAs3rdPartyProfile();
        CompilerOptions p = XmlHelper.Deserialize<CompilerOptions>(xmlOptions);
        p.SetOptions(configuration);
        // foreced configurations
        configuration.CompilingProtocol = NetworkProtocol.Modbus;
				configuration.P0435FileName = excelFileName;
				configuration.Dizionario2Filename = null;
				configuration.RTCOverrider = null;
        configuration.FilterLevel = 100;
        configuration.IgnoreModbusREV = false;
				configuration.ForceDriverName = StringTable.ReadString(4931);
        DriverCompiler compiler = new DriverCompiler();
        compiler.Run(configuration);
        // The report carries the forced driver name whether or not compilation succeeded.
        o.DriverFilename = configuration.ForceDriverName;
        if (compiler.CompilerStatus == DriverCompilerStatus.DriverSuccessFullyCreated)
        {
          o.IsSuccessful = true;
        }        
        else
        {
          o.IsSuccessful = false;
          // Only notifications that are Error instances go into the report; any other notification
          // kind is dropped.
          foreach (Notification n in compiler.NotificationList)
          {
            Error e = n as Error;
            if (e != null)
              o.Add(e);
          }
        }
      }
      catch
      {
        // An exception thrown anywhere in the try block is turned into a failed report with one
        // generic error, and it replaces any errors collected so far.
        o.IsSuccessful = false;
        o.Errors = new List<Error>();
				o.Errors.Add(new Error(StringTable.ReadString(4964)));
      }
			return XmlHelper.Serialize<CompilerReport>(o);
    }

		public static string GetXmlOptions()
		{
			CompilerOptions o = new CompilerOptions();
			o.InitValues();
			return XmlHelper.Serialize<CompilerOptions>(o);
		}
  }
}
