/*
 * An application exception for business-layer failures that can also carry two optional integer
 * ids, a dictionary module id and a dictionary label id. Both stay null unless a caller sets them
 * after construction.
 */
using System;

namespace Ixvoto.Common
{
    public class BusinessLayerException : ApplicationException
    {
        #region Fields

        private int? _DictionaryModuleId = null;
        private int? _DictionaryLabelId = null;

        #endregion

        #region Construction

        public BusinessLayerException()
        {
        }

        public BusinessLayerException(string message)
            : base(message)
        {
        }

        public BusinessLayerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        #endregion

        /// <summary>
        /// None of the constructors sets this id, so null means that no caller assigned one.
        /// </summary>
        public int? DictionaryModuleId
        {
            get { return _DictionaryModuleId; }
            set { _DictionaryModuleId = value; }
        }

        public int? DictionaryLabelId
        {
            get { return _DictionaryLabelId; }
            set { _DictionaryLabelId = value; }
        }
    }
}
