/*
 * Holds a single setting as an id string and a value string, with no parsing or validation; both
 * stay null when the parameterless constructor is used.
 */
namespace Ixvoto.Renvora.Common.BusinessObjects
{
    public class GenericSetting
    {

        #region Private Fields
        
        private string _id;
        private string _value;
        #endregion

        #region Constructors
        public GenericSetting()
        {
        }

        /// <summary>
        /// Stores both arguments as given, including null.
        /// </summary>
        public GenericSetting(string id, string value)
        {
            _id = id;
            _value = value;
        }

        #endregion

        #region Public properties

        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion


    }
}
