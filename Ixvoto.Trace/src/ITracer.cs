using System;

namespace Ixvoto.Trace
{
    /// <summary>
    /// The handler function for <see cref="ITracer.LineTraced"/> event.
    /// </summary>
    /// <param name="text">The simple line of text.</param>
    /// <remarks>Use this delegate when building an implementation of the <see cref="ITracer"/> interface.</remarks>
    public delegate void LineTracedEventHandler(string text);

    /// <summary>
    /// This interface exposes the required public members to be implemented by an entity 
    /// that intends to become an engine to manage traces.
    /// </summary>
    public interface ITracer
    {
        #region Events

        /// <summary>
        /// This event is fired when a new trace message is processed.
        /// </summary>
        event LineTracedEventHandler LineTraced;

        #endregion
        #region Properties

        /// <summary>
        /// Determines whether the trace engine is active.
        /// </summary>
        bool IsStarted { get; }

        /// <summary>
        /// Determines whether the trace engine is initialized.
        /// </summary>
        bool IsInitialized { get; }

        #endregion
        #region Functions

        /// <summary>
        /// Determines whether a level is enabled to generate trace information.
        /// </summary>
        /// <param name="level">The level to be checked.</param>
        bool IsEnabled(TraceLevel level);

        /// <summary>
        /// Enables a specific level to generate trace information.
        /// </summary>
        /// <param name="level">The level to be enabled.</param>
        void Enable(TraceLevel level);

        /// <summary>
        /// Disables a specific level to generate trace information.
        /// </summary>
        /// <param name="level">The level to be disabled.</param>
        void Disable(TraceLevel level);

        /// <summary>
        /// Initializes the trace engine for operations.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Closes the trace engine once the tracing is over.
        /// </summary>
        void Close();

        /// <summary>
        /// Starts the trace engine.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the trace engine.
        /// </summary>
        void Stop();

        /// <summary>
        /// Trace a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="message">The text to be traced.</param>
        void Trace(TraceLevel level, string message);

        /// <summary>
        /// Trace a message of arbitrary content and traces the informations of an exception.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        void Trace(TraceLevel level, string message, Exception exception);

        /// <summary>
        /// Formats (with object, default member and inputParameters) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="message">The text to be traced.</param>
        void Trace(TraceLevel level, object sourceObjectOrType, string message);

        /// <summary>
        /// Formats (with object, default member, inputParameters and exception) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        void Trace(TraceLevel level, object sourceObjectOrType, string message, Exception exception);

        /// <summary>
        /// Formats (with object, member, inputParameters) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="parameters">The parameters passed to the member when invoking it.</param>
        /// <param name="message">The text to be traced.</param>
        void Trace(TraceLevel level, object sourceObjectOrType, string memberName, object[] parameters, string message);

        /// <summary>
        /// Formats (with object, member, inputParameters and exception) and traces a message of arbitrary content.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="parameters">The parameters passed to the member when invoking it.</param>
        /// <param name="message">The text to be traced.</param>
        /// <param name="exception">The exception to be traced.</param>
        void Trace(TraceLevel level, object sourceObjectOrType, string memberName, object[] parameters, string message, Exception exception);

        /// <summary>
        /// Formats (with some input parameters) and traces a message on method entrance.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="inputParameters">The parameters passed to the member when invoking it.</param>
        void Entering(TraceLevel level, object sourceObjectOrType, string memberName, object[] inputParameters);

        /// <summary>
        /// Formats (with the returning parameters) and traces a message on method exiting.
        /// </summary>
        /// <param name="level">The tracing level.</param>
        /// <param name="sourceObjectOrType">The object (or the type) of the source of the message.</param>
        /// <param name="memberName">The member of the object (or the type) where the message has been generated.</param>
        /// <param name="returnParameters">The parameters to be returned from the member when calling it.</param>
        void Exiting(TraceLevel level, object sourceObjectOrType, string memberName, object[] returnParameters);

        #endregion
    }
}
