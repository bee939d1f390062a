namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    using System;
    using System.Collections.Generic;
    using Ixvoto.DataAcquisition.DriverGenerator.Common;
    using Ixvoto.DataAcquisition.DriverGenerator.Excel;
    using Ixvoto.DataAcquisition.Engine.Drivers;

    /// <summary>
    /// Runs one compile job: the driver builder processors in order over the sheets of one workbook,
    /// collecting their notifications. The first processor that fails stops the job.
    /// </summary>
    public class DriverCompiler : Processor
    {
        #region Events
        /// <summary>
        /// Raised after each step of a compile job.
        /// </summary>
        public event EventHandler PercentageUpdate;
        /// <summary>
        /// Raised once when the job ends, whatever its outcome.
        /// </summary>
        public event EventHandler CompilingTerminated;
        #endregion

        #region Fields
        private DriverCompilerStatus _compilerStatus;
        // The driver the steps so far have built; the network command steps take its write operations.
        private Driver _driver;
        #endregion

        public DriverCompiler()
        {
            _compilerStatus = DriverCompilerStatus.ReadyToStart;
        }

        #region Properties
        public DriverCompilerStatus CompilerStatus
        {
            get { return _compilerStatus; }
        }
        #endregion

        #region Jobs
        /// <summary>
        /// Compiles the driver of the workbook named by the configuration.
        /// </summary>
        public void Run(CompilerConfiguration configuration)
        {
            Start();
            Finish(RunSteps(configuration));
        }

        /// <summary>
        /// Loads the dictionary workbook named by the configuration, then compiles the driver with it.
        /// </summary>
        public void RunAll(CompilerConfiguration configuration)
        {
            Start();
            Finish(LoadDictionary(configuration) && RunSteps(configuration));
        }

        /// <summary>
        /// Loads the dictionary workbook named by the configuration and keeps it in the configuration
        /// for the compile jobs that follow.
        /// </summary>
        public void CompileDictionary(CompilerConfiguration configuration)
        {
            Start();
            Finish(LoadDictionary(configuration));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The steps of a compile job in the order they run. Each step is made when it runs, so that it
        /// can take what the steps before it have built.
        /// </summary>
        private List<Func<DriverBuilderProcessor>> GetSteps(CompilerConfiguration configuration)
        {
            List<Func<DriverBuilderProcessor>> steps = new List<Func<DriverBuilderProcessor>>();
            steps.Add(() => new NewSessionInitializerProcessor(new Driver(), configuration));
            steps.Add(() => new P0435LoaderProcessor(configuration.P0435FileName));
            steps.Add(() => new AnagraphicProcessor());
            steps.Add(() => new ConfigurationProcessor());
            steps.Add(() => new InheritanceProcessor());
            steps.Add(() => new DataAcquisitionInitProcessor());
            steps.Add(() => new MapStructureAnalyzerProcessor());
            steps.Add(() => new LegacyResourcesProcessor());
            steps.Add(() => new EnhancedResourcesProcessor());
            steps.Add(() => new WriteArgumentProcessor());
            steps.Add(() => new RTCProcessor());
            steps.Add(() => new LegacyNetCommandsProcessor(_driver.WriteOperations));
            steps.Add(() => new EnhancedNetCommandsProcessor(_driver.WriteOperations));
            steps.Add(() => new DefaultValueProcessor());
            if (configuration.IsThirdPartySimplifiedModel.Value)
                steps.Add(() => new AccessClassByCalculationProcessor());
            else
                steps.Add(() => new AccessClassBySheetProcessor());
            steps.Add(() => new ConditionCrossLinksProcessor());
            if (!configuration.RemoveRVD.Value)
                steps.Add(() => new RVDImagesProcessor());
            steps.Add(() => new FinalPostProcessor());
            if (configuration.CreateDtmClasses)
            {
                steps.Add(() => new LegacyDtmProcessor());
                steps.Add(() => new LegacyDAMServerProcessor());
            }
            steps.Add(() => new NetworkNamingProcessor());
            if (configuration.CreateDriver)
                steps.Add(() => new SaveFileProcessor());
            return steps;
        }

        private bool LoadDictionary(CompilerConfiguration configuration)
        {
            DictionaryProcessor dictionary = new DictionaryProcessor(configuration.Dizionario2Filename);
            Error error = dictionary.ExtractLanguagesFromDizionario2(DIZIONARIO2ColumnNames.LANGUAGES);
            if (error != null)
            {
                AddNotification(error);
                return false;
            }
            configuration.DictionaryProcessor = dictionary;
            return true;
        }

        private bool RunSteps(CompilerConfiguration configuration)
        {
            List<Func<DriverBuilderProcessor>> steps = GetSteps(configuration);
            Dictionary<string, ExcelSheet> sheets = new Dictionary<string, ExcelSheet>();
            Driver driver = null;
            bool success = true;
            for (int i = 0; i < steps.Count && success; i++)
            {
                DriverBuilderProcessor processor = steps[i]();
                processor.CompilerConfiguration = configuration;
                processor.DictionaryProcessor = configuration.DictionaryProcessor;
                // The session and the loader run before the workbook version is known; every later
                // step runs only under a recognised version.
                if (i < 2)
                    success = processor.Run(ref sheets, ref driver);
                else
                    success = processor.RunAndCheckVersion(ref sheets, ref driver);
                _driver = driver;
                AddNotificationRange(processor.NotificationList);
                FirePercentageUpdate();
            }
            return success;
        }

        private void Start()
        {
            NotificationList.Clear();
            _compilerStatus = DriverCompilerStatus.Running;
        }

        private void Finish(bool success)
        {
            if (success)
            {
                _compilerStatus = DriverCompilerStatus.DriverSuccessFullyCreated;
            }
            else
            {
                _compilerStatus = DriverCompilerStatus.ErrorDetected;
            }
            FireCompilingTerminated();
        }

        private void FirePercentageUpdate()
        {
            if (PercentageUpdate != null) PercentageUpdate(this, EventArgs.Empty);
        }

        private void FireCompilingTerminated()
        {
            if (CompilingTerminated != null) CompilingTerminated(this, EventArgs.Empty);
        }
        #endregion
    }
}
