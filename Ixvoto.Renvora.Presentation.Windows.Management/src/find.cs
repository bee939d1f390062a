using Ixvoto.Constants;
using Ixvoto.Dictionary;
using DictionaryConstants = Ixvoto.Constants.DictionaryConstants;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// Dictionary look-up keys of the field validation messages: the module they are read from
    /// and their labels.
    /// </summary>
    public static class find
    {
        /// <summary>
        /// The module of the validation messages: the Renvora labels, written in en-US.
        /// </summary>
        public enum cultures
        {
            Code_en_US = DictionaryModuleType.Renvora
        }

        /// <summary>
        /// The validation messages: a required value is missing, a value is out of its range, the
        /// adapter factors are not filled in order.
        /// </summary>
        public enum dictionaries
        {
            LValidateReqValue = DictionaryConstants.MANDATORY_DATA_ARE_MISSING_1,
            LValidateRangeValue = DictionaryConstants.THE_TYPED_IN_VALUE_IS_WRONG_1,
            LValidateSequenceValue = DictionaryConstants.THE_TYPED_IN_VALUE_IS_WRONG_1
        }
    }
}
