using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

using Ixvoto.Common;

namespace Ixvoto.Trace
{
    /// <summary>
    /// This class is responsible for the management and overall access to the trace engine.
    /// </summary>
    public partial class Tracer
    {
        #region Constants

        private const string CONFIGURATION_FILE_NAME = "Ixvoto.Trace.config";

        private const string NODE_APPLICATION_SETTINGS = "ApplicationSettings";
        private const string NODE_AUTO_STARTING = "AutoStarting";
        private const string NODE_TRACE_LEVELS = "TraceLevels";
        private const string NODE_TRACE_PROVIDER_ASSEMBLY = "TraceProviderAssembly";

        private static readonly List<string> POSITIVE_TAG_VALUES = new List<string>(new string[] 
        { 
            "ON", "ENABLED", "1", "ACTIVE", "YES", "TRUE" 
        });

        #endregion
        #region Class Fields

        private static readonly object _instanceSynchronization = new object();

        private static LineTracedEventHandler _lineTracedBridge;

        private static string _configurationFileFullPath;
        private static ITracer _instance;
        private static bool _isAutoStarting;
        private static Dictionary<TraceLevel, bool> _levelEnabling;
        private static string _traceProviderAssemblyName;

        #endregion
        #region Constructor

        /// <summary>
        /// Static constructor. Loads all the relevant data for the class.
        /// </summary>
        static Tracer()
        {
        }

        #endregion
        #region Properties
        #region Static

        /// <summary>
        /// Access to the trace engine object that processes all the trace messages.
        /// </summary>
        protected static ITracer Instance
        {
            // The first read of this property builds the engine under a lock, so concurrent first
            // callers get one instance. Every public member of this class goes through here, so
            // any call such as IsStarted or Trace triggers the configuration load.
            get
            {
                // The lock is reentrant on the same thread. LoadInstance assigns through the
                // private setter while this lock is held, and the setter works on the field rather
                // than this getter, so there is no recursion.
                lock (Tracer._instanceSynchronization)
                {
                    if (Tracer._instance == null)
                    {
                        // LoadInstance returns false when the file is missing or unreadable, or
                        // when the provider cannot be loaded or yields null. Any of these leads to
                        // the silent tracer.
                        if (!LoadInstance())  // Try to load the trace engine object.
                        {
                            // The silent tracer is written straight to the field rather than
                            // through the setter, so no bridge handler is attached to it. Its
                            // event is never raised anyway.
                            Tracer._instance = new DummyTracer();  // If it fails, just load a dummy one.
                        }
                        else  // If the trace engine object was successfully loaded...
                        {
                            // Initialize must run before Start, so the provider is ready when
                            // auto-start begins tracing.
                            Tracer._instance.Initialize();  // ...initialize it.

                            if (IsAutoStarting)  // Determines whether the trace engine object is set to auto-start.
                            {
                                Tracer._instance.Start();  // Start it, if yes.
                            }
                        }

                        // This runs for both the loaded provider and the silent tracer. Levels
                        // marked false are not disabled, so they keep whatever state the instance
                        // starts with.
                        foreach (KeyValuePair<TraceLevel, bool> levelEnabling in LevelEnabling)  // Activate or deactivate
                        {                                                                        // the various levels according
                            if (levelEnabling.Value)                                             // to the config file setup.
                            {
                                Tracer._instance.Enable(levelEnabling.Key);
                            }
                        }
                    }
                }

                return Tracer._instance;
            }
            private set
            {
                // Detaching the previous instance first means the bridge is never attached twice
                // and an old instance no longer forwards lines.
                if (Tracer._instance != null)  // Removing the "LineTraced" event handler method from the Instance.
                {                              //
                    Tracer._instance.LineTraced -= new LineTracedEventHandler(Instance_LineTraced);
                }

                Tracer._instance = value;

                if (Tracer._instance != null)  // Attaching the "LineTraced" event handler method to the Instance.
                {                              //
                    Tracer._instance.LineTraced += new LineTracedEventHandler(Instance_LineTraced);
                }
            }
        }

        /// <summary>
        /// Access to the path of the configuration file for the trace management.
        /// </summary>
        private static string ConfigurationFileFullPath
        {
            get
            {
                return Tracer._configurationFileFullPath;
            }
            set
            {
                Tracer._configurationFileFullPath = value;
            }
        }

        /// <summary>
        /// Determines whether the trace engine object has to be automatically loaded.
        /// </summary>
        private static bool IsAutoStarting
        {
            get
            {
                return Tracer._isAutoStarting;
            }
            set
            {
                Tracer._isAutoStarting = value;
            }
        }

