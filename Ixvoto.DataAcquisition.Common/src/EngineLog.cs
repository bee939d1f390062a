using System;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.Trace;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// A static class which is able to store engine messages and to call handlers
    /// </summary>
    public static class EngineLog
    {
        #region Engine Log Queue

        /// <summary>
        /// the size of the logging queue
        /// </summary>
        private const int SIZE_OF_QUEUE = 1024;

        /// <summary>
        /// Fixed-size queue to stock Messages
        /// </summary>
        private static FixedSizeQueue<EngineLogItem> _messages = new FixedSizeQueue<EngineLogItem>(SIZE_OF_QUEUE);

        /// <summary>
        /// Log Classes which are displayed
        /// </summary>
        private static EngineLogClass _allowedClasses = EngineLogClass.All;

        /// <summary>
        /// Counts the number of reported log messages
        /// </summary>
        private static int _debugMessageCount = 0;

        /// <summary>
        /// Prefix used for the counters in messages
        /// </summary>
        private const string COUNTER_MESSAGE_PRE = "[MSG:";

        /// <summary>
        /// Suffix used for the counters in messages
        /// </summary>
        private const string COUNTER_MESSAGE_POST = "]";

        /// <summary>
        /// Adds a detailed message, meant for analysing the engine's traffic.
        /// </summary>
        public static void AddMessage4Analysis(EngineLogClass logClass, string message)
        {
            AddMessage(logClass, message);
        }

        /// <summary>
        /// Add messages to the Engine Log.
        /// </summary>
        /// <param name="logClass">The log class.</param>
        /// <param name="messages">The messages to log</param>
        public static void AddMessage(EngineLogClass logClass, params string[] messages)
        {
            // Filtering comes first, so a disabled class neither uses a counter number nor reaches
            // Tracer.
            if ((_allowedClasses & logClass) == 0)
            {
                return;
            }

            List<string> messagesToLog = new List<string>();
            // The counter is the first entry of each item, for example "[MSG:12]", numbered per
            // accepted call rather than per message.
            string messageCounter = COUNTER_MESSAGE_PRE + (_debugMessageCount++) + COUNTER_MESSAGE_POST;
            messagesToLog.Add(messageCounter);
            
            foreach (string message in messages)
            {
                // The placeholder keeps one entry per message, so the item always holds the
                // counter plus all messages.
                if (message == null)
                {
                    messagesToLog.Add("NULL MESSAGE IN ENGINE LOG");
                }
                else
                {
                    messagesToLog.Add(message);
                }

                // Error and SensibleInfo messages also go to Tracer; a class with both bits traces
                // each message twice, at Error and at Info.
                if ((logClass & EngineLogClass.Error) == EngineLogClass.Error)
                {
                    Tracer.Trace(TraceLevel.Error, message);
                }

                if ((logClass & EngineLogClass.SensibleInfo) == EngineLogClass.SensibleInfo)
                {
                    Tracer.Trace(TraceLevel.Info, message);
                }
            }

            EngineLogItem item = new EngineLogItem(logClass, messagesToLog);
            // Handlers run inside the lock, before the item is queued; an exception from a handler
            // leaves the item out of the queue, and a handler logging on the same thread queues
            // its own item first.
            lock (_messages)
            {
                OnItemRegistration(item);
                _messages.Enqueue(item);
            }
        }

        /// <summary>
        /// Traces an exception
        /// </summary>
        /// <param name="logClass">The log class.</param>
        /// <param name="ex">The exception to trace</param>
        public static void TraceException(EngineLogClass logClass, Exception ex)
        {
            // With the Exception bit added, these messages pass the filter whenever Exception is
            // allowed, even if the caller's class is filtered out.
            logClass |= EngineLogClass.Exception;
            // One id per call, shared by every inner-exception level, so the messages of one chain
            // can be grouped.
            TraceException(logClass, ex, EXCEPTION_ID++, 0);
        }


        private static int EXCEPTION_ID = 0;
        /// <summary>
        /// Levels 0 to 20 are traced, so at most 21 exceptions of one chain are logged.
        /// </summary>
        private const int MAX_RECURSION_LEVEL = 20;


        private static void TraceException(EngineLogClass logClass, Exception ex, int exceptionId, int recursionLevel)
        {
            // Each level adds up to three log items: the id line, the message and the stack trace;
            // StackTrace is null for an exception never thrown and is then skipped.
            string[] messages = {ex.Message, ex.StackTrace};
            string idMessage = String.Format("DataAcquisitionExceprion Id:{0} Rec:{1}", exceptionId, recursionLevel);
            EngineLog.AddMessage(logClass, idMessage);
            foreach (string message in messages)
            {
                if (message != null)
                {
                    EngineLog.AddMessage(logClass, message);
                }
            }
            if (ex.InnerException != null && recursionLevel < MAX_RECURSION_LEVEL)
            {
                recursionLevel++;
                TraceException(logClass, ex.InnerException, exceptionId, recursionLevel);
            }
        }
        


        /// <summary>
        /// Logs the object as XML
        /// </summary>
        /// <typeparam name="T">The type of the object</typeparam>
        /// <param name="logClass">The log class.</param>
        /// <param name="obj">The object to log</param>
        public static void TraceObject<T>(EngineLogClass logClass, T obj)
        {
            FastStringBuilder sb = new FastStringBuilder();
            // Null means serialization failed; only the type name is logged then.
            string xmlObject = XmlHelper.Serialize(obj);
            // The static type T is named, not the runtime type of obj.
            string objectType = (typeof(T)).ToString();
            if (xmlObject != null)
            {
                sb.Append("Serialization of ");
                sb.Append(objectType);
                sb.AppendLine(" :");
                sb.AppendLine(xmlObject);
            }
            else
            {
                sb.Append(objectType);
                sb.AppendLine(" is not serializable");
            }
            AddMessage(logClass, sb.ToString());
        }

        /// <summary>
        /// Gets or sets the active trace filter.
        /// </summary>
        /// <value>The log level.</value>
        public static EngineLogClass AllowedClasses
        {
            get
            {
                return _allowedClasses;
            }
            set
            {
                // Applies from the next AddMessage; items already queued stay.
                _allowedClasses = value;
            }
        }

        #endregion Engine Log Queue

        #region Engine Log ItemRegistration

        /// <summary>
        /// Occurs when an item is registered in the engine log.
        /// </summary>
        public static event EventHandler<EventArgs<EngineLogItem>> ItemRegistration;

        /// <summary>
        /// Raises the <see cref="ItemRegistration"/> event.
        /// </summary>
        /// <param name="logItem">The item that has been registered.</param>
        private static void OnItemRegistration(EngineLogItem logItem)
        {
            //Sender is null since there's no use of a sender in this case
            if (ItemRegistration != null)
            {
                // Handlers run on the logging thread while the queue lock is held.
                ItemRegistration(null, new EventArgs<EngineLogItem>(logItem));
            }
        }

        #endregion
    }
}
