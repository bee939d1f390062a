namespace Ixvoto.DataAcquisition.DriverGenerator.CustomControls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ixvoto.Common;
    
    /// <summary>
    /// Labeled combo box.
    /// </summary>
    public class LabeledComboBox : UserControl
    {
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Label label;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Contruct a <see cref="LabeledComboBox"/>.
        /// </summary>
        public LabeledComboBox()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so the designer setup raises no
            // change events.
            this.comboBox.SelectedIndexChanged +=new System.EventHandler(comboBox_SelectedIndexChanged);
        }
        
        /// <summary>
        /// Release all resources
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer-generated components container is disposed here, before the base
            // control is disposed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(4, 4);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(121, 21);
            this.comboBox.TabIndex = 0;
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(131, 7);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(35, 13);
            this.label.TabIndex = 1;
            this.label.Text = "label";
            // 
            // LabeledComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Controls.Add(this.comboBox);
            this.Name = "LabeledComboBox";
            this.Size = new System.Drawing.Size(172, 31);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Text of the label.
        /// </summary>
        public string Label
        {
            get { return this.label.Text; }
            set { 
            	this.label.Text = value;
            }
        }

        /// <summary>
        /// Current text of combo.
        /// </summary>
        public string ComboBoxText
        {
            // Text holds the selected item's text, or the typed text when no item is selected.
            get { return this.comboBox.Text;}
        }
        
        /// <summary>
        /// Combo box contained.
        /// </summary>
        public ComboBox ComboBox
        {
                        
            get { return this.comboBox;}
        }
        
        /// <summary>
        /// Items of the combo box.
        /// </summary>
        public ComboBox.ObjectCollection Items
        {
            get { return this.comboBox.Items;}
        }
        
        /// <summary>
        /// Selected item of the combo box.
        /// </summary>
        public object SelectedItem
        {
            get {return this.comboBox.SelectedItem;}
            set {this.comboBox.SelectedItem = value;}
        }
        
        /// <summary>
        /// Event fired on combo box changed.
        /// </summary>
        public event EventHandler<Ixvoto.Common.EventArgs<string>> ComboBoxChanged;
    
        void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            doChanged();
        }
        
        private void doChanged()
        {
            // The handler is checked for null so that nothing is raised when no one has
            // subscribed. The event passes ComboBoxText as its value.
            if (ComboBoxChanged != null)
                ComboBoxChanged(this, new Ixvoto.Common.EventArgs<string>(ComboBoxText));
        }
    }
}
