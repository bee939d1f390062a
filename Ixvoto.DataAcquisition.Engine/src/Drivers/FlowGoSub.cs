using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Calls the subroutine at Label: the condition after this one is kept on the call stack for
	/// the matching FlowReturn.
	/// </summary>
	[Serializable]
	[ArchiveType(15453u)]
	public class FlowGoSub : FlowItem
	{
		public FlowGoSub()
		{
		}

		protected override bool ManageFlow(EWorkspace workspace)
		{
			FlowComputer flow = workspace.Flow;
			if (flow == null || flow.CallStack == null || !flow.ProgramCounter.HasValue)
			{
				return false;
			}
			flow.CallStack.Push(flow.ProgramCounter.Value + 1);
			return JumpToLabel(workspace);
		}

		protected override bool PushValueByLabel
		{
			get
			{
				return false;
			}
		}
	}
}
