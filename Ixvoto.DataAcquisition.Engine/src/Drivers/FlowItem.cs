/*
 * Base for RPN items that alter program flow. Solve checks the workspace, lets the subclass act
 * through ManageFlow, then pushes one value onto the stack. Subclasses can call JumpToLabel to
 * move the program counter. PushValueByLabel chooses whether the pushed value is the variable
 * named by Label or "$RETVAL".
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[Serializable]
	[ArchiveType(15450u)]
	[XmlInclude(typeof(FlowGoSub))]
	[XmlInclude(typeof(FlowJumpFalse))]
	[XmlInclude(typeof(FlowReturn))]
	[XmlInclude(typeof(FlowJump))]
	[XmlInclude(typeof(FlowTerminate))]
	public abstract class FlowItem : RpnItem
	{
		private const uint LABEL_PID = 1u;

		private string _label;

		[ArchiveProperty(1u)]
		public string Label
		{
			get
			{
				return _label;
			}
			set
			{
				_label = value;
			}
		}

		protected FlowItem()
		{

		}

		/// <summary>
		/// Returns false with the stack untouched when the workspace is null or ManageFlow fails.
		/// </summary>
		public override bool Solve(RpnItemStack stack, EWorkspace workspace)
		{
			if (workspace == null)
			{
				return false;
			}
			if (!ManageFlow(workspace))
			{
				return false;
			}
			return ReturnAndPushValue(stack, workspace, PushValueByLabel);
		}

		protected abstract bool ManageFlow(EWorkspace workspace);

		/// <summary>
		/// Sets ProgramCounter to the index mapped for Label. Returns false and leaves the counter
		/// as it was if Label, Flow or FlowMap is null or the label is unmapped.
		/// </summary>
		protected bool JumpToLabel(EWorkspace workspace)
		{
			bool flag;
			FlowComputer flow = workspace.Flow;
			if (Label != null && flow != null && flow.FlowMap != null)
			{
				flag = flow.FlowMap.ContainsKey(Label);
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				return false;
			}
			int item = flow.FlowMap[Label];
			flow.ProgramCounter = new int?(item);
			return true;
		}

		public override bool ConfigureFromString(string test)
		{
			Label = test;
			return true;
		}

		/// <summary>
		/// When getByLabel is set and Label is not null, a missing variable fails with nothing
		/// pushed. Otherwise a missing $RETVAL or a null workspace yields a numeric zero.
		/// </summary>
		protected bool ReturnAndPushValue(RpnItemStack stack, EWorkspace workspace, bool getByLabel)
		{
			Ixvoto.DataAcquisition.Engine.DataModels.DataValue variable = null;
			if (getByLabel && Label != null && workspace != null)
			{
				variable = workspace.GetVariable(Label);
				if (variable == null)
				{
					return false;
				}
			}
			else if (workspace != null)
			{
				variable = workspace.GetVariable("$RETVAL");
			}
			if (variable == null)
			{
				variable = new Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValue(true, (sbyte)0, Ixvoto.DataAcquisition.Engine.DataModels.NumericDataValueBinarySize.Default);
				variable.SetValue(new decimal(0));
			}
			RpnValue rpnValue = new RpnValue(variable);
			stack.Push(rpnValue);
			return true;
		}

		protected abstract bool PushValueByLabel
		{
			get;
		}
	}
}
