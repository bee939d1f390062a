namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Represents a page that can be shown at start.
    /// </summary>
    public interface IStartPage
    {
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
        int Id { get; set; }
		
		/// <summary>
		/// Gets the URL.
		/// </summary>
		/// <value>The URL.</value>
		string URL { get; } 
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <param name="cultureCode">The culture code.</param>
		string GetName(string cultureCode);
 
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
        string Name { get; }
    }
}
