using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// One step of a driver program: an RPN expression, with the labels that flow items jump to.
    /// </summary>
    [Serializable]
    [ArchiveType(15000u)]
    public partial class ECondition
    {
        private const uint EXPRESSION_PID = 1;
        private const uint LABELS_PID = 2;

        private RpnItemList _expression;
        private string[] _labels;

        public ECondition()
        {
            _expression = new RpnItemList();
        }

        [ArchiveProperty(EXPRESSION_PID)]
        public RpnItemList Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        [ArchiveProperty(LABELS_PID)]
        public string[] Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        public void AddRpnItem(RpnItem item)
        {
            _expression.Add(item);
        }

        /// <summary>
        /// Solves the expression item by item and returns the value left on top of the stack;
        /// null when an item fails or nothing is left.
        /// </summary>
        public DataValue Solve(EWorkspace workspace)
        {
            RpnItemStack stack = new RpnItemStack();
            if (_expression != null)
            {
                foreach (RpnItem item in _expression)
                {
                    if (item == null || !item.Solve(stack, workspace))
                    {
                        return null;
                    }
                }
            }
            if (stack.Count == 0)
            {
                return null;
            }
            return stack.PopValue();
        }

        /// <summary>
        /// The expression's value read as a boolean; null when it can't be solved or read so.
        /// </summary>
        public bool? SolveAsBoolean(EWorkspace workspace)
        {
            DataValue value = Solve(workspace);
            if (value == null)
            {
                return null;
            }
            return value.AsBoolean;
        }

        /// <summary>
        /// Adds the addresses the expression reads, so that they can be read before it is solved.
        /// </summary>
        public void AddAddresses(MemoryAddressCollection addresses)
        {
            if (_expression == null)
            {
                return;
            }
            foreach (RpnItem item in _expression)
            {
                IAddressAdder adder = item as IAddressAdder;
                if (adder != null)
                {
                    adder.AddAddresses(addresses);
                }
            }
        }
    }
}