        /// <summary>
        /// This dictionary contains the activation state of all the enabled levels.
        /// </summary>
        private static Dictionary<TraceLevel, bool> LevelEnabling
        {
            get
            {
                // The table is built on first use with every level set to false. The configuration
                // file then switches levels on.
                if (Tracer._levelEnabling == null)
                {
                    Tracer._levelEnabling = new Dictionary<TraceLevel, bool>();

                    // The count of public static fields of an enum equals its number of members.
                    // The loop casts the indexes 0 to count-1, which relies on the values being
                    // contiguous from zero. For example, Error=0 through Verbose=3 gives four
                    // entries, all false.
                    int levelsCount = typeof(TraceLevel).GetFields(BindingFlags.Static | BindingFlags.Public).Length;

                    for (int levelIndex = 0; levelIndex < levelsCount; levelIndex++)
                    {
                        Tracer._levelEnabling[(TraceLevel)levelIndex] = false;
                    }
                }

                return Tracer._levelEnabling;
            }
        }

        /// <summary>
        /// The name of the assembly containing the trace engine.
        /// </summary>
        private static string TraceProviderAssemblyName
        {
            get
            {
                return Tracer._traceProviderAssemblyName;
            }
            set
            {
                Tracer._traceProviderAssemblyName = value;
            }
        }

        #endregion
        #endregion
        #region Events
        #region Static

        /// <summary>
        /// This event is fired when a new trace message is processed.
        /// </summary>
        public static event LineTracedEventHandler LineTraced
        {
            // A synchronized static accessor locks on the Tracer type, so concurrent add and
            // remove calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { Tracer._lineTracedBridge += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { Tracer._lineTracedBridge -= value; }
        }

        #endregion
        #endregion
        #region Methods
        #region Static

        #region Private

        /// <summary>
        /// Bridge to <see cref="Tracer.LineTraced"/> event (<see cref="ITracer.LineTraced"/> related).
        /// </summary>
        /// <param name="text">The simple line of text.</param>
        private static void Instance_LineTraced(string text)
        {
            // With no subscribers the bridge is null and the line is dropped.
            if (Tracer._lineTracedBridge != null)
            {
                Tracer._lineTracedBridge(text);
            }
        }

        /// <summary>
        /// Reads the informations from the configuration file of the trace engine.
        /// </summary>
        /// <param name="configurationFilePath">The full path of the configuration file for the trace.</param>
        /// <returns><see cref='True'/> if the file has been read successfully, 
        /// <see cref='False'/> otherwise.</returns>
        private static bool ReadConfigurationFile(string configurationFilePath)
        {
            // A null or empty path, or a missing file, reports failure without throwing, so the
            // caller falls back to the silent tracer.
            if (String.IsNullOrEmpty(configurationFilePath))
            {
                return false;
            }

            if (!File.Exists(configurationFilePath))
            {
                return false;
            }

            XmlReaderSettings xmlSettings = new XmlReaderSettings();
            // Fragment conformance accepts a file with several top-level elements or none. Element
            // names are matched case-insensitively throughout.
            xmlSettings.ConformanceLevel = ConformanceLevel.Fragment;
            xmlSettings.IgnoreWhitespace = true;
            xmlSettings.IgnoreComments = true;

            XmlReader xmlReader;

            try
            {
                xmlReader = XmlReader.Create(configurationFilePath, xmlSettings);
            }
            catch
            {
                return false;
            }

            try
            {
                // Every ApplicationSettings element found anywhere in the file is read. A later
                // value overwrites an earlier one.
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (StringHelper.ToUpperInvariant(xmlReader.Name).Equals(StringHelper.ToUpperInvariant(Tracer.NODE_APPLICATION_SETTINGS)))
                        {
                            ReadApplicationSettingsSection(xmlReader);
                        }
                    }
                }
            }
            catch
            {
                // Any read or parse error reports failure. Values already read before the error
                // stay in the static fields.
                xmlReader.Close();

                return false;
            }

            xmlReader.Close();

