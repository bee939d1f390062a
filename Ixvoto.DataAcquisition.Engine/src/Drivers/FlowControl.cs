/*
 * Two flow items that stop or unwind execution by editing the workspace's FlowComputer.
 * FlowTerminate clears the program counter unconditionally. FlowReturn sets it to the value on top
 * of the call stack, or clears it when the stack is empty. Each returns false and changes nothing
 * when the workspace has no FlowComputer; FlowReturn also does so when the call stack is null.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

#endregion

namespace Ixvoto.DataAcquisition.Engine.Drivers {
    [Serializable]
    [ArchiveType(15455)]
    public class FlowTerminate : FlowItem {
        #region Public constructor

        public FlowTerminate() {
        }
        #endregion
        #region Protected method FlowTerminate.ManageFlow(EWorkspace)

        protected override Boolean ManageFlow(EWorkspace workspace) {
            FlowComputer flow = workspace.Flow;
            if(flow == null)
                return false;
            // A null counter is the stopped state, and the call stack is left as it is, so any
            // values already pushed stay on it.
            flow.ProgramCounter = null;
            return true;
        }
        #endregion
        #region Protected property FlowTerminate.PushValueByLabel { Get; }

        protected override bool PushValueByLabel {
            get {
                return true;
            }
        }
        #endregion
    }

    [Serializable]
    [ArchiveType(15454)]
    public class FlowReturn : FlowItem {
        #region Public constructor

        public FlowReturn() {
        }
        #endregion
        #region Protected method FlowReturn.ManageFlow(EWorkspace)

        protected override Boolean ManageFlow(EWorkspace workspace) {
            FlowComputer flow = workspace.Flow;
            if(flow == null || flow.CallStack == null)
                return false;
            Stack<int> callStack = flow.CallStack;
            // An empty stack leaves nothing to return to, so the counter is cleared just as
            // FlowTerminate does.
            if(callStack.Count == 0)
                flow.ProgramCounter = null;
            else {
                Int32 count = callStack.Pop();
                flow.ProgramCounter = count;
            }
            return true;
        }
        #endregion
        #region Protected property FlowReturn.PushValueByLabel { Get; }

        protected override bool PushValueByLabel {
            get {
                return true;
            }
        }
        #endregion
    }
}
