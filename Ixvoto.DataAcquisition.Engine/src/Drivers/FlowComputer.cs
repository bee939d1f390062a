/*
 * Holds the run state that flow items change through the workspace: a map from names to integers,
 * a stack of integers that FlowReturn pops into the program counter, and that nullable counter
 * itself.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

#endregion

namespace Ixvoto.DataAcquisition.Engine.Drivers {
    public class FlowComputer {
        public FlowComputer(Dictionary<String, int> flowMap) {
            FlowMap = flowMap;
            CallStack = new Stack<int>();
        }

        public Dictionary<String, Int32> FlowMap { get; private set; }

        public Stack<int> CallStack { get; set; }

        public Int32? ProgramCounter { get; set; }
    }
}
