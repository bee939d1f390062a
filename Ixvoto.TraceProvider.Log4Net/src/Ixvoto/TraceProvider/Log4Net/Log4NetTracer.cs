/*
 * Sends the program's trace calls to log4net, turning each call into one or more log lines on a
 * single shared logger. Initialize reads the log4net settings from the application's trace
 * configuration file once per process and stores the logger in a static field. Every Trace,
 * Entering and Exiting overload then builds a message string and maps the trace level onto a
 * log4net method. Callers must run Initialize before any tracing call, because the logging methods
 * use the static logger without checking it first.
 */
using System;
using Ixvoto.Trace;
using log4net;
using log4net.Config;


namespace Ixvoto.TraceProvider.Log4Net
{
    /// <summary>
    /// Implements ITracer. The status members return true no matter which calls came before, so
    /// callers that check IsStarted, IsInitialized or IsEnabled before tracing always go ahead.
    /// </summary>
    public  class Log4NetTracer : ITracer
    {
        public bool IsStarted
        {
            get { return true; }
        }
        public bool IsInitialized
        {
            get { return true; }
        }
        public bool IsEnabled(TraceLevel level)
        {
            return true;
        }
        public void Enable(TraceLevel level)
        { 

         }
        public void Disable(TraceLevel level)
        { 
        
        }
        /// <summary>
        /// This field is static, so all instances share one logger and one configuration. It stays
        /// null until the first Initialize.
        /// </summary>
        private static ILog log;
        /// <summary>
        /// Backing delegate for the LineTraced event; it is changed only through the synchronized
        /// accessors below.
        /// </summary>
        private LineTracedEventHandler m_LineTraced;
        public void Initialize()
        {
            // The null check means repeated Initialize calls, from this or any other instance,
            // configure log4net only once. Close leaves the field set, so an Initialize after
            // Close does not configure again.
            if (ReferenceEquals(log,null))
            {
                // The appenders are configured by the log4net section of the trace configuration file.
                XmlConfigurator.Configure(new System.IO.FileInfo(Ixvoto.Common.FileSystemHelper.GetApplicationFilePath("Ixvoto.Trace.config")));
                // Every message goes to this one named logger, so the configuration file's
                // settings for that name decide where the output lands.
                log = LogManager.GetLogger("RenvoraLogger");
            }
             
        }
        /// <summary>
        /// LogManager.Shutdown closes log4net's appenders for the whole process, which affects
        /// every instance sharing the static logger.
        /// </summary>
        public void Close()
        {
            LogManager.Shutdown();
        }
        public  void Start()
        {
            
        }
        public  void Stop()
        {
            
        }
        public  void Trace(TraceLevel level, string message)
        {
            // Levels map as Error to Error, Warning to Warn, Information to Info and Verbose to
            // Debug. The same mapping appears in each overload and in SwitchLevel.
            switch  (level)
            { 
                case TraceLevel.Error:
                    log .Error (message );
                    break ;
                case TraceLevel.Warning :
                    log .Warn ( message);
                    break ; 
                case TraceLevel.Information:
                    log .Info (message);
                    break ;
                case TraceLevel.Verbose:
                    log .Debug (message );
                    break ;  
                // Any other TraceLevel value throws ArgumentOutOfRangeException naming the level
                // parameter, and nothing is logged.
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        public  void Trace(TraceLevel level, string message, Exception exception)
        {
         
            // The exception text is added to the message, and the exception is also passed to
            // log4net. With message "Save failed" and a null exception, the result is "Save failed
            // - ".
            var msg = message + " - "
                    + ((exception == null) ? string.Empty
                    : exception.ToString());
            switch (level)
            {
                case TraceLevel.Error:
                    log.Error(msg, exception);
                    break;
                case TraceLevel.Warning:
                    log.Warn(msg, exception);
                    break;
                case TraceLevel.Information:
                    log.Info(msg, exception);
                    break;
                case TraceLevel.Verbose:
                    log.Debug(msg, exception);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        public  void Trace(TraceLevel level, object sourceObjectOrType, string message)
        {

            // A Type argument gives its own full name, and any other object gives its runtime
            // type's full name. A null argument throws NullReferenceException from GetType before
            // anything is logged.
            string msgFullTypeName = (sourceObjectOrType is Type) ?
                    (sourceObjectOrType as Type).FullName
                   : sourceObjectOrType.GetType().FullName;
            // For an instance of MyNs.Store and message "Saved", this gives "[MyNs.Store] Saved".
            string msg = "[" + msgFullTypeName + "] " + message;
            switch (level)
            {
                case TraceLevel.Error:
                    log.Error(msg);
                    break;
                case TraceLevel.Warning:
                    log.Warn(msg);
                    break;
                case TraceLevel.Information:
                    log.Info(msg);
                    break;
                case TraceLevel.Verbose:
                    log.Debug(msg);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        public  void Trace(TraceLevel level, object sourceObjectOrType, string message, Exception exception)
        {
            string msgFullTypeName = (sourceObjectOrType is Type) ?
                     (sourceObjectOrType as Type).FullName
                   : sourceObjectOrType.GetType().FullName;
            // Same prefix format as the overload above. Here the exception goes to log4net as a
            // separate argument and is not added to the text.
            string msg = "[" + msgFullTypeName + "] " + message;

            switch (level)
            {
                case TraceLevel.Error:
                    log.Error(msg, exception);
                    break;
                case TraceLevel.Warning:
                    log.Warn(msg, exception);
                    break;
                case TraceLevel.Information:
                    log.Info(msg, exception);
                    break;
                case TraceLevel.Verbose:
                    log.Debug(msg, exception);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        public  void Trace(TraceLevel level, object sourceObjectOrType, string memberName, 
            object[] parameters, string message)
        {
            string msgFullTypeName = (sourceObjectOrType is Type) ?
                     (sourceObjectOrType as Type).FullName
                   : sourceObjectOrType.GetType().FullName;
             
            // With memberName "Load", the prefix becomes "[MyNs.Store - Load] ", placing the
            // member inside the brackets after the type name.
            string msg = "[" + msgFullTypeName + " - " + memberName + "] " + message;

            switch (level)
            {
                case TraceLevel.Error:
                    log.Error(msg);
                    break;
                case TraceLevel.Warning:
                    log.Warn (msg);
                    break;
                case TraceLevel.Information:
                    log.Info (msg);
                    break;
                case TraceLevel.Verbose:
                    log.Debug (msg);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        public  void Trace(TraceLevel level, object sourceObjectOrType, string memberName, 
            object[] parameters, string message, Exception exception)
        {
            string msgFullTypeName = (sourceObjectOrType is Type) ?
                      (sourceObjectOrType as Type).FullName
                    : sourceObjectOrType.GetType().FullName;
            // Same format as the overload above, with the exception passed to log4net along with
            // the message.
            string msg = "[" + msgFullTypeName + " - " + memberName + "] " + message;
             
            switch (level)
            {
                case TraceLevel.Error:
                    log.Error(msg, exception);
                    break;
                case TraceLevel.Warning:
                    log.Warn(msg,exception);
                    break;
                case TraceLevel.Information:
                    log.Info(msg,exception);
                    break;
                case TraceLevel.Verbose:
                    log.Debug(msg,exception);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        /// <summary>
        /// Writes one header line and then one line per input parameter, all at the same level. A
        /// call with three parameters gives four log lines.
        /// </summary>
        public  void Entering(TraceLevel level, object sourceObjectOrType, string memberName, 
            object[] inputParameters)
        {
            string msgFullTypeName = (sourceObjectOrType is Type) ?
                      (sourceObjectOrType as Type).FullName
                    : sourceObjectOrType.GetType().FullName;

            // Unlike the Trace overloads, this joins type and member with a dot, as in "Entering
            // [MyNs.Store.Load]".
            string msg = "Entering [" + msgFullTypeName.ToString() + "."
                        + memberName + "]";
            SwitchLevel (level,msg); 
            // A null array logs only the header. An empty array also logs only the header, because
            // the loop does not run.
            if (!ReferenceEquals(null, inputParameters))
            {
                int k = 0;
                foreach (var ip in inputParameters)
                { 
                    // The index counts from zero in array order. A null element adds an empty
                    // string, giving for example "InputParam[1]=", and other values use their
                    // ToString.
                    var ipMsg = "InputParam[" + k + "]=" + ip; 
                    SwitchLevel (level,ipMsg); 
                    k++;
                }
            }
             
        }
        /// <summary>
        /// Works like Entering, writing "Exiting" in the header and "ReturnParam[k]=" for each
        /// element of returnParameters.
        /// </summary>
        public  void Exiting(TraceLevel level, object sourceObjectOrType, string memberName, 
            object[] returnParameters)
        {
            string msgFullTypeName = (sourceObjectOrType is Type) ?
                     (sourceObjectOrType as Type).FullName
                    : sourceObjectOrType.GetType().FullName;
             
            string msg = "Exiting [" + msgFullTypeName.ToString() + "."
                        + memberName + "]";
            SwitchLevel (level,msg); 

            if (!ReferenceEquals(null, returnParameters))
            {
                int k = 0;
                foreach (var rp in returnParameters)
                { 
                    var rpMsg = "ReturnParam[" + k + "]=" + rp;
                    SwitchLevel(level, rpMsg);  
                    k++;
                }
            }
        }

        /// <summary>
        /// Level dispatch shared by Entering and Exiting. Like the Trace overloads, it throws
        /// ArgumentOutOfRangeException for any level other than the four it handles.
        /// </summary>
        void SwitchLevel(TraceLevel level, string msg)
        {
            switch (level)
            {
                case TraceLevel.Error:
                    log.Error(msg);
                    break;
                case TraceLevel.Warning:
                    log.Warn(msg);
                    break;
                case TraceLevel.Information:
                    log.Info(msg);
                    break;
                case TraceLevel.Verbose:
                    log.Debug(msg);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("level");
            }
             
        }
        #region ITracer Members

        public event LineTracedEventHandler LineTraced
        {
            // MethodImplOptions.Synchronized locks the instance during add and remove, so
            // concurrent subscribe and unsubscribe calls cannot lose a handler while the delegate
            // is being combined.
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_LineTraced += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(
               System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_LineTraced -= value;
            }
        }



        #endregion
    }
}
