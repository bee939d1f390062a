using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// This class represent a message associable to an exception.
    /// </summary>
    public struct ErrorItem
    {
        #region Fields

        /// <summary>
        /// A unique international error code associable to the error message.
        /// </summary>
        public string Code;

        /// <summary>
        /// A malizable error message with some information collected in a call of Get function.
        /// </summary>
        public string Message;

        #endregion

        /// <summary>
        /// The code is kept apart from the message so that Get can prefix it in square brackets.
        /// </summary>
        public ErrorItem(string code, string message)
        {
            Code = code;
            Message = message;
        }

        public string Get(params object[] errorInfo)
        {
            // The message is formatted first and then wrapped with the code, e.g. code "FNF002"
            // and argument "a.cfg" give "[FNF002] Configuration file 'a.cfg' not found."
            return String.Format("[{0}] {1}", Code, String.Format(Message, errorInfo));
        }

        #region Overridden Operators

        /// <summary>
        /// Calls Get with no arguments, so a message with placeholders makes String.Format throw
        /// here.
        /// </summary>
        public static implicit operator string(ErrorItem item)
        {
            return item.Get();
        }

        #endregion
    }

    /// <summary>
    /// A message with no code; Get returns only the formatted text.
    /// </summary>
    public struct WarningItem
    {
        #region Fields

        /// <summary>
        /// A malizable warning message with some information collected in a call of Get function.
        /// </summary>
        public string Message;

        #endregion

        public WarningItem(string message)
        {
            Message = message;
        }

        public string Get(params object[] warningInfo)
        {
            return String.Format(Message, warningInfo);
        }

        #region Overridden Operators

        /// <summary>
        /// Same as ErrorItem: placeholders left unfilled make this conversion throw.
        /// </summary>
        public static implicit operator string(WarningItem item)
        {
            return item.Get();
        }

        #endregion
    }
}
