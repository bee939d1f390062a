/*
 * Builds an operator tree from builder items and flattens it into a reverse Polish expression.
 * Nodes are added one at a time through InsertNode on the root, which places each one by its
 * priority and by how many sons each node must hold. BuildExpression then walks the tree
 * sons-first, so every operand reaches the ECondition before its operator. Validate and
 * BuildExpression both reject a tree in which any node lacks its full set of sons. A leaf that
 * receives a node gets a syntax-error node in its place.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
    public class RpnBuilderTreeNode
    {
        protected RpnBuilderTreeNode _parent;
        protected List<RpnBuilderTreeNode> _sons;
        /// <summary>
        /// Number of sons this node must end up with. InsertNode fills up to it, and
        /// BuildExpression and Validate compare the real son count against it.
        /// </summary>
        protected int _numberOfSons;
        /// <summary>
        /// Item added to the expression when this node is built; null adds nothing.
        /// </summary>
        protected Engine.Drivers.RpnItem _rpnItem;
        protected int _priority;
        /// <summary>
        /// Text written to the engine log when this node's item is added.
        /// </summary>
        protected string _descriptor;

        public RpnBuilderTreeNode(RpnBuilderItem masterBuilderItem)
        {
            _parent = null;
            _sons = new List<RpnBuilderTreeNode>();

            // A null builder item gives a node with no son slots, priority 0 and no item, until
            // its properties are set.
            if (masterBuilderItem != null)
            {
                _numberOfSons = masterBuilderItem.NumberOfSons;
                _priority = masterBuilderItem.Priority;
                _rpnItem = masterBuilderItem.GetRpnItem();
            }
            else
            {
                _numberOfSons = 0;
                _priority = 0;
                _rpnItem = null;
            }
        }

        public void InsertNode(RpnBuilderTreeNode node)
        {
            if (_sons.Count < _numberOfSons)
            {
                _sons.Add(node);
                node.Parent = this;
            }
            else if (_numberOfSons == 0)
            {
                // If there is no room in the fixed size array, we need to replace the value with a node recording a failure
                _numberOfSons = 1;
                this.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
            }
            else
            {
                // Only the last son is ever replaced or descended into, so new nodes attach along
                // the rightmost path. Example: if the last son has priority 2 and the new node has
                // priority 3, the new node adopts that son and takes its slot; with priority 1 the
                // new node is passed down into the son instead.
                RpnBuilderTreeNode currentValue = _sons[_numberOfSons - 1];

                // If the priority of node to be inserted is higher than the existing node's, the new node takes its place
                if (node.Priority > currentValue.Priority)
                {
                    node.InsertNode(currentValue);
                    _sons[_numberOfSons - 1] = node;
                    node.Parent = this;
                }
                else
                {
                    // Otherwise, we just call the insertion in the son node
                    currentValue.InsertNode(node);
                }
            }
        }

        public bool BuildExpression(Engine.Drivers.ECondition expression)
        {
            bool retValue;
            if (_sons.Count != _numberOfSons)
            {
                // Syntax error detected
                return false;
            }

            retValue = true;
            for (int i = 0; i < _numberOfSons; i++)
            {
                // Sons are added before this node's item, which gives postfix order. &= evaluates
                // both sides, so every son is still built after one fails.
                retValue &= _sons[i].BuildExpression(expression);
            }

            if (_rpnItem != null)
            {
                expression.AddRpnItem(_rpnItem);
                EngineLog.AddMessage(EngineLogClass.KnowledgeBase, _descriptor);
            }

            return retValue;
        }

        public int NodeCount()
        {
            int totalCount = 0;
            for (int i = 0; i < _sons.Count; i++)
            {
                totalCount += _sons[i].NodeCount();
            }

            // The +1 counts this node itself, so a leaf returns 1.
            return totalCount + 1;
        }

        public bool Validate()
        {
            // This is an exact type match, so any syntax-error node anywhere in the tree makes
            // validation fail.
            if (this.GetType().Equals(typeof(RpnBuilderTreeNodeSyntaxErrorDetected)))
                return false;

            if (_numberOfSons != _sons.Count)
                return false;

            for (int i = 0; i < _sons.Count; i++)
            {
                if (!_sons[i].Validate())
                    return false;
            }

            return true;
        }

        public RpnBuilderTreeNode Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public int NumberOfSons
        {
            get { return _numberOfSons; }
            set { _numberOfSons = value; }
        }

        public Engine.Drivers.RpnItem RpnItem
        {
            get { return _rpnItem; }
            set { _rpnItem = value; }
        }

        public int Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public string Descriptor
        {
            get { return _descriptor; }
            set { _descriptor = value; }
        }

    }

    public class RpnBuilderTreeNodeSyntaxErrorDetected : RpnBuilderTreeNode
    {
        public RpnBuilderTreeNodeSyntaxErrorDetected(int numberOfSons) :
            base(null)
        {
            Descriptor = StringTable.ReadString(23488);
            NumberOfSons = numberOfSons;
            // No other node can outrank Int32.MaxValue, so later inserts that reach this node
            // descend into it instead of replacing it.
            Priority = Int32.MaxValue;
            RpnItem = null;
        }

    }

}
