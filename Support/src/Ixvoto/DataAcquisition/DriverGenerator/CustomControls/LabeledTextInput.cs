using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.CustomControls
{
    /// <summary>
    /// A custom user input control that provides a custom label and an input (single line text box)
    /// </summary>
    public class LabeledTextInput : UserControl
    {
        private System.Windows.Forms.TextBox _inputTextBox;
        private System.Windows.Forms.Label _labelTextBox;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The event hookup must follow InitializeComponent, because the text box does not exist
        /// until that method creates it.
        /// </summary>
        public LabeledTextInput()
        {
            // set up the child controls when the instance is created
            InitializeComponent();

            // attach to the input box that a change has occured from the user
            _inputTextBox.TextChanged += new EventHandler(_inputTextBox_TextChanged);
        }

        /// <summary>
        /// Method to dispose object and its resources
        /// </summary>
        /// <param name="disposing">True if the object is being disposed</param>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WinForm Designer initialization method
        /// </summary>
        private void InitializeComponent()
        {
            this._inputTextBox = new System.Windows.Forms.TextBox();
            this._labelTextBox = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // configure the text box
            this._inputTextBox.Location = new System.Drawing.Point(4, 4);
            this._inputTextBox.Name = "_inputTextBox";
            this._inputTextBox.Size = new System.Drawing.Size(100, 20);
            this._inputTextBox.TabIndex = 0;
        
            // configure the label field
            this._labelTextBox.AutoSize = true;
            this._labelTextBox.Location = new System.Drawing.Point(110, 7);
            this._labelTextBox.Name = "_labelTextBox";
            this._labelTextBox.Size = new System.Drawing.Size(35, 13);
            this._labelTextBox.TabIndex = 1;
            this._labelTextBox.Text = "label";

            // configure the overview control
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelTextBox);
            this.Controls.Add(this._inputTextBox);
            this.Name = "LabeledTextInput";
            this.Size = new System.Drawing.Size(150, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gets or sets the label text that is displayed at the right of the text input box
        /// </summary>
        public string Label
        {
            get { return _labelTextBox.Text; }
            // The label has AutoSize set, so its width follows the text assigned here.
            set { _labelTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the contents of the text of the input box
        /// </summary>
        public string FieldText
        {
            get { return _inputTextBox.Text; }
            // Setting the text in code also raises TextChanged, so FieldTextChanged fires for
            // assignments from code as well as for typing.
            set { _inputTextBox.Text = value; }
        }
        
        /// <summary>
        /// Occurs when the contents of a field have changed
        /// </summary>
        public event EventHandler<EventArgs<string>> FieldTextChanged;

        /// <summary>
        /// Wire handler to relay the input box change event
        /// </summary>
        /// <param name="sender">The originating object</param>
        /// <param name="e">The generalized event arguments</param>
        void _inputTextBox_TextChanged(object sender, EventArgs e)
        {
            // raise our notification
            OnFieldTextChanged();
        }

        /// <summary>
        /// Notification method to relay the field text has changed
        /// </summary>
        void OnFieldTextChanged()
        {
            // With no subscribers the event is null, and this check skips raising it. The argument
            // carries the text as it is at the moment of the change.
            if (FieldTextChanged != null)
                FieldTextChanged(this, new EventArgs<string>(FieldText));
        }
    }
}
