using System;

namespace Ixvoto.Trace
{
    /// <summary>
    /// This class provides an empty implementation of <see cref="ITracer"/> interface:
    /// it can be used as default instance when no other <see cref="ITracer"/> implementation is available.
    /// </summary>
    public class DummyTracer : ITracer
    {
        #region Methods
        #region Public

        #region Events

        /// <summary>
        /// This event is fired when a new trace message is processed.
        /// </summary>
        public event LineTracedEventHandler LineTraced;

        #endregion
        #region Properties

        /// <summary>
        /// Determines whether the trace engine is active.
        /// </summary>
        public bool IsStarted
        {
            // This tracer always reports itself as not started, and Start does nothing. Callers
            // that wait for the engine to start after a failed configuration load will never see
            // it become active, and IsStarted on the front end will read false for the whole run.
            // The LineTraced event declared above is never raised by this class. This means
            // subscribers of the front-end event receive no lines while this instance is in use.
            // That holds even when the configuration file asked for auto-start or enabled levels.
            get { return false; }
        }

        /// <summary>
        /// Determines whether the trace engine is initialized.
        /// </summary>
        public bool IsInitialized
        {
            // This tracer always reports itself as initialized, so callers that check
            // IsInitialized before tracing do not call Initialize repeatedly or treat the fallback
            // as broken. Initialize and Close are no-ops, so calling them any number of times, in
            // any order, has no effect and never throws. This keeps the front end usable when no
            // provider assembly could be loaded.
            get { return true; }
        }

        #endregion
        #region Functions

        /// <summary>
        /// Determines whether a level is enabled to generate trace information.
        /// </summary>
        /// <param name="level">The level to be checked.</param>
        public bool IsEnabled(TraceLevel level)
        {
            // Every level always reads as disabled, whatever was passed to Enable or Disable,
            // because this class keeps no state. The front end still calls Enable for each level
            // the configuration file switched on, and those calls are ignored here. Code that
            // tests IsEnabled before building an expensive message will therefore skip that work.
            // All Trace, Entering and Exiting overloads accept any arguments, including null, and
            // discard them without output.
            return false;
        }

        /// <summary>
        /// Enables a specific level to generate trace information.
        /// </summary>
        /// <param name="level">The level to be enabled.</param>
        public void Enable(TraceLevel level)
        {
        }

        /// <summary>
        /// Disables a specific level to generate trace information.
        /// </summary>
        /// <param name="level">The level to be disabled.</param>
        public void Disable(TraceLevel level)
        {
        }

        /// <summary>
        /// Initializes the trace engine for operations.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Closes the trace engine once the tracing is over.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Starts the trace engine.
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Stops the trace engine.
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Trace a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="message">The text to be traced.</param>
        public void Trace(TraceLevel level, string message)
        {
        }

        /// <summary>
        /// Trace a message of arbitrary content and traces the informations of an exception.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        public void Trace(TraceLevel level, string message, Exception exception)
        {
        }

        /// <summary>
        /// Formats (with object, default member and inputParameters) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="message">The text to be traced.</param>
        public void Trace(TraceLevel level, object sourceObjectOrType, string message)
        {
        }

        /// <summary>
        /// Formats (with object, default member, inputParameters and exception) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        public void Trace(TraceLevel level, object sourceObjectOrType, string message, Exception exception)
        {
        }

        /// <summary>
        /// This function formats the trace information to be traced.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="parameters">The parameters passed to the member when invoking it.</param>
        /// <param name="message">The text to be traced.</param>
        public void Trace(TraceLevel level, object sourceObjectOrType, string memberName, object[] parameters, string message)
        {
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
        public void Trace(TraceLevel level, object sourceObjectOrType, string memberName, object[] parameters, string message, Exception exception)
        {
        }

        /// <summary>
        /// Formats (with some input parameters) and traces a message on method entrance.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="inputParameters">The parameters passed to the member when invoking it.</param>
        public void Entering(TraceLevel level, object sourceObjectOrType, string memberName, object[] inputParameters)
        {
        }

        /// <summary>
        /// Formats (with the returning parameters) and traces a message on method exiting.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="returnParameters">The parameters to be returned from the member when calling it.</param>
        public void Exiting(TraceLevel level, object sourceObjectOrType, string memberName, object[] returnParameters)
        {
        }

        #endregion
        #endregion
        #endregion
    }
}
