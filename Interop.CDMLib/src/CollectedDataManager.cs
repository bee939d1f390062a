using System;
using System.Runtime.InteropServices;
namespace CDMLib
{
	/// <summary>
	/// Coclass interface: `new CollectedDataManager()` creates a CollectedDataManagerClass. It
	/// carries the default interface's GUID and adds the source interface's event methods.
	/// </summary>
	[ComImport]
	[Guid("4AEA3583-1C42-4977-82F0-7EAE651E1C6D")]
	[CoClass(typeof(CollectedDataManagerClass))]
	public interface CollectedDataManager : CDMLib.ICollectedDataManager, CDMLib.ICollectedDataManagerEvents_Event
	{
	}
}
