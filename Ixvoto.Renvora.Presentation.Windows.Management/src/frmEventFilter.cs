/*
 * A modal dialog that picks the date range of the event list. The two pickers hold the range
 * themselves, so StartDateFilter and EndDateFilter read and write the controls directly. The
 * caller may set them before showing the dialog and reads them back after DialogResult.OK.
 * Pressing OK checks the order through the management form, which the caller must set in Managment
 * beforehand.
 */
using System;
using System.Windows.Forms;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// The date filter of the event list: the first and the last moment of the events shown, both
    /// included. OK is taken only when the start is not after the end.
    /// </summary>
    public class frmEventFilter : System.Windows.Forms.Form
    {
        #region Private attributes

        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Set by the caller before the dialog is shown; it is used only to report a start later
        /// than the end.
        /// </summary>
        private frmManagement _managment = null;

        #endregion

        #region Public properties

        /// <summary>
        /// The management form: it shows the errors.
        /// </summary>
        public frmManagement Managment
        {
            get { return _managment; }
            set { _managment = value; }
        }

        /// <summary>
        /// The first moment of the events shown; today at midnight unless set.
        /// </summary>
        public DateTime StartDateFilter
        {
            // No copy is kept, so the value is always what the picker shows at the moment of
            // reading.
            get { return dtpStartDate.Value; }
            set { dtpStartDate.Value = value; }
        }

        /// <summary>
        /// The last moment of the events shown; now unless set.
        /// </summary>
        public DateTime EndDateFilter
        {
            get { return dtpEndDate.Value; }
            set { dtpEndDate.Value = value; }
        }

        #endregion

        #region Constructors

        public frmEventFilter()
        {
            this.InitializeComponent();
            // The defaults need the pickers that InitializeComponent creates. Opened at 14:30, the
            // range is 00:00:00 to 14:30:00 of the same day.
            dtpStartDate.Value = DateTime.Today;
            dtpEndDate.Value = DateTime.Now;
        }

        #endregion

        #region Private events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The comparison is strict, so an equal start and end is accepted. The message is
            // built from the two labels, giving "From > To", and the dialog stays open for a
            // correction.
            if (StartDateFilter > EndDateFilter)
            {
                _managment.ShowError(lblStartDate.Text + " > " + lblEndDate.Text);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Windows Form Designer Generated Code

        /// <summary>
        /// AcceptButton and CancelButton route Enter and Esc to the two click handlers, and the
        /// custom format lets the user set seconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(12, 15);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(60, 20);
            this.lblStartDate.Text = "From";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(78, 12);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(210, 20);
            this.dtpStartDate.TabIndex = 0;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Location = new System.Drawing.Point(12, 45);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(60, 20);
            this.lblEndDate.Text = "To";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(78, 42);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(210, 20);
            this.dtpEndDate.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(132, 78);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(213, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmEventFilter
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 113);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEventFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Renvora Management";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
