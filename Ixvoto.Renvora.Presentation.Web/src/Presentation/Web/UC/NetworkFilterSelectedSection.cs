namespace Ixvoto.Presentation.Web.UC
{
    using System.Text;
    using Ixvoto.Dictionary;

    /// <summary>
    /// Filter panel section that lists the grid rows the user has selected; the client script fills
    /// the sgnFilterSelected_lst list as rows are checked.
    /// </summary>
    public class NetworkFilterSelectedSection : NetworkFilterSection
    {
        private readonly StringBuilder _htmlStringBuilder = new StringBuilder();

        public NetworkFilterSelectedSection(string cultureCode) : base(cultureCode)
        {
        }

        public override string Render()
        {
            _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);

            string title = DictionaryFacade.GetDictionaryItem(CultureCode, DictionaryConstants.LogicalName, DictionaryConstants.SELECTED_1);

            _htmlStringBuilder.Append("<h6><span>").Append(title).Append(@"</span></h6>
            <ul id=""sgnFilterSelected_lst""></ul>");
            return _htmlStringBuilder.ToString();
        }
    }
}
