namespace EAMLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// EventAlarmManager
    /// </summary>
    /// <remarks>
    /// Coclass interface: `new EventAlarmManager()` creates an EventAlarmManagerClass. It carries the
    /// default interface's GUID and adds the source interface's event methods.
    /// </remarks>
    [ComImport]
    [Guid("08DDFFAD-60DE-4129-A66A-596E67F49540")]
    [CoClass(typeof(EventAlarmManagerClass))]
    public interface EventAlarmManager : IEventAlarmManager, IEventAlarmManagerEvents_Event {
    }
}
