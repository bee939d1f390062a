/*
 * Holds a begin string together with a BlocksBuilder and a FlowFinalizer as one immutable item:
 * the constructor sets all three values and the properties only read them afterward.
 */
using System;

namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions {
    public class FlowBuilderItem {
        private String _begin;
        private BlocksBuilder _blocksBuilder;
        private FlowFinalizer _finalizer;

        /// <summary>
        /// No argument is checked, so nulls are stored as given and show up only when a caller
        /// reads them.
        /// </summary>
        public FlowBuilderItem(string begin, BlocksBuilder blocksBuilder, FlowFinalizer finalizer) {
            Begin = begin;
            BlocksBuilder = blocksBuilder;
            Finalizer = finalizer;
        }

        public string Begin { get { return _begin; } private set { _begin = value; } }
        public BlocksBuilder BlocksBuilder { get { return _blocksBuilder; } private set { _blocksBuilder = value; } }
        public FlowFinalizer Finalizer { get { return _finalizer; } private set { _finalizer = value; } }
    }
}