            return true;
        }

        /// <summary>
        /// Reads the "ApplicationSettings" section in the configuration file of the trace management.
        /// </summary>
        /// <param name="reader">The xml reader set to the "ApplicationSettings" node.</param>
        private static void ReadApplicationSettingsSection(XmlReader reader)
        {
            // Reads until the closing ApplicationSettings tag. End tags of inner elements are
            // skipped.
            while (reader.Read())
            {
                string readerName = StringHelper.ToUpperInvariant(reader.Name);

                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (readerName.Equals(StringHelper.ToUpperInvariant(Tracer.NODE_TRACE_PROVIDER_ASSEMBLY)))
                            {
                                // Moves onto the text content of the element. An empty element
                                // leaves the value empty, so the assembly name becomes empty.
                                reader.Read();
                                Tracer.TraceProviderAssemblyName = reader.Value;

                                continue;
                            }
                            if (readerName.Equals(StringHelper.ToUpperInvariant(Tracer.NODE_AUTO_STARTING)))
                            {
                                reader.Read();
                                // The value is uppercased but not trimmed, so surrounding spaces
                                // make it fail to match. Anything outside the positive list,
                                // including an empty value, means false.
                                Tracer.IsAutoStarting = Tracer.POSITIVE_TAG_VALUES.Contains(StringHelper.ToUpperInvariant(reader.Value));

                                continue;
                            }

                            if (readerName.Equals(StringHelper.ToUpperInvariant(Tracer.NODE_TRACE_LEVELS)))
                            {
                                ReadTraceLevelsSection(reader);
                            }

                            continue;
                        }
                    case XmlNodeType.EndElement:
                        {
                            if (readerName.Equals(StringHelper.ToUpperInvariant(Tracer.NODE_APPLICATION_SETTINGS)))
                            {
                                return;
                            }

                            continue;
                        }
                }
            }
        }

        /// <summary>
        /// Reads the "TraceLevels" section in the configuration file of the trace management.
        /// </summary>
        /// <param name="reader">The xml reader set to the "TraceLevels" node.</param>
        private static void ReadTraceLevelsSection(XmlReader reader)
        {
            // Each child element names a level, for example <Verbose>yes</Verbose>.
            while (reader.Read())
            {
                string readerName = StringHelper.ToUpperInvariant(reader.Name);

                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            TraceLevel? traceLevel = null;
                            try
                            {
                                // Matching ignores case. An unknown name throws ArgumentException,
                                // and that element is skipped without changing any level.
                                traceLevel = (TraceLevel)Enum.Parse(typeof(TraceLevel), readerName, true);
                            }
                            catch (ArgumentException)
                            {
                            }

                            if (traceLevel.HasValue)
                            {
                                reader.Read();
                                // Here the value is trimmed, so " yes " enables the level. A
                                // repeated level takes its last value.
                                bool enabled = Tracer.POSITIVE_TAG_VALUES.Contains(StringHelper.ToUpperInvariant(reader.Value).Trim());
                                Tracer.LevelEnabling[traceLevel.Value] = enabled;
                            }

                            // Reading of all the different trace levels...
                            reader.Read();

                            continue;
                        }
                    case XmlNodeType.EndElement:
                        {
                            if (readerName.Equals(StringHelper.ToUpperInvariant(Tracer.NODE_TRACE_LEVELS)))
                            {
                                return;
                            }

                            continue;
                        }
                }
            }
        }

        /// <summary>
        /// Loads, creates and registers the proper object responsible of the trace engine.
        /// </summary>
        /// <returns><see cref='True'/> if the instance of the trace engine has been loaded successfully, 
        /// <see cref='False'/> otherwise.</returns>
        private static bool LoadInstance()
        {
            // The file is expected beside the application under the fixed name.
            Tracer.ConfigurationFileFullPath = FileSystemHelper.GetApplicationFilePath(Tracer.CONFIGURATION_FILE_NAME);

            // The provider assembly is tried only when the file was read without error.
            return Tracer.ReadConfigurationFile(Tracer.ConfigurationFileFullPath) ? RegisterInstanceFromAssembly() : false;
        }

        /// <summary>
        /// Loads and registers the proper object responsible of the trace engine.
        /// </summary>
        /// <returns><see cref='True'/> if the instance of the trace engine has been loaded successfully, 
        /// <see cref='False'/> otherwise.</returns>
        private static bool RegisterInstanceFromAssembly()
        {
            try
            {
                Assembly traceProviderAssembly = AssemblyHelper.GetAssembly(Tracer.TraceProviderAssemblyName);
                // Assigning through the property attaches the bridge handler to the new instance.
                Tracer.Instance = AssemblyHelper.GetInstanceOfInterface<ITracer>(traceProviderAssembly);
            }
            catch
            {
                return false;
            }

            // Success requires a non-null instance. A null result or any exception from loading
            // means failure.
            return Tracer._instance != null;
        }

        #endregion
        #region Public

        #region Properties

        /// <summary>
        /// Determines whether the trace engine is active.
        /// </summary>
        public static bool IsStarted
        {
            get
            {
                return Tracer.Instance.IsStarted;
            }
        }

        /// <summary>
        /// Determines whether the trace engine is initialized.
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                return Tracer.Instance.IsInitialized;
            }
        }

        #endregion
        #region Functions

        /// <summary>
        /// Determines whether a level is enabled to generate trace information.
        /// </summary>
        /// <param name="level">The level to be checked.</param>
        /// <returns><see cref='True'/> if the level is enabled to be traced, 
        /// <see cref='False'/> otherwise.</returns>
        public static bool IsEnabled(TraceLevel level)
        {
            return Tracer.Instance.IsEnabled(level);
        }

        /// <summary>
        /// Enables a specific level to generate trace information.
        /// </summary>
        /// <param name="level">The level to be enabled.</param>
        public static void Enable(TraceLevel level)
        {
            Tracer.Instance.Enable(level);
        }

        /// <summary>
        /// Disables a specific level to generate trace information.
        /// </summary>
        /// <param name="level">The level to be disabled.</param>
        public static void Disable(TraceLevel level)
        {
            Tracer.Instance.Disable(level);
        }

        /// <summary>
        /// Initializes the trace engine for operations.
        /// </summary>
        public static void Initialize()
        {
            Tracer.Instance.Initialize();
        }

        /// <summary>
        /// Closes the trace engine once the tracing is over.
        /// </summary>
        public static void Close()
        {
            Tracer.Instance.Close();
        }

        /// <summary>
        /// Starts the trace engine.
        /// </summary>
        public static void Start()
        {
            Tracer.Instance.Start();
        }

        /// <summary>
        /// Stops the trace engine.
        /// </summary>
        public static void Stop()
        {
            Tracer.Instance.Stop();
        }

        /// <summary>
        /// Trace a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="message">The text to be traced.</param>
        public static void Trace(TraceLevel level, string message)
        {
            Tracer.Instance.Trace(level, message);
        }

        /// <summary>
        /// Trace a message of arbitrary content and traces the informations of an exception.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        public static void Trace(TraceLevel level, string message, Exception exception)
        {
            Tracer.Instance.Trace(level, message, exception);
        }

        /// <summary>
        /// This function formats the trace information to be traced.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="parameters">The parameters passed to the member when invoking it.</param>
        /// <param name="message">The text to be traced.</param>
        public static void Trace(TraceLevel level, object sourceObjectOrType, string memberName, object[] parameters, string message)
        {
            Tracer.Instance.Trace(level, sourceObjectOrType, memberName, parameters, message);
        }

        /// <summary>
        /// Formats (with object, default member and inputParameters) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="message">The text to be traced.</param>
        public static void Trace(TraceLevel level, object sourceObjectOrType, string message)
        {
            Tracer.Instance.Trace(level, sourceObjectOrType, message);
        }

        /// <summary>
        /// Formats (with object, default member, inputParameters and exception) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        public static void Trace(TraceLevel level, object sourceObjectOrType, string message, Exception exception)
        {
            Tracer.Instance.Trace(level, sourceObjectOrType, message, exception);
        }

        /// <summary>
        /// Formats (with object, member, inputParameters and exception) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="parameters">The parameters passed to the member when invoking it.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        public static void Trace(TraceLevel level, object sourceObjectOrType, string memberName, object[] parameters, string message, Exception exception)
        {
            Tracer.Instance.Trace(level, sourceObjectOrType, memberName, parameters, message, exception);
        }

        /// <summary>
        /// Formats (with some input parameters) and traces a message on method entrance.
        /// </summary>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="inputParameters">The parameters passed to the member when invoking it.</param>
        public static void Entering(object sourceObjectOrType, string memberName, params object[] inputParameters)
        {
            // Without an explicit level, entry tracing uses Info.
            Tracer.Instance.Entering(TraceLevel.Info, sourceObjectOrType, memberName, inputParameters);
        }

        /// <summary>
        /// Formats (with some input parameters) and traces a message on method entrance.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="inputParameters">The parameters passed to the member when invoking it.</param>
        public static void Entering(TraceLevel level, object sourceObjectOrType, string memberName, params object[] inputParameters)
        {
            Tracer.Instance.Entering(level, sourceObjectOrType, memberName, inputParameters);
        }

        /// <summary>
        /// Formats (with the returning parameters) and traces a message on method exiting.
        /// </summary>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="returnParameters">The parameters to be returned from the member when calling it.</param>
        /// <remarks>Use this function to trace at method exiting.</remarks>
        public static void Exiting(object sourceObjectOrType, string memberName, params object[] returnParameters)
        {
            // Without an explicit level, exit tracing uses Info.
            Tracer.Instance.Exiting(TraceLevel.Info, sourceObjectOrType, memberName, returnParameters);
        }

        /// <summary>
        /// Formats (with the returning parameters) and traces a message on method exiting.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="returnParameters">The parameters to be returned from the member when calling it.</param>
        /// <remarks>Use this function to trace at method exiting.</remarks>
        public static void Exiting(TraceLevel level, object sourceObjectOrType, string memberName, params object[] returnParameters)
        {
            Tracer.Instance.Exiting(level, sourceObjectOrType, memberName, returnParameters);
        }

        #endregion
        #endregion
        #endregion
        #endregion
    }
}
