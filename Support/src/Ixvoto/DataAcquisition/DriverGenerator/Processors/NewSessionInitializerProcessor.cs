using System.Collections.Generic;

using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
   /// <summary>
   /// Builder of a new session (purely because of thread synchronization issues)
   /// </summary>
   public class NewSessionInitializerProcessor : DriverBuilderProcessor
   {
      /// <summary>
      /// Driver created before a new session is initialized
      /// </summary>
      Driver m_threadDriver;
      /// <summary>
      /// Configuration of the compiler
      /// </summary>
      CompilerConfiguration m_configuration;

      /// <summary>
      /// Class constructor
      /// </summary>
      /// <param name="driver">Driver</param>
      /// <param name="configuration">Configuration for the compiler</param>
      public NewSessionInitializerProcessor(Driver driver, CompilerConfiguration configuration)
      {
         m_threadDriver = driver;
         m_configuration = configuration;
      }

      /// <summary>
      /// Override of the base
      /// </summary>
      public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
      {
         // Replaces the caller's driver with the one captured at construction, so later steps work
         // on that instance.
         driver = m_threadDriver;
         // Applies the configuration captured at construction for the new session. The step always
         // reports success.
         CompilerConfiguration.BeAnAlias(m_configuration);
         return true;
      }
   }
}
