/*
 * Holds four public string fields, unset by default, plus one read-only constant-name property.
 */
namespace Ixvoto.Renvora.Scheduler
{
	public class VarLibrary
	{
		public VarLibrary()
		{
		}

		public string DT;
		public string OR;
		
		public string DB
		{
			get{return "OrarioDataBase";}
		}
		public string stipe1;
		public string stipe2;
	}
}
