/*
 * Declares .NET wrappers for three COM classes, each tied to its registered class by its Guid and
 * given no generated class interface, so callers reach members through the listed interfaces. The
 * runtime supplies every method body and forwards each call to the underlying COM object.
 */
namespace SelnoLor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("B7FB6F04-DEC4-449A-B936-27561E56665C"), TypeLibType((short) 2), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class NotificationsResultsCollectionClass : INotificationsResultsCollection, NotificationsResultsCollection
    {
        /// <summary>
        /// This Add takes a NotificationsDescript, while ResultsCollectionClass.Add takes a
        /// RecDescript, so the two collections hold different item types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] NotificationsDescript pMatchRes);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAllItems();
    }

    [Guid("3CD241B3-1B67-4E08-89ED-3A46181BFC8E"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), ComImport]
    public class RecDescriptClass : IRecDescript, RecDescript
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    [TypeLibType((short) 2), Guid("577415C7-3F1E-4A39-B1BD-D4496171E2FF"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ResultsCollectionClass : IResultsCollection, ResultsCollection
    {
        /// <summary>
        /// DispIds are set per class: Add is 4 and RemoveAllItems is 1 here, not the 3 and 4 used
        /// in NotificationsResultsCollectionClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] RecDescript pMatchRes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void RemoveAllItems();
    }
}
