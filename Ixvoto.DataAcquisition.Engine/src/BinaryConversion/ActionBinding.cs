/*
 * Adapts a delegate on TTarget into a driver binding: Matches runs the action on the target and
 * returns true only when an action was supplied and the target is a TTarget. The parts and index
 * passed in are kept by the base class.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace BinaryConversion
{
    internal class ActionBinding<TTarget> : DriverBinding where TTarget : class, new()
    {
        private readonly Action<TTarget> _action;

        public ActionBinding(DriverParts parts, int index, Action<TTarget> action)
            : base(parts, index)
        {
            _action = action;
        }

        public override bool Matches(object target)
        {
            return InvokeAction(target);
        }

        private bool InvokeAction(object target)
        {
            if (_action == null)
            {
                return false;
            }

            TTarget typedTarget = target as TTarget;
            if (typedTarget != null)
            {
                _action(typedTarget);
                return true;
            }

            // A target of another type is not handled, and the action does not run.
            return false;
        }
    }
}
