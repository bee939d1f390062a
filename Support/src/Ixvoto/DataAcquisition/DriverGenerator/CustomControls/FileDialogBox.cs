namespace Ixvoto.DataAcquisition.DriverGenerator.CustomControls
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using Ixvoto.Common;
   using Support;

   /// <summary>
   /// A file dialog box custom control utilized for selecting files or directories.
   /// </summary>
   public class FileDialogBox : UserControl
   {
      #region Event Declarations.
      /// <summary>
      /// A custom event that is raised when the user interacts with the file dialog box.
      /// </summary>
      public event EventHandler<EventArgs<String>> FileSelection;
      #endregion

      #region Field Declarations.
      /// <summary>
      /// The mode of the file dialog box.
      /// </summary>
      private FileDialogMode mode;

      /// <summary>
      /// The button that opens the dialog box.
      /// </summary>
      private System.Windows.Forms.Button browseButton;

      /// <summary>
      /// The text box holding the selected file or directory name.
      /// </summary>
      private System.Windows.Forms.TextBox fileNameTextBox;

      /// <summary>
      /// The components container.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      #endregion

      #region Constructors.
      /// <summary>
      /// Initializes a new instance of the <see cref="FileDialogBox"/> class.
      /// </summary>
      public FileDialogBox()
      {
         InitializeComponent();
      }
      #endregion

      #region Property Definitions.
      /// <summary>
      /// Gets or sets the text displayed on the button.
      /// </summary>
      public String ButtonName
      {
         get { return this.browseButton.Text; }
         set { this.browseButton.Text = value; }
      }

      /// <summary>
      /// Gets or sets the contents of the text box.
      /// </summary>
      /// <remarks>
      /// This represents the name of the file or directory selected.
      /// </remarks>
      public String FileName
      {
         get { return this.fileNameTextBox.Text; }
         // Setting the path directly does not raise FileSelection; only a confirmed dialog does.
         set { this.fileNameTextBox.Text = value; }
      }

      /// <summary>
      /// Gets or sets the mode of this instance (ie. show either an open or
      /// save file dialog box).
      /// </summary>
      public FileDialogMode Mode
      {
         get { return this.mode; }
         // Changing the mode takes effect on the next browse click; nothing shown at the time is
         // updated.
         set { this.mode = value; }
      }
      #endregion

      #region Event Handlers.
      /// <summary>
      /// Responds to the click on the browse button.
      /// </summary>
      /// <param name="sender">The object that raised the event.</param>
      /// <param name="e">An EventArgs instance containing any relevant data.</param>
      /// <remarks>
      /// This method responds by displaying the file or folder dialog box
      /// and raising a FileSelection event.
      /// </remarks>
      private void OnBrowseButtonClick(Object sender, EventArgs e)
      {
         FileDialog fileDialog;
         FolderBrowserDialog folderDialog = null;
         switch (Mode)
         {
            case FileDialogMode.FileLoad:
               fileDialog = new OpenFileDialog();
               break;
            case FileDialogMode.FileSave:
               fileDialog = new SaveFileDialog();
               break;
            case FileDialogMode.FolderBrowser:
               folderDialog = new FolderBrowserDialog();
               // The folder mode sets fileDialog explicitly so the variable is definitely assigned
               // on every path reaching the checks below.
               fileDialog = null;
               break;
            default:
               // Any Mode value outside the three handled cases fails here before a dialog is
               // shown, including values cast from an integer.
               throw new Exception(StringTable.ReadString(215158));
         }

         // Only one of the two dialogs is created per click, so at most one is shown. The text box
         // and event are updated only on OK; cancelling leaves the previous path in place and
         // raises nothing.
         if (fileDialog != null && fileDialog.ShowDialog() == DialogResult.OK)
         {
            this.fileNameTextBox.Text = fileDialog.FileName;
            // The event carries the text box contents just written, so listeners see the same path
            // that FileName now returns.
            this.OnFileSelection(this.fileNameTextBox.Text);
         }
         if (folderDialog != null && folderDialog.ShowDialog() == DialogResult.OK)
         {
            this.fileNameTextBox.Text = folderDialog.SelectedPath;
            this.OnFileSelection(this.fileNameTextBox.Text);
         }
      }
      #endregion

      #region Helper Methods.
      /// <summary>
      /// Raises the FileSelection event.
      /// </summary>
      /// <param name="fileName">The name of the file selected.</param>
      private void OnFileSelection(String fileName)
      {
         // With no subscribers the event field is null, so raising it without this check would
         // throw.
         if (this.FileSelection != null)
         {
            this.FileSelection(this, new EventArgs<String>(fileName));
         }
      }

      /// <summary>
      /// Releases the unmanaged resources used by the control
      /// and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing">
      /// true to release both managed and unmanaged resources; false to release
      /// only unmanaged resources.
      /// </param>
      protected override void Dispose(Boolean disposing)
      {
         // Only the designer container is disposed here; the button and text box are released
         // through the base control's child collection.
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Initializes the components controlled by this class.
      /// </summary>
      private void InitializeComponent()
      {
         this.browseButton = new System.Windows.Forms.Button();
         this.fileNameTextBox = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // browseButton
         // 
         this.browseButton.Location = new System.Drawing.Point(318, 3);
         this.browseButton.Name = StringTable.ReadString(215273);
         this.browseButton.Size = new System.Drawing.Size(75, 20);
         this.browseButton.TabIndex = 10;
         this.browseButton.Text = StringTable.ReadString(215302);
         this.browseButton.UseVisualStyleBackColor = true;
         this.browseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
         // 
         // fileNameTextBox
         // 
         this.fileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
         this.fileNameTextBox.Location = new System.Drawing.Point(3, 3);
         this.fileNameTextBox.Name = StringTable.ReadString(215311);
         this.fileNameTextBox.Size = new System.Drawing.Size(309, 20);
         this.fileNameTextBox.TabIndex = 9;
         this.fileNameTextBox.Text = StringTable.ReadString(215334);
         // 
         // FileDialogBox
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.browseButton);
         this.Controls.Add(this.fileNameTextBox);
         this.Name = StringTable.ReadString(215343);
         this.Size = new System.Drawing.Size(398, 26);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
   }
}
