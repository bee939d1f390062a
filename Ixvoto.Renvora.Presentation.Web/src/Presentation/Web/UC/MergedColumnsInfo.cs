/*
 * Holds how many columns a merge spans and which column type leads it.
 */
namespace Ixvoto.Presentation.Web.UC
{
	public class MergedColumnsInfo
	{
		private short _colSpan;
		public short ColSpan
		{
			get { return _colSpan;  }
			set { _colSpan = value; }
		}
		
		private ColumnType _leaderColumn;
		public ColumnType LeaderColumn
		{
			get { return _leaderColumn;  }
			set { _leaderColumn = value; }
		}
		public MergedColumnsInfo()
		{
			// A new instance has no leader column and a ColSpan of 0 until set.
			_leaderColumn = ColumnType.None;
		}
	}
}
