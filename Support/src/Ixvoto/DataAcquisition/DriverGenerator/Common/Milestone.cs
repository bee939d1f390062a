/*
 * A notification that marks progress rather than failure: both constructors pass the description
 * and any extra string arguments straight to Notification, IsError is fixed at false, and
 * TypeDescription supplies a constant tag.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public class Milestone : Notification
    {
        #region Constants
        private const string MILESTONE_STRING = "MILESTONE";
        #endregion

        #region Constructors

        public Milestone(string milestoneDescription)
            : base(milestoneDescription) { }

        public Milestone(
            string milestoneDescription,
            params string[] arg)
            : base(milestoneDescription, arg) { }
        #endregion

        #region Public Members
        /// <summary>
        /// Always false, so milestones never count as errors.
        /// </summary>
        public override bool IsError
        {
            get { return false; }
        }
        #endregion

        #region Protected Members
        protected override string TypeDescription
        {
            get { return MILESTONE_STRING; }
        } 
        #endregion
    }
}
