using System.Windows.Forms;

namespace Ixvoto.Renvora.Presentation.Windows.Monitor
{
    /// <summary>
    /// A notice shown while the program waits for something, such as the connection to SQL
    /// Server. It has no buttons: the caller hides and disposes it.
    /// </summary>
    public class frmMessage : System.Windows.Forms.Form
    {
        #region Private attributes

        private System.Windows.Forms.Label lblMessage;

        #endregion

        #region Public properties

        /// <summary>
        /// The caption of the notice.
        /// </summary>
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// The text of the notice.
        /// </summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        #endregion

        #region Constructors

        public frmMessage()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Windows Form Designer Generated Code

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmMessage
            // 
            this.ClientSize = new System.Drawing.Size(360, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
