namespace EAMLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IEventAlarmManager
    /// </summary>
    /// <remarks>
    /// Default dual interface of the EventAlarmManager coclass. Only the members the service calls
    /// are declared.
    /// </remarks>
    [ComImport]
    [Guid("08DDFFAD-60DE-4129-A66A-596E67F49540")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IEventAlarmManager {
        
        /// <summary>
        /// Start
        /// </summary>
        /// <remarks>
        /// Starts alarm and event processing; nCountryCode selects the language of the texts the
        /// manager builds for pop-up and print notifications.
        /// </remarks>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Start([In] int nCountryCode);
        
        /// <summary>
        /// Abort
        /// </summary>
        /// <remarks>
        /// Starts aborting; the end is reported through NotifyCmdCompletion with EAM_COMPLETION_ABORT.
        /// </remarks>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Abort();
    }
}
