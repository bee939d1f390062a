/*
 * Mutable pair of an identifier of any type and a display name, both set by the constructor and
 * replaceable through their properties.
 */
namespace Ixvoto.Presentation.Web.UC
{
	public class GenericObject
	{
		#region Private members

		private object _id;
		private string _name;

		#endregion
        
		#region Properties

		public object Id
		{
			get	{ return _id; }
			set { _id = value;}
		}

		public string Name
		{
			get	{ return _name; }
			set { _name = value;}
		}

		#endregion

		#region Constructor

		public GenericObject(object id, string name)
		{
			_id = id;
			_name = name;
		}

		#endregion
	}
}
