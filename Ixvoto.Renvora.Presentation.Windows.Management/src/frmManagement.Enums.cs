using System;
using System.Windows.Forms;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    public partial class frmManagement : Form
    {
        #region  *** Private Enums ***
        //*********************************************************************

        /// <summary>
        /// Property pages
        /// </summary>
        private enum PageIndex
        {
            /// <summary>
            /// Members take values 0 to 5 in declaration order, so reordering them changes the
            /// value each page maps to.
            /// </summary>
            Service,
            General,
            Networks,
            FieldBus,
            DataBase,
            SoftwareLicense
        }

        /// <summary>
        /// Action status
        /// </summary>
        private enum ActionStatus
        {
            /// <summary>
            /// None is 0, so an ActionStatus field that is never assigned reads as None.
            /// </summary>
            None,
            Running,
            Succeeded,
            Failed,
            Skipped,
            Initial = None
        }

        /// <summary>
        /// initializing actions the buttons (Enable)
        /// </summary>
        private enum InitAction
        {
            /// <summary>
            /// disable all (default)
            /// </summary>
            DisableAll,

            /// <summary>
            /// button number 1 = 'Start' 
            /// </summary>
            EnableStart,

            /// <summary>
            /// button number 1 = 'Stop' 
            /// </summary>
            EnableStop,        
        }

        /// <summary>
        /// button actions numbers
        /// </summary>
        private enum ActionIndex
        {
            /// <summary>
            /// Action1 to Action5 take values 0 to 4, so an action number can be used directly as a
            /// zero-based index.
            /// </summary>
            Action1,
            Action2,
            Action3,
            Action4,
            Action5,
        }

        /// <summary>
        /// Sort columns
        /// </summary>
        private enum EventLogItemSortColumn
        {
            /// <summary>
            /// None is set to -1 so that Type, Date and Description get 0, 1 and 2, presumably
            /// matching the event log list column order.
            /// </summary>
            None = -1,
            Type,
            Date,
            Description
        }

        /// <summary>
        /// sort type
        /// </summary>
        private enum EventLogItemSortType
        {
            /// <summary>
            /// None is 0, so a sort type that is never set means the list is unsorted.
            /// </summary>
            None,
            Ascending,
            Descending
        }
        #endregion *** Private Enums ***
    }
}
