using Ixvoto.Constants;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// Labels of the system messages module (DictionaryCategory.SystemMessages). They are integer
    /// constants, so a label is passed to DictionaryFacade without a cast.
    /// </summary>
    public static class SystemMessages
    {
        /// <summary>
        /// The question asked before a page is saved.
        /// </summary>
        public const int SAVE_DATA = DictionaryConstants.SAVE_THIS_INFO_0;
    }
}
