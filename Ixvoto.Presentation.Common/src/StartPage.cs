using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A page a user can start on: its id (a StartPageType value), its address and the dictionary
    /// label of its name.
    /// </summary>
    public class StartPage : IStartPage
    {
        private const int NAME_MODULE_ID = 1;

        private int _id;
        private readonly string _url;
        private readonly int _nameLabelId;

        public StartPage(int id, string url, int nameLabelId)
        {
            _id = id;
            _url = url;
            _nameLabelId = nameLabelId;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string URL
        {
            get { return _url; }
        }

        public string GetName(string cultureCode)
        {
            return DictionaryFacade.GetDictionaryItem(cultureCode, NAME_MODULE_ID, _nameLabelId);
        }

        /// <summary>
        /// The name in the default culture.
        /// </summary>
        public string Name
        {
            get { return GetName(DictionaryFacade.GetDefaultLanguage().CultureCode); }
        }
    }
}
