/*
 * A flow step that reads a workspace variable, named through the string table, as a boolean. When
 * the boolean is false, the step jumps to its label; when it is true, the flow's program counter
 * advances by one. A missing variable, a value with no boolean reading, or a missing flow or
 * counter makes ManageFlow return false.
 */
using System;
using BinaryConversion;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
      [Serializable]
      [ArchiveType(15452)]
      public class FlowJumpFalse : FlowItem
      {
            public FlowJumpFalse()
            {
            }

            protected override bool ManageFlow(EWorkspace workspace)
            {
                  DataValue dataValue = workspace.GetVariable(StringTable.GetString(2941));
                  if (dataValue == null)
                  {
                        return false;
                  }
                  // A null result means the value has no boolean reading, which stops the step
                  // with false.
                  bool? b = dataValue.AsBoolean;
                  if (!b.HasValue)
                  {
                        return false;
                  }
                  if (b.Value == false)
                  {
                        // The jump's own result is returned as this step's result.
                        return this.JumpToLabel(workspace);
                  }
                  else
                  {
                        FlowComputer fc = workspace.Flow;
                        int? pc;
                        if (fc == null || !((pc = fc.ProgramCounter).HasValue))
                        {
                              return false;
                        }
                        // For example, counter 7 becomes 8, so execution continues with the next
                        // flow item.
                        fc.ProgramCounter = pc + 1;
                        return true;
                  }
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
