using Ixvoto.Common;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A piece of work to run later, e.g. when an <see cref="Awaker"/> rings.
    /// </summary>
    public class Activity
    {
        private readonly Procedure _procedure;

        public Activity(Procedure procedure)
        {
            _procedure = procedure;
        }

        public void Run()
        {
            _procedure();
        }
    }
}
