/*
 * A log-in dialog that lets in only the administrator account. The constructor fills in that user
 * name, and OK passes both boxes to Login. Login refuses any other name before the authentication
 * manager is reached. On success the dialog closes with DialogResult.OK. A refusal shows a
 * translated message and clears the password, and an exception is traced and shown; both messages
 * go through the management form, which must be set in Managment before OK is pressed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Ixvoto.Business;
using Ixvoto.BusinessObjects.Authentication;
using DictionaryConstants = Ixvoto.Constants.DictionaryConstants;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Constants;
using Ixvoto.Trace;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    /// <summary>
    /// The log-in of the management. Only the administrator account is let in: OK closes the
    /// dialog with DialogResult.OK once the user name is the administrator's and the
    /// authentication manager accepts the password; a refused log-in keeps the dialog open.
    /// </summary>
    public class frmLogin : System.Windows.Forms.Form
    {
        #region Private attributes

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Its CultureCode chooses the language of the refusal message, and its ShowError shows
        /// both refusals and exceptions.
        /// </summary>
        private frmManagement _managment = null;

        #endregion

        #region Public properties

        /// <summary>
        /// The management form: its culture gives the texts and it shows the errors.
        /// </summary>
        public frmManagement Managment
        {
            get { return _managment; }
            set { _managment = value; }
        }

        #endregion

        #region Constructors

        public frmLogin()
        {
            this.InitializeComponent();
            // This must come after InitializeComponent, which creates the text box.
            txtUserName.Text = RenvoraConstants.ADMINISTRATOR;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Checks the typed account: true for the administrator with the right password.
        /// </summary>
        public bool Login(string userName, string password)
        {
            IUser user;

            // The string comparison is exact and case-sensitive, so a name that differs from the
            // administrator's only in case is refused here.
            if (userName != RenvoraConstants.ADMINISTRATOR)
            {
                return false;
            }

            // The manager type is set on every call, before Instance is read. The user that comes
            // out of Login is not used; only an Ok result counts.
            AuthenticationManager.Type = ManagerType.Renvora;
            return AuthenticationManager.Instance.Login(userName, password, out user) == AuthenticationResults.Ok;
        }

        #endregion

        #region Private events

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block puts the default cursor back on every path, including the
                // return after a successful log-in.
                Cursor.Current = Cursors.WaitCursor;
                if (Login(txtUserName.Text, txtPassword.Text))
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                // DialogResult is left unset, so the dialog stays open. The password is cleared
                // and focused so the next attempt starts empty.
                _managment.ShowError(DictionaryFacade.GetDictionaryItem(_managment.CultureCode, (int)DictionaryModuleType.Renvora, DictionaryConstants.USERNAME_AND_OR_PASSWORD_ARE_WRONG_1));
                txtPassword.Text = string.Empty;
                txtPassword.Focus();
            }
            catch (Exception ex)
            {
                // An exception is traced with this method's name, and its message is shown; the
                // dialog stays open.
                Tracer.Trace(TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);
                _managment.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Windows Form Designer Generated Code

        private void InitializeComponent()
        {
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(12, 15);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(90, 20);
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(108, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 20);
            this.txtUserName.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 45);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(108, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.TabIndex = 1;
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
            // frmLogin
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 113);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Renvora Management";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
