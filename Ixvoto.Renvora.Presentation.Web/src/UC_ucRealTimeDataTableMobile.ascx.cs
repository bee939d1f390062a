/// <summary>
/// The real-time table grid of the mobile pages: the same instrument rows with their resources,
/// in the mobile layout.
/// </summary>
public partial class UC_ucRealTimeDataTableMobile : UC_ucRealTimeDataTable
{
}
