/*
 * Dialog that turns a chosen clear bios file into an encrypted file at the same path with the
 * encrypted extension. The path is typed or picked with the browse button. The target is
 * overwritten only after the user confirms. CryptoHelper.EncryptFile does the work, and its
 * Boolean result picks the info or the error message.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Ixvoto.BiosUpdater.Configurator {

	/// <summary>
	/// Creates a bios update file (.ehx) from a clear bios file (.shx), beside it and with the
	/// same name
	/// </summary>
	public class EncryptFileForm : Form {

		private readonly TextBox textBoxClearFilename = new TextBox();
		private readonly Button buttonBrowseFile = new Button();
		private readonly Button buttonEncrypt = new Button();

		public EncryptFileForm() {
			Text = "Encrypt bios file";
			ClientSize = new System.Drawing.Size(420, 70);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			textBoxClearFilename.SetBounds(10, 10, 360, 20);
			buttonBrowseFile.SetBounds(375, 8, 35, 23);
			buttonBrowseFile.Text = "...";
			buttonBrowseFile.Click += buttonBrowseFile_Click;
			buttonEncrypt.SetBounds(310, 40, 100, 23);
			buttonEncrypt.Text = "Encrypt";
			buttonEncrypt.Click += buttonEncrypt_Click;
			Controls.AddRange(new Control[] { textBoxClearFilename, buttonBrowseFile, buttonEncrypt });
		}

		private void buttonBrowseFile_Click(object sender, EventArgs e) {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = CommonSettings.CLEAR_FILE_FILTER;
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					textBoxClearFilename.Text = dialog.FileName;
				}
			}
		}

		private void buttonEncrypt_Click(object sender, EventArgs e) {
			String clearFile = textBoxClearFilename.Text;
			// An empty or missing path stops here with the no-file error, so EncryptFile only
			// receives a path that existed at this check.
			if (!File.Exists(clearFile)) {
				UIElements.ShowError(this, DictionaryConstants.ERR_NO_FILE);
				return;
			}
			// ChangeExtension replaces only the last extension, so "C:\bios\v2.shx" keeps its
			// folder and "v2" name.
			String cryptedFile = Path.ChangeExtension(clearFile, CommonSettings.CRYPTED_FILE_EXTENSION);
			// Thanks to the short-circuit &&, the question is asked only when the target exists;
			// any answer but Yes returns before anything is written.
			if (File.Exists(cryptedFile)
				&& MessageBox.Show(this, String.Format(DictionaryConstants.DESTINATION_FILE_ALREADY_EXIST, cryptedFile), DictionaryConstants.FILE_EXISTS,
								   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
				return;
			}
			// EncryptFile traces its own exception; this branch only tells the user.
			if (CryptoHelper.EncryptFile(clearFile, cryptedFile)) {
				UIElements.ShowInfo(this, String.Format(DictionaryConstants.ENCRYPTED_FILE_WAS_CREATED, cryptedFile));
			}
			else {
				UIElements.ShowError(this, DictionaryConstants.ERR_FILE_WRITE);
			}
		}

	}

}
