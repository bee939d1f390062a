/*
 * A Windows Forms tool that reads a device setup from text files in a chosen folder, shows it in
 * three tree views, and writes selected parts into two SQL Server databases. Reading fills the
 * network tree from Setup.Tlv and the per-device alarm files. It fills the recipients and
 * intervals trees from FAX200.INI, and also fills three lists indexed by device address. Writing
 * reads only those trees and lists, never the files, so the node names, tags and texts set while
 * reading are what the import methods depend on. New rows get the current maximum ID plus one, and
 * most errors are shown in a message box and then skipped.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;

namespace Ixvoto.Renvora.Migration200
{
	public class MainUI : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.ImageList imageListNet;
		private System.Windows.Forms.Button btnWrite;
		/// <summary>
		/// Under the NETWORK root, each child is one device, named by its decimal address;
		/// ImportNetworkConfiguration reads its text, tag and child nodes back.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewNetwork;
		private System.Windows.Forms.ProgressBar progressBarNetwork;
		/// <summary>
		/// Base folder for every file read; both loaders append their file names to this text with
		/// a backslash.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxTlv;
		private System.Windows.Forms.OpenFileDialog openFileDialogTlv;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Panel panelOptions;
		/// <summary>
		/// Together with checkBoxAlarmClasses and checkBoxRecipients, this decides which import
		/// steps btnWrite_Click runs.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxNetwork;
		private System.Windows.Forms.Label labelOptions;
		private System.Windows.Forms.CheckBox checkBoxRecipients;
		/// <summary>
		/// Holds KEY_n recipient nodes, each with a PHYS_n child and a TEL_n grandchild; all three
		/// share the same n.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewRecipients;
		/// <summary>
		/// Holds INTERVAL_i nodes numbered from 1, each tagged with the raw interval string that
		/// ImportIntervalsToDB parses again.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewIntervals;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogTLV;
		private System.Windows.Forms.CheckBox checkBoxAlarmClasses;
		/// <summary>
		/// The config database is used for VirtualInstruments and VirtualResources lookups, and the
		/// acquired database for intervals, destinations, alarm classes and GetMaxID with typeDB 1.
		/// Both come from the connectionStrings of the application configuration.
		/// </summary>
		private string _connectStringConfig = System.Configuration.ConfigurationManager.ConnectionStrings["ConfigDB"].ConnectionString;
		private string _connectStringAcquired = System.Configuration.ConfigurationManager.ConnectionStrings["AcquiredDB"].ConnectionString;
		/// <summary>
		/// After a load it holds exactly 256 entries, one per address 0 to 255, so the list index
		/// is the device address; an entry is the N= name, or empty when the section has no name or
		/// is absent.
		/// </summary>
		private ArrayList _deviceNameList;
		/// <summary>
		/// Boxed ints per address: 1 when mP=10 and TP=16, 2 when mP=10 and TP=17, otherwise 0.
		/// Readers unbox them with (int).
		/// </summary>
		private ArrayList _deviceTypeList;
		/// <summary>
		/// Per address, the A= value as an int, or 255 when the section has none. ManagementEwtv280
		/// looks for entries equal to a type-2 address.
		/// </summary>
		private ArrayList _deviceEwtv280AddressList;

		public MainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUI));
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("RENVORA 200 NETWORK", 14, 14);
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("RECIPIENTS", 12, 12);
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("INTERVALS", 16, 16);
			this.imageListNet = new System.Windows.Forms.ImageList(this.components);
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			this.treeViewNetwork = new System.Windows.Forms.TreeView();
			this.progressBarNetwork = new System.Windows.Forms.ProgressBar();
			this.textBoxTlv = new System.Windows.Forms.TextBox();
			this.openFileDialogTlv = new System.Windows.Forms.OpenFileDialog();
			this.btnOpen = new System.Windows.Forms.Button();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.checkBoxRecipients = new System.Windows.Forms.CheckBox();
			this.labelOptions = new System.Windows.Forms.Label();
			this.checkBoxNetwork = new System.Windows.Forms.CheckBox();
			this.treeViewRecipients = new System.Windows.Forms.TreeView();
			this.treeViewIntervals = new System.Windows.Forms.TreeView();
			this.folderBrowserDialogTLV = new System.Windows.Forms.FolderBrowserDialog();
			this.checkBoxAlarmClasses = new System.Windows.Forms.CheckBox();
			this.panelOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListNet
			// 
			this.imageListNet.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNet.ImageStream")));
			this.imageListNet.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListNet.Images.SetKeyName(0, "");
			this.imageListNet.Images.SetKeyName(1, "");
			this.imageListNet.Images.SetKeyName(2, "");
			this.imageListNet.Images.SetKeyName(3, "");
			this.imageListNet.Images.SetKeyName(4, "");
			this.imageListNet.Images.SetKeyName(5, "");
			this.imageListNet.Images.SetKeyName(6, "");
			this.imageListNet.Images.SetKeyName(7, "");
			this.imageListNet.Images.SetKeyName(8, "");
			this.imageListNet.Images.SetKeyName(9, "");
			this.imageListNet.Images.SetKeyName(10, "");
			this.imageListNet.Images.SetKeyName(11, "");
			this.imageListNet.Images.SetKeyName(12, "");
			this.imageListNet.Images.SetKeyName(13, "");
			this.imageListNet.Images.SetKeyName(14, "T0047.ico");
			this.imageListNet.Images.SetKeyName(15, "ARW08RT.ICO");
			this.imageListNet.Images.SetKeyName(16, "Intervals.ico");
			this.imageListNet.Images.SetKeyName(17, "PointBlack.ico");
			this.imageListNet.Images.SetKeyName(18, "PointBlue.ico");
			this.imageListNet.Images.SetKeyName(19, "DeviceOut.ico");
			this.imageListNet.Images.SetKeyName(20, "AlarmDelay.ico");
			this.imageListNet.Images.SetKeyName(21, "ewtv280.ico");
			this.imageListNet.Images.SetKeyName(22, "ewtv280out.ico");
			this.imageListNet.Images.SetKeyName(23, "ewtv270.ico");
			this.imageListNet.Images.SetKeyName(24, "ewtv270out.ico");
			this.imageListNet.Images.SetKeyName(25, "DigInput.ico");
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(556, 53);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(190, 23);
			this.btnLoad.TabIndex = 1;
			this.btnLoad.Text = @"Read Renvora 200 Configuration";
			this.btnLoad.UseVisualStyleBackColor = true;
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnWrite
			// 
			this.btnWrite.Location = new System.Drawing.Point(556, 226);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(190, 23);
			this.btnWrite.TabIndex = 2;
			this.btnWrite.Text = @"Import Renvora 200 Configuration";
			this.btnWrite.UseVisualStyleBackColor = true;
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// treeViewNetwork
			// 
			this.treeViewNetwork.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeViewNetwork.ImageIndex = 0;
			this.treeViewNetwork.ImageList = this.imageListNet;
			this.treeViewNetwork.Location = new System.Drawing.Point(12, 53);
			this.treeViewNetwork.Name = "treeViewNetwork";
			treeNode1.ImageIndex = 14;
			treeNode1.Name = "NETWORK";
			treeNode1.SelectedImageIndex = 14;
			treeNode1.Text = "RENVORA 200 NETWORK";
			treeNode1.ToolTipText = "RENVORA 200 NETWORK";
			this.treeViewNetwork.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
						 treeNode1});
			this.treeViewNetwork.SelectedImageIndex = 0;
			this.treeViewNetwork.ShowNodeToolTips = true;
			this.treeViewNetwork.Size = new System.Drawing.Size(301, 416);
			this.treeViewNetwork.TabIndex = 0;
			// 
			// progressBarNetwork
			// 
			this.progressBarNetwork.Location = new System.Drawing.Point(556, 255);
			this.progressBarNetwork.Name = "progressBarNetwork";
			this.progressBarNetwork.Size = new System.Drawing.Size(190, 23);
			this.progressBarNetwork.TabIndex = 3;
			this.progressBarNetwork.Visible = false;
			// 
			// textBoxTlv
			// 
			this.textBoxTlv.Location = new System.Drawing.Point(12, 12);
			this.textBoxTlv.Name = "textBoxTlv";
			this.textBoxTlv.Size = new System.Drawing.Size(409, 20);
			this.textBoxTlv.TabIndex = 4;
			this.textBoxTlv.Text = @"C:\Renvora";
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(427, 12);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(119, 20);
			this.btnOpen.TabIndex = 5;
			this.btnOpen.Text = "Select Renvora Folder";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// panelOptions
			// 
			this.panelOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelOptions.Controls.Add(this.checkBoxAlarmClasses);
			this.panelOptions.Controls.Add(this.checkBoxRecipients);
			this.panelOptions.Controls.Add(this.labelOptions);
			this.panelOptions.Controls.Add(this.checkBoxNetwork);
			this.panelOptions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panelOptions.Location = new System.Drawing.Point(556, 92);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(190, 117);
			this.panelOptions.TabIndex = 6;
			// 
			// checkBoxRecipients
			// 
			this.checkBoxRecipients.AutoSize = true;
			this.checkBoxRecipients.Enabled = false;
			this.checkBoxRecipients.Location = new System.Drawing.Point(21, 89);
			this.checkBoxRecipients.Name = "checkBoxRecipients";
			this.checkBoxRecipients.Size = new System.Drawing.Size(76, 17);
			this.checkBoxRecipients.TabIndex = 3;
			this.checkBoxRecipients.Text = "Recipients";
			this.checkBoxRecipients.UseVisualStyleBackColor = true;
			// 
			// labelOptions
			// 
			this.labelOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptions.Location = new System.Drawing.Point(18, 15);
			this.labelOptions.Name = "labelOptions";
			this.labelOptions.Size = new System.Drawing.Size(151, 25);
			this.labelOptions.TabIndex = 1;
			this.labelOptions.Text = "Import Options";
			this.labelOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBoxNetwork
			// 
			this.checkBoxNetwork.AutoSize = true;
			this.checkBoxNetwork.Checked = true;
			this.checkBoxNetwork.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxNetwork.Enabled = false;
			this.checkBoxNetwork.Location = new System.Drawing.Point(21, 43);
			this.checkBoxNetwork.Name = "checkBoxNetwork";
			this.checkBoxNetwork.Size = new System.Drawing.Size(131, 17);
			this.checkBoxNetwork.TabIndex = 0;
			this.checkBoxNetwork.Text = "Network Configuration";
			this.checkBoxNetwork.UseVisualStyleBackColor = true;
			// 
			// treeViewRecipients
			// 
			this.treeViewRecipients.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeViewRecipients.ImageIndex = 0;
			this.treeViewRecipients.ImageList = this.imageListNet;
			this.treeViewRecipients.Location = new System.Drawing.Point(319, 53);
			this.treeViewRecipients.Name = "treeViewRecipients";
			treeNode2.ImageIndex = 12;
			treeNode2.Name = "RECIPIENTS";
			treeNode2.SelectedImageIndex = 12;
			treeNode2.Text = "RECIPIENTS";
			treeNode2.ToolTipText = "RECIPIENTS";
			this.treeViewRecipients.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																							treeNode2});
			this.treeViewRecipients.SelectedImageIndex = 0;
			this.treeViewRecipients.Size = new System.Drawing.Size(227, 196);
			this.treeViewRecipients.TabIndex = 8;
			// 
			// treeViewIntervals
			// 
			this.treeViewIntervals.BackColor = System.Drawing.Color.White;
			this.treeViewIntervals.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeViewIntervals.ImageIndex = 0;
			this.treeViewIntervals.ImageList = this.imageListNet;
			this.treeViewIntervals.Location = new System.Drawing.Point(319, 255);
			this.treeViewIntervals.Name = "treeViewIntervals";
			treeNode3.ImageIndex = 16;
			treeNode3.Name = "INTERVALS";
			treeNode3.SelectedImageIndex = 16;
			treeNode3.Text = "INTERVALS";
			treeNode3.ToolTipText = "INTERVALS";
			this.treeViewIntervals.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																						   treeNode3});
			this.treeViewIntervals.SelectedImageIndex = 0;
			this.treeViewIntervals.ShowNodeToolTips = true;
			this.treeViewIntervals.Size = new System.Drawing.Size(227, 214);
			this.treeViewIntervals.TabIndex = 9;
			// 
			// checkBoxAlarmClasses
			// 
			this.checkBoxAlarmClasses.AutoSize = true;
			this.checkBoxAlarmClasses.Checked = true;
			this.checkBoxAlarmClasses.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAlarmClasses.Location = new System.Drawing.Point(21, 66);
			this.checkBoxAlarmClasses.Name = "checkBoxAlarmClasses";
			this.checkBoxAlarmClasses.Size = new System.Drawing.Size(147, 17);
			this.checkBoxAlarmClasses.TabIndex = 4;
			this.checkBoxAlarmClasses.Text = "EWTV 280 Alarm Classes";
			this.checkBoxAlarmClasses.UseVisualStyleBackColor = true;
			// 
			// MainUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(758, 481);
			this.Controls.Add(this.treeViewIntervals);
			this.Controls.Add(this.treeViewRecipients);
			this.Controls.Add(this.panelOptions);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.textBoxTlv);
			this.Controls.Add(this.progressBarNetwork);
			this.Controls.Add(this.btnWrite);
			this.Controls.Add(this.btnLoad);
			this.Controls.Add(this.treeViewNetwork);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Renvora 200 Migration Tool  -  Rel. 3.1.0";
			this.panelOptions.ResumeLayout(false);
			this.panelOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Opens a folder picker that starts at a fixed folder; only an OK result replaces the base
		/// folder text, so a cancel leaves the previous folder in use.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog openFileDialogTlv = new FolderBrowserDialog();
			openFileDialogTlv.SelectedPath = @"C:\Renvora";
			if (openFileDialogTlv.ShowDialog() == DialogResult.OK)
			{		
				textBoxTlv.Text = openFileDialogTlv.SelectedPath;
			}
		}

		/// <summary>
		/// The two loads are independent: the network load fills the network tree and the address
		/// lists, and the recipients load fills the other two trees.
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{		
			//Load Network Configuration
			LoadNetworkConfigurationFromTlv200();

			//Load Recipients
			LoadRecipients();

		}

		/// <summary>
		/// Writes only what the trees and address lists hold, so a load must come first. The steps
		/// run in a fixed order: network, then alarm classes, then intervals and recipients.
		/// </summary>
		private void btnWrite_Click(object sender, System.EventArgs e)
		{

			//Check TreeView Network
			TreeNode networkRoot = treeViewNetwork.Nodes["NETWORK"];
			// The designer root has no children, so writing before a load stops here. This also
			// keeps the later steps from indexing the address lists before they hold their 256
			// entries.
			if (networkRoot.GetNodeCount(false) <= 0)
			{
				MessageBox.Show("Renvora 200 configuration is empty!");
				return;
			}

			//Import Network Configuration
			if (checkBoxNetwork.Checked)
			{
				// checkBoxNetwork is created checked and disabled, and checkBoxRecipients
				// unchecked and disabled. Of the three options, only the alarm-class box can be
				// changed by the user.
				ImportNetworkConfiguration();
			}

			//Importa Alarm Classes
			if (checkBoxAlarmClasses.Checked)
			{
				ManagementEwtv280();
			}

			//Import Intervals
			if (checkBoxRecipients.Checked)
			{
				//Import Intervals
				ImportIntervalsToDB();
				// Both of these steps run only while checkBoxRecipients is checked.
				MessageBox.Show("Intervals: completed!");

				//Import Recipients
				ImportRecipientsToDB();
				MessageBox.Show("Recipiets: completed!");
			}
		}


		/// <summary>
		/// Builds the network tree in two passes over Setup.Tlv. The first pass fills the three
		/// address lists for all 256 addresses. The second pass needs the full lists, because a
		/// node may name a device at a higher address.
		/// </summary>
		private void LoadNetworkConfigurationFromTlv200()
		{
			// Lettura Dati da Renvora200
			string nodeAddress = "";
			string nodeText = "";
			string nodeTag = "";
			string TPS = "";
			string mp = "";
			string mn = "";
			string TP = "";
			string p = "";
			string Address = "";
			string Delay = "";
			string deviceName = "";
			string AlarmDelay = "";
			int iAddress = 0;
			int typeDevice = 0;

			// Impostazioni Treeview
			TreeNode inodeParent;
			TreeNode inodeChild;
			string nodeIdentifier;
			// One slot each for the keys L11, L12, L21, L22, L31 and L32; they are shown in pairs
			// under type-1 devices.
			string[] strDigMp = new string[6];
			// New lists on every load, so entries from an earlier folder never mix with the
			// current one.
			_deviceNameList = new ArrayList();
			_deviceTypeList = new ArrayList();
			_deviceEwtv280AddressList = new ArrayList();

			//Clear treeview
			treeViewNetwork.Nodes.Clear();

			//Add root node
			treeViewNetwork.Nodes.Add("NETWORK", "RENVORA 200 NETWORK", 14, 14);
			// The tree is rebuilt from scratch, and its root gets the same name, NETWORK, that
			// btnWrite_Click and ImportNetworkConfiguration look up.
			treeViewNetwork.SelectedNode = treeViewNetwork.Nodes["NETWORK"];
			inodeParent = treeViewNetwork.Nodes["NETWORK"];

			//Load Tlv Setup.Tlv
			StreamReader sRead = null;
			string TlvFilePath = @"C:\Renvora\Setup.Tlv";
			// For a folder C:\X this gives C:\X\Setup.Tlv.
			TlvFilePath = textBoxTlv.Text + @"\Setup.Tlv";
			int CounterDevage6 = 0;
			int CounterDevage1 = 0;	

			// Only IOException is caught, for example a missing file or folder; the tree then
			// keeps only its root.
			try 
			{ 
				ArrayList TlvList = new ArrayList();
				sRead = new StreamReader(TlvFilePath);
				string lineTlv = sRead.ReadLine();
				while (lineTlv != null)
				{
					// Lines are trimmed, so keys and headers are recognised at column 0 even when
					// indented in the file.
					TlvList.Add(lineTlv.Trim());
					lineTlv = sRead.ReadLine();
				}

				//1)EWTV 270, EWTV 280, T301
				for (CounterDevage6 = 0; CounterDevage6 <= 255; CounterDevage6++)
				{
					// A header is found by IndexOf, so "[5]" matches any line that contains that
					// text, not only a line equal to it.
					string strDevage6 = "[" + CounterDevage6.ToString() + "]";
					mp = string.Empty;
					TP = string.Empty;
					deviceName = string.Empty;
					typeDevice = 0;
					// 255 is the no-link value; it is kept when the section has no A= key.
					Delay = "255";
					CounterDevage1 = 0;
					while (CounterDevage1 < TlvList.Count)
					{
						string dataValue = (string)TlvList[CounterDevage1];
						CounterDevage1++;

						// Only the first matching section is used; the break below ends the search
						// for this address.
						if (dataValue.IndexOf(strDevage6) > -1)
						{
							dataValue = (string)TlvList[CounterDevage1];
							// Keys are read until the next line starting with '['. Empty lines are
							// tested first, so Substring is never called on them. The last line
							// is read too; past it the look-ahead gives an empty string.
							while ((dataValue == "" || dataValue.Substring(0, 1) != "[") && CounterDevage1 < TlvList.Count)
							{
								if (dataValue.Length > 2)
								{
									if (dataValue.Substring(0, 2) == "N=")
									{
										deviceName = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "mP=")
									{
										mp = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "TP=")
									{
										TP = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 2) == "A=")
									{
										Delay = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
								}
								CounterDevage1++;
								dataValue = CounterDevage1 < TlvList.Count ? (string)TlvList[CounterDevage1] : string.Empty;
							}

							break;
						}
					}

					// The type comes only from the mP and TP pair; for example mP=10 with TP=17
					// gives type 2, and any other pair gives 0.
					if (mp == "10" && TP == "16")
					{
						typeDevice = 1;
					}
					else if (mp == "10" && TP == "17")
					{
						typeDevice = 2;
					}

					// One entry is added per address even when no section was found, which keeps
					// list index equal to address.
					_deviceNameList.Add(deviceName.Trim());
					_deviceTypeList.Add(typeDevice);
					_deviceEwtv280AddressList.Add(Convert.ToInt32(Delay));
				}


				//2) Nodes: EWTV 270 / EWTV 280 / T301 /T302 / T303
				for (CounterDevage6 = 0; CounterDevage6 <= 255; CounterDevage6++)
				{
					// Same section scan as the first pass, with more keys; a node is added only
					// for addresses that have a section.
					string strDevage6 = "[" + CounterDevage6.ToString() + "]";
					CounterDevage1 = 0;
					while (CounterDevage1 < TlvList.Count)
					{
						string dataValue = (string)TlvList[CounterDevage1];
						CounterDevage1++;

						if (dataValue.IndexOf(strDevage6) > -1)
						{
							// These are reset per section so a device without A= or P= does not
							// inherit the previous device's link or tag.
							AlarmDelay = "0";
							Delay = "255";
							deviceName = string.Empty;
							p = string.Empty;
							strDigMp = new string[6];
							dataValue = (string)TlvList[CounterDevage1];
							while ((dataValue == "" || dataValue.Substring(0, 1) != "[") && CounterDevage1 < TlvList.Count)
							{
								if (dataValue.Length > 2)
								{
									if (dataValue.Substring(0, 2) == "N=")
									{
										deviceName = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "TPS")
									{
										TPS = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "mP=")
									{
										mp = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 2) == "M=")
									{
										mn = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "TP=")
									{
										TP = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 2) == "P=")
									{
										p = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 2) == "A=")
									{
										Delay = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "L11")
									{
										strDigMp[0] = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "L12")
									{
										strDigMp[1] = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "L21")
									{
										strDigMp[2] = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "L22")
									{
										strDigMp[3] = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "L31")
									{
										strDigMp[4] = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Substring(0, 3) == "L32")
									{
										strDigMp[5] = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
								}
								CounterDevage1++;
								dataValue = CounterDevage1 < TlvList.Count ? (string)TlvList[CounterDevage1] : string.Empty;
							}

							//Tree Node/Child
							int TPtemp = 0;
							int TPStemp = 0;
							// The type from the first pass picks the icon family: type 1 uses 23
							// and 24, type 2 uses 21 and 22, and others use 0 and 19.
							if ((int)_deviceTypeList[CounterDevage6] == 1)
							{
								TPtemp = 1;
							}
							else if ((int)_deviceTypeList[CounterDevage6] == 2)
							{
								TPStemp = 1;
							}

							nodeAddress = CounterDevage6.ToString();
							nodeText = deviceName;
							nodeTag = p;						

							//Creazione Treeview
							if (TPStemp == 1)
							{
								// A P value of "2" picks the second icon of each pair;
								// ImportNetworkConfiguration later treats the same tag "2" as
								// standby.
								if (p != "2")
								{
									inodeParent.Nodes.Add(nodeAddress, nodeText, 21, 21);
								}
								else
									inodeParent.Nodes.Add(nodeAddress, nodeText, 22, 22);
							}
							else if (TPtemp == 1)
							{
								if (p != "2")
								{
									inodeParent.Nodes.Add(nodeAddress, nodeText, 23, 23);
								}
								else
									inodeParent.Nodes.Add(nodeAddress, nodeText, 24, 24);
							}
							else if (p != "2")
							{
								inodeParent.Nodes.Add(nodeAddress, nodeText, 0, 0);
							}
							else
								inodeParent.Nodes.Add(nodeAddress, nodeText, 19, 19);

							// The tag is the raw P= value, read back as tvIntervalCode during
							// import.
							inodeParent.Nodes[nodeAddress].Tag = nodeTag;
							// Address 37 gives a tooltip starting "02:05   [MSK.REL.MODEL]:  "
							// followed by mP.M.TP and the TPS value.
							inodeParent.Nodes[nodeAddress].ToolTipText = GetAddressStringFromNumber(CounterDevage6) + "   [MSK.REL.MODEL]:  " + mp + "." + mn + "." + TP + "   -   " + TPS;		
							inodeParent.Expand();

							//Read Alarm Delay
							AlarmDelay = ReadAlarmDelayForDevice(CounterDevage6).ToString();

							//Expand Child1
							inodeChild = inodeParent.Nodes[nodeAddress];
							// The delay node's tag holds the seconds as text, which the import
							// converts back and writes only when above 0. The alarm file is opened
							// again for every device, and a read failure shows a message and
							// yields 0.
							nodeIdentifier = nodeAddress + "_CHILD_1";
							inodeChild.Nodes.Add(nodeIdentifier, AlarmDelay + "   sec", 20, 20);
							inodeChild.Nodes[nodeIdentifier].Tag = AlarmDelay;
							inodeChild.Nodes[nodeIdentifier].ToolTipText = "Alarm Delay (sec)";

							//Expand Child2
							if (Delay != "255")
							{
								// With A=37 this child shows the name stored for address 37, and
								// its tooltip reads "Address: 02:05". The tag keeps the raw A=
								// text.
								iAddress = Convert.ToInt16(Delay);
								Address = (string) _deviceNameList[iAddress];
								nodeIdentifier = nodeAddress + "_CHILD_2";
								inodeChild.Nodes.Add(nodeIdentifier, Address, 21, 21);
								inodeChild.Nodes[nodeIdentifier].Tag = Delay;
								inodeChild.Nodes[nodeIdentifier].ToolTipText = "Address: " + GetAddressStringFromNumber(iAddress);
							}
						
							//Expand EWTV 270
							if (TPtemp != 1)
								break;

							// Only type-1 devices get here; other types left the search through
							// the break above. Each key pair becomes one node shown as
							// "first/second", and a missing key leaves its side empty, since
							// concatenating a null string adds nothing.
							nodeIdentifier = nodeAddress + "_DIGIMP_1";
							inodeChild.Nodes.Add(nodeIdentifier, strDigMp[0] + "/" + strDigMp[1], 25, 25);
							inodeChild.Nodes[nodeIdentifier].Tag = "";
							inodeChild.Nodes[nodeIdentifier].ToolTipText = "";
							
							nodeIdentifier = nodeAddress + "_DIGIMP_2";
							inodeChild.Nodes.Add(nodeIdentifier, strDigMp[2] + "/" + strDigMp[3], 25, 25);
							inodeChild.Nodes[nodeIdentifier].Tag = "";
							inodeChild.Nodes[nodeIdentifier].ToolTipText = "";
							
							nodeIdentifier = nodeAddress + "_DIGIMP_3";
							inodeChild.Nodes.Add(nodeIdentifier, strDigMp[4] + "/" + strDigMp[5], 25, 25);
							inodeChild.Nodes[nodeIdentifier].Tag = "";
							inodeChild.Nodes[nodeIdentifier].ToolTipText = "";

							break;
						}
					}
				}				
			}
			catch (IOException e) 
			{ 
				// The tree keeps any nodes added before the failure.
				MessageBox.Show(e.Message.ToString());
			} 
				finally 
			{ 
				if (sRead != null) sRead.Close(); 
			}  	
		}

		/// <summary>
		/// Reads the alarm delay for one address from the folder's Alarm subfolder. Each EALM file
		/// holds 16 addresses, so the quotient picks the file and the remainder picks the section.
		/// The key "1=" gives the delay, and 0 is returned when the section or key is absent.
		/// </summary>
		private int ReadAlarmDelayForDevice(int address)
		{
			String AlarmDelay = "";

			// Address 37 gives file EALM2.Tlv and section [5], since 37 = 2 × 16 + 5.
			int ParentAddressID = address / 16;
			int ChildAddressID = address % 16;
			
			//Load Tlv EALM.Tlv
			StreamReader sRead = null;
			string TlvFilePathEALM = "";
			TlvFilePathEALM = textBoxTlv.Text + @"\Alarm\EALM" + ParentAddressID.ToString() + ".Tlv";
			int CounterDevage1 = 0;
			try 
			{
				ArrayList TlvList = new ArrayList();
				sRead = new StreamReader(TlvFilePathEALM);
				string lineTlv = sRead.ReadLine();

				while (lineTlv != null)
				{
					TlvList.Add(lineTlv.Trim());
					lineTlv = sRead.ReadLine();
				}

				string strDevage6 = "[" + ChildAddressID.ToString() + "]";
				AlarmDelay = "0";
				CounterDevage1 = 0;
				while (CounterDevage1 < TlvList.Count)
				{
					string dataValue = (string)TlvList[CounterDevage1];
					CounterDevage1++;

					if (dataValue.IndexOf(strDevage6) > -1)
					{
						dataValue = (string)TlvList[CounterDevage1];
						while ((dataValue == "" || dataValue.Substring(0, 1) != "[") && CounterDevage1 < TlvList.Count)
						{
							if (dataValue.Length > 2)
							{
								if (dataValue.Substring(0, 2) == "1=")
								{
									AlarmDelay = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
								}
							}
							CounterDevage1++;
							dataValue = CounterDevage1 < TlvList.Count ? (string)TlvList[CounterDevage1] : string.Empty;
						}
						break;
					}
				}

				// The text must be a whole number that fits in Int16; the result is widened to
				// int.
				return Convert.ToInt16(AlarmDelay);
			}
			catch (IOException e) 
			{ 
				// This runs for each device whose file cannot be read, so one missing file can
				// show several messages.
				MessageBox.Show(e.Message.ToString());
				return 0;
			} 
				finally 
			{ 
				if (sRead != null) sRead.Close(); 
			}  
		}

		/// <summary>
		/// Builds both the recipients tree and the intervals tree from FAX200.INI. Interval strings
		/// from all recipients are collected without duplicates, and their 1-based positions become
		/// the numbers shown under recipients and the INTERVAL_i keys.
		/// </summary>
		private void LoadRecipients()
		{
			string nodeAddress = "";
			string nodeText = "";
			string nodeTag = "";
			int Counter = 0;
			string TlvEntry = "";
			// Any value of 0 or less means no interval node is added.
			int NewIntervalID = -1;
			int CounterMax = 0;
			int CounterDevage1 = 0;
			int CounterDevage4 = 0;
			int CounterDevage5 = 0;
			int CounterDevage6 = 0;

			// Impostazioni Treeview Recipients
			TreeNode inodeParent;
			TreeNode inodeChild;

			//Clear tree RECIPIENTS
			treeViewRecipients.Nodes.Clear();

			//Add root node
			treeViewRecipients.Nodes.Add("RECIPIENTS", "RECIPIENTS", 12, 12);
			treeViewRecipients.SelectedNode = treeViewRecipients.Nodes["RECIPIENTS"];
			inodeParent = treeViewRecipients.Nodes["RECIPIENTS"];

			//Clear tree INTERVALS
			treeViewIntervals.Nodes.Clear();

			//Add root node
			treeViewIntervals.Nodes.Add("INTERVALS", "INTERVALS", 16, 16);
			treeViewIntervals.SelectedNode = treeViewIntervals.Nodes["INTERVALS"];
			TreeNode inodeRecipientsIntervals = treeViewIntervals.Nodes["INTERVALS"];

			//Load Tlv FAX200.INI
			StreamReader sRead = null;
			string TlvFilePath = @"C:\Renvora\FAX200.INI";
			// For a folder C:\X this gives C:\X\FAX200.INI.
			TlvFilePath = textBoxTlv.Text + @"\FAX200.INI";

			try 
			{ 
				ArrayList TlvList = new ArrayList();
				// Distinct interval strings in the order first seen; position plus one is the
				// interval number.
				ArrayList IntervalList = new ArrayList();

				sRead = new StreamReader(TlvFilePath);

				string lineTlv = sRead.ReadLine();
				while (lineTlv != null)
				{
					TlvList.Add(lineTlv.Trim());
					lineTlv = sRead.ReadLine();
				}


				//1) Leggo il numero dei recipients
				TlvEntry = "ProssimoCA";

				CounterDevage5 = 0;
				while (CounterDevage5 < TlvList.Count)
				{
					string dataValue = (string)TlvList[CounterDevage5];
					CounterDevage5++;

					if (dataValue.IndexOf(TlvEntry) > -1)
					{
						// The value is one past the last recipient section, so ProssimoCA=4 gives
						// CounterMax 3 and sections [CA0] to [CA2]. Without the key, CounterMax
						// stays 0 and no recipients are read.
						CounterMax = Convert.ToInt16(dataValue.Substring(dataValue.IndexOf("=") + 1).Trim()) - 1;
						break;
					}
				}


				//2) Leggo i parametri dei recipients
				Counter = 0;
				while (Counter < CounterMax)
				{			
					// A recipient whose section is missing gets no node, but the counter still
					// advances.
					TlvEntry = "[CA" + Counter.ToString() + "]";
					CounterDevage1 = 0;
					while (CounterDevage1 < TlvList.Count)
					{
						string dataValue = (string)TlvList[CounterDevage1];
						CounterDevage1++;
						if (dataValue.IndexOf(TlvEntry) > -1)
						{						
							string Assistenza = "";
							string Attenzione = "";
							string Prefisso = "";
							string Telefono = "";
							string Interval24h = "";
							string IntervalDay = "";
							string Interval0 = "";
							string Interval1 = "";

							dataValue = (string)TlvList[CounterDevage1];
							while ((dataValue == "" || dataValue.Substring(0, 1) != "[") && CounterDevage1 < TlvList.Count)
							{
								// Only lines of nine or more characters are examined; the inner
								// length tests keep each Substring within range.
								if (dataValue.Length >= 9)
								{
									if (dataValue.Length >= 11 && dataValue.Substring(0, 11) == "Assistenza=")
									{
										Assistenza = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 11 && dataValue.Substring(0, 11) == "Attenzione=")
									{
										Attenzione = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 9 && dataValue.Substring(0, 9) == "Prefisso=")
									{
										Prefisso = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 9 && dataValue.Substring(0, 9) == "Telefono=")
									{
										Telefono = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 4 && dataValue.Substring(0, 4) == "24h=")
									{
										Interval24h = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 7 && dataValue.Substring(0, 7) == "24hDay=")
									{
										IntervalDay = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 3 && dataValue.Substring(0, 3) == "F0=")
									{
										Interval0 = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}
									else if (dataValue.Length >= 3 && dataValue.Substring(0, 3) == "F1=")
									{
										Interval1 = dataValue.Substring(dataValue.IndexOf("=") + 1).Trim();
									}									
								}
								
								CounterDevage1++;
								dataValue = CounterDevage1 < TlvList.Count ? (string)TlvList[CounterDevage1] : string.Empty;
							}

							//Tree Node
							nodeAddress = "KEY_" + Counter.ToString();
							nodeText = Assistenza;		
							nodeTag = "";
							inodeParent.Nodes.Add(nodeAddress, nodeText, 11, 11);
							inodeParent.Nodes[nodeAddress].Tag = nodeTag;
							inodeParent.Nodes[nodeAddress].ToolTipText = "";	
							inodeParent.Expand();

							//Expand Child1
							inodeChild = inodeParent.Nodes[nodeAddress];
							nodeAddress = "PHYS_" + Counter.ToString();
							nodeText = Attenzione;
							nodeTag = "";
							inodeChild.Nodes.Add(nodeAddress, nodeText, 8, 8);
							TreeNode inodeSubChild = inodeChild.Nodes[nodeAddress];

							//Expand Child2
							nodeAddress = "TEL_" + Counter.ToString();
							// Prefix and number are joined with one space, and this text becomes
							// the address of the physical destination on import.
							nodeText = Prefisso + " " + Telefono;
							nodeTag = "";
							inodeSubChild.Nodes.Add(nodeAddress, nodeText, 1, 1);			


							//Expand child 3
							NewIntervalID = -1;
							// An empty value and the all-zero mask "0000000" both count as no
							// interval.
							if (IntervalDay != "" && IntervalDay != "0000000")
							{
								// If "0111110" is already at position 1 and "1000001" is new, the
								// calls give 1 and then 2; a repeat of "0111110" gives 1 again.
								NewIntervalID = AddNewStringToArrayList(IntervalList, IntervalDay, 1);
							}
							if (NewIntervalID > 0)
							{
								nodeAddress = "INTERVAL1_" + Counter.ToString();
								nodeText = "TLV200 " + NewIntervalID.ToString();
								nodeTag = "";
								inodeSubChild.Nodes.Add(nodeAddress, nodeText, 13, 13);
							}


							//Expand child 4
							NewIntervalID = -1;
							if (Interval0 != "" && Interval0 != "0000000")
							{
								NewIntervalID = AddNewStringToArrayList(IntervalList, Interval0, 1);
							}
							if (NewIntervalID > 0)
							{
								nodeAddress = "INTERVAL2_" + Counter.ToString();
								nodeText = "TLV200 " + NewIntervalID.ToString();
								nodeTag = "";
								inodeSubChild.Nodes.Add(nodeAddress, nodeText, 13, 13);
							}


							//Expand child 5
							NewIntervalID = -1;
							if (Interval1 != "" && Interval1 != "0000000")
							{
								NewIntervalID = AddNewStringToArrayList(IntervalList, Interval1, 1);
							}
							if (NewIntervalID > 0) 
							{
								nodeAddress = "INTERVAL3_" + Counter.ToString();
								nodeText = "TLV200 " + NewIntervalID.ToString();
								nodeTag = "";
								inodeSubChild.Nodes.Add(nodeAddress, nodeText, 13, 13);
							}
		
							break;
						}
					}	
					Counter++;
				} 
		

				//3) Load Intervals Tree View
				int iValue = 0;
				string dayValue = "";
				string dateFrom = "";
				string dateTo = "";
				string weekzone = "";
				string title = "";

				// iValue runs 1, 2, 3 in list order, matching the numbers returned by
				// AddNewStringToArrayList.
				for (CounterDevage4 = 0; CounterDevage4 < IntervalList.Count; CounterDevage4++)
				{
					dayValue = (string)IntervalList[CounterDevage4];
					iValue++;
	
					title = "TLV200 " + iValue.ToString();
					nodeText = title;
					nodeAddress = "INTERVAL_" + iValue.ToString();
					nodeTag = "";
					inodeRecipientsIntervals.Nodes.Add(nodeAddress, nodeText, 13, 13);
					inodeRecipientsIntervals.Nodes[nodeAddress].Tag = dayValue;
					inodeRecipientsIntervals.Nodes[nodeAddress].ToolTipText = "";

					// A 7-character value is a weekday mask for the whole day. Otherwise the first
					// five characters are the start, the next five the stop, and the rest the
					// mask; "08:0018:000111110" gives 08:00-18:00 with mask "0111110".
					if (dayValue.Length == 7)
					{
						dateFrom = "00:00";
						dateTo = "23:59";
						weekzone = dayValue;
					}
					else
					{
						dateFrom = dayValue.Substring(0, 5);
						dateTo = dayValue.Substring(5, 5);
						weekzone = dayValue.Substring(10);
					}


					//From-to
					inodeChild = inodeRecipientsIntervals.Nodes[nodeAddress];
					nodeAddress = "FROM_TO_" + iValue.ToString();
					nodeText = dateFrom + "-" + dateTo;
					nodeTag = dateFrom + dateTo;
					inodeChild.Nodes.Add(nodeAddress, nodeText, 17, 17);


					//WeekZone
					nodeAddress = "DAYS_" + iValue.ToString();
					nodeText = "WEEKDAYS";
					nodeTag = weekzone;
					inodeChild.Nodes.Add(nodeAddress, nodeText, 18, 18);
					TreeNode inodeChildSub = inodeChild.Nodes[nodeAddress];

					// Mask position 0 is Sunday and position 6 is Saturday, so "0111110" shows
					// Monday to Friday.
					for (CounterDevage6 = 0; CounterDevage6 < 7; CounterDevage6++)
					{
						// The mask must have at least 7 characters, or Substring throws.
						if (weekzone.Substring(CounterDevage6, 1) == "1")
						{
							nodeAddress = "DAYS_" + iValue.ToString() + "_" + CounterDevage6.ToString();
							switch (CounterDevage6)
							{
								case 0:
									nodeText = "Sunday";
									break;
								case 1:
									nodeText = "Monday";
									break;
								case 2:
									nodeText = "Tuesday";
									break;
								case 3:
									nodeText = "Wednesday";
									break;
								case 4:
									nodeText = "Thursday";
									break;
								case 5:
									nodeText = "Friday";
									break;
								case 6:
									nodeText = "Saturday";
									break;
							}
							
							nodeTag = "";
							inodeChildSub.Nodes.Add(nodeAddress, nodeText, 15, 15);
						}
					}	
				}
			
			}
			catch (IOException e) 
			{ 
				MessageBox.Show(e.Message.ToString());
			} 
				finally 
			{ 
				if (sRead != null) sRead.Close(); 
			}  			
		}


		/// <summary>
		/// Import network configuration
		/// </summary>
		private void ImportNetworkConfiguration()
		{
			// Copies the network tree into the configuration database. VirtualInstruments rows are
			// matched to tree nodes through the address text in Notes. Names are saved in one
			// batch at the end, while standby, delay and resource names are written right away. An
			// exception anywhere skips the batch but keeps the direct writes already made.
			try
			{
				int virtualInstrumentID;

				//Column on MDV
				string deviceNameTV = "";
				string cmdSQL = "";
				string deviceNameTRENDVIEW = "";
				int adD200 = 0;
				string strKey = string.Empty;
				int deviceDelay = 0;
				string strDigMp1 = string.Empty;
				string strDigMp2 = string.Empty;
				string strDigMp3 = string.Empty;
				bool isEwtv270 = false;

				//TreeView Node
				TreeNode inodeParent;
				TreeNode inodeChild;

				//Intervals arrayList
				int IntervalCounter = 0;

				//TV Intervals
				string tvIntervalCode = "";

				//Parent node is the root node
				inodeParent = treeViewNetwork.Nodes["NETWORK"];

				//portBarNetwork reset
				progressBarNetwork.Visible = true;
				// The bar starts at 100 of 1000 and grows by 1 per row, then jumps to full when
				// done.
				progressBarNetwork.Value = 0;
				progressBarNetwork.Maximum = 1000;
				progressBarNetwork.Value = 100;

				//Configuration Legend:
				//DE: DeviceName (PhysInstrument/Legend)
				//D2: Device200 (VirtualInstrument/Legend_V)

				//Device name on MDV
				cmdSQL = "Select * from VirtualInstruments";
				// This connection runs the direct UPDATE commands; the adapter opens its own
				// connection from the same string.
				string ConnString = _connectStringConfig;
				SqlConnection dbConnection = new SqlConnection(ConnString);
				dbConnection.Open();
				SqlDataAdapter Adapter = new SqlDataAdapter(cmdSQL, ConnString);
				// The command builder gives the adapter the UPDATE statement that Adapter.Update
				// uses for the changed Name values.
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_UPDATE");
				DataTable dtHB = dataSet.Tables["TO_UPDATE"];	
				DataRow[] dr_HB = dtHB.Select();
				
				// All per-row values are cleared first, so a row with no matching node writes
				// nothing.
				foreach (DataRow dr in dr_HB)
				{ 
					deviceNameTV = (string)dr["Notes"]; 
					virtualInstrumentID = (int)dr["ID_VirtualInstrument"]; 
					deviceNameTRENDVIEW = "";

					strKey = string.Empty;
					deviceDelay = 0;					
					tvIntervalCode = string.Empty;
					strDigMp1 = string.Empty;
					strDigMp2 = string.Empty;
					strDigMp3 = string.Empty;
					isEwtv270 = false;

					// Ricerca il riferimento al Telvis dell'addressD2
					for (IntervalCounter = 0; IntervalCounter < inodeParent.GetNodeCount(false); IntervalCounter++)
					{
						//Node
						strKey = inodeParent.Nodes[IntervalCounter].Name;
						// The node name is the decimal address; 37 is compared as "02:05" with the
						// row's Notes.
						adD200 = Convert.ToInt16(strKey);

						if (deviceNameTV == this.GetAddressStringFromNumber(adD200))
						{
							deviceNameTRENDVIEW = inodeParent.Nodes[IntervalCounter].Text;
							tvIntervalCode = (string)inodeParent.Nodes[IntervalCounter].Tag;

							//Node child 1
							inodeChild = inodeParent.Nodes[IntervalCounter];
							strKey = strKey + "_CHILD_1";
							// This node always exists, because the load adds it for every device.
							deviceDelay = Convert.ToInt16(inodeChild.Nodes[strKey].Tag);

							// Only type-1 devices have the three _DIGIMP_ nodes, so they are read
							// only here.
							if ((int)_deviceTypeList[adD200] == 1)
							{
								strKey = inodeParent.Nodes[IntervalCounter].Name;	
								strKey = strKey + "_DIGIMP_1";
								strDigMp1 = inodeChild.Nodes[strKey].Text;
								strKey = inodeParent.Nodes[IntervalCounter].Name;	
								strKey = strKey + "_DIGIMP_2";
								strDigMp2 = inodeChild.Nodes[strKey].Text;
								strKey = inodeParent.Nodes[IntervalCounter].Name;	
								strKey = strKey + "_DIGIMP_3";
								strDigMp3 = inodeChild.Nodes[strKey].Text;
								isEwtv270 = true;
							}
							break;
						}
					}

					//Update
					if (deviceNameTRENDVIEW != "")
					{
						// Changes the DataTable only; the database sees it at Adapter.Update
						// below.
						dr["Name"] = deviceNameTRENDVIEW;
					}
				
					//Stanby
					if (tvIntervalCode == "2")
					{
						// adD200 still holds the matched address here, because the search loop
						// broke on it.
						SetFlagStandBy(dbConnection, (Int16)adD200, 1);
					}

					//Delay Interval
					if (deviceDelay > 0)
					{
						// A delay of 0 leaves AlmDelayIn as it is.
						SetDelayInterval(dbConnection, virtualInstrumentID, deviceDelay);
					}

					//Ewtv270 Digital Input/Mp
					if (isEwtv270)
					{
						SetEwtv270ResourceNames(dbConnection, virtualInstrumentID, strDigMp1, strDigMp2, strDigMp3);
					}
					
					if (progressBarNetwork.Value < progressBarNetwork.Maximum)
					{
						progressBarNetwork.Value += 1;
					}
				}
				// One call saves all changed Name values through the generated UPDATE command.
				Adapter.Update(dtHB);


				progressBarNetwork.Value = progressBarNetwork.Maximum;
		
				MessageBox.Show("Completed!");
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}

		
		#region Support Method

		/// <summary>
		///  Convert number to T200 String format!
		/// </summary>
		private string GetAddressStringFromNumber(Int32 AddID)
		{
			// Splits the address into groups of 16 with two digits each, so 37 gives "02:05" and
			// 255 gives "15:15". This text is the format matched in Notes and NetworkAddress.
			string addOut = "";
			int addParent;
			int addChild;
			addParent = AddID / 16;
			addChild = AddID % 16;
			addOut = addParent.ToString("00") + ":" + addChild.ToString("00");
			return addOut;
		}

		private void SetFlagStandBy(SqlConnection conn, Int32 DeviceAddress, Int32 Value)
		{
			//Imposta Stanby
			try
			{
				// The -1 means not found; in that case no update runs.
				int idPhysInstrument = -1;
				string sqlString;
 
				string strNumberToAddress = "";
				strNumberToAddress = GetAddressStringFromNumber(DeviceAddress);
				sqlString = "Select ID_PhysInstrument from PhysInstruments where NetworkAddress = '" + strNumberToAddress + "'";
				SqlCommand comPhysInstruments = new SqlCommand(sqlString, conn);
				SqlDataReader drPhysInstruments = comPhysInstruments.ExecuteReader();
				// Only the first matching instrument is used.
				if (drPhysInstruments.Read())
				{
					idPhysInstrument = (int) drPhysInstruments["ID_PhysInstrument"];
				}
				drPhysInstruments.Close();


				if (idPhysInstrument > -1)
				{
					// Sets the flag on every resource of that instrument.
					sqlString = "Update PhysResources Set StandbyFlag = " + Value.ToString();
					sqlString = sqlString + " Where REF_IDPhysInstrument = " + idPhysInstrument.ToString();
					SqlCommand comPhysResources = new SqlCommand(sqlString, conn);
					comPhysResources.ExecuteNonQuery();
				}
			}	
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}	
		}

		private void SetDelayInterval(SqlConnection conn, int VirtualInstrID, Int32 Value)
		{
			//Imposta Intervallo Delay
			try
			{
				// Applies to all resources of type 4 of the instrument, except those with
				// EventAlarmCode 1637.
				string sqlString = "Update VirtualResources Set AlmDelayIn = " + Value.ToString();
				sqlString = sqlString + " Where Ref_IDVirtualInstr = " + VirtualInstrID.ToString();
				sqlString = sqlString + " And ResourceType = 4";
				sqlString = sqlString + " And EventAlarmCode <> 1637";
				SqlCommand com = new SqlCommand(sqlString, conn);
				com.ExecuteNonQuery();
			}	
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}	
		}

		private void SetEwtv270ResourceNames(SqlConnection conn, int VirtualInstrID, string DigInput1 ,string DigInput2, string DigInput3)
		{
			try
			{
				string sqlString = string.Empty;
				int virtualResourceID = -1;

				// The first type-2 resource found is used as the base ID; the names go to that ID
				// and the next two.
				virtualResourceID = GetVirtualResourceID(conn, VirtualInstrID);

				// Without a type-2 resource, no name is changed.
				if (virtualResourceID == -1)
				{
					return;
				}

				sqlString = "Update VirtualResources Set Name = @name";
				sqlString = sqlString + " Where Ref_IDVirtualInstr = " + VirtualInstrID.ToString();
				sqlString = sqlString + " And ResourceType = 2";
				sqlString = sqlString + " And ID_VirtualResource = " + virtualResourceID.ToString();

				SqlCommand com1 = new SqlCommand(sqlString, conn);
				com1.Parameters.AddWithValue("@name", DigInput1 ?? string.Empty);
				com1.ExecuteNonQuery();

				// With base ID 500 the three names go to 500, 501 and 502. Each update also
				// requires the row to be a type-2 resource of this instrument, so an ID that does
				// not qualify changes nothing.
				virtualResourceID ++;

				sqlString = "Update VirtualResources Set Name = @name";
				sqlString = sqlString + " Where Ref_IDVirtualInstr = " + VirtualInstrID.ToString();
				sqlString = sqlString + " And ResourceType = 2";
				sqlString = sqlString + " And ID_VirtualResource = " + virtualResourceID.ToString();

				com1 = new SqlCommand(sqlString, conn);
				com1.Parameters.AddWithValue("@name", DigInput2 ?? string.Empty);
				com1.ExecuteNonQuery();

				virtualResourceID ++;

				sqlString = "Update VirtualResources Set Name = @name";
				sqlString = sqlString + " Where Ref_IDVirtualInstr = " + VirtualInstrID.ToString();
				sqlString = sqlString + " And ResourceType = 2";
				sqlString = sqlString + " And ID_VirtualResource = " + virtualResourceID.ToString();

				com1 = new SqlCommand(sqlString, conn);
				com1.Parameters.AddWithValue("@name", DigInput3 ?? string.Empty);
				com1.ExecuteNonQuery();
			}	
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}	
		}

		/// <summary>
		/// Add new element in array (unique: reuse an equal element) and return its 1-based position!
		/// </summary>
		private Int32 AddNewStringToArrayList(ArrayList myList, string element, int unique)
		{
			int CounterEntis;
			int numberId = -1;
			bool inserisci = true;

			// With unique 1, an equal string already present returns its 1-based position and
			// nothing is added; any other unique value always appends.
			if (unique == 1)
			{			
				if (myList.Count > 0)
				{
					for (CounterEntis=0; CounterEntis < myList.Count; CounterEntis++)
					{
						if (element == (string)myList[CounterEntis])
						{
							numberId = CounterEntis + 1;
							inserisci = false;
							break;
						}
					}
				}
			}

			// A new element returns the new Count, which is its 1-based position.
			if (inserisci == true)
			{
				myList.Add(element);
				if (myList.Count > 0)
				{
					numberId = myList.Count;
				}
			}

			return numberId;
		}

		/// <summary>
		/// Import Intervals on IntervalSets table!
		/// </summary>
		private void ImportIntervalsToIntervalSetsTable(string IntervalName, DateTime tStart, DateTime tStop,
			int Day0, int Day1, int Day2, int Day3, int Day4, int Day5, int Day6, out int RefID)
		{
			//Table: IntervalSets
			string cmdSQL = "";
			// Only IDs below 10000 count, so with IDs 42 and 10005 present the new row gets 43; an
			// empty range gives 1.
			int cntIntervalSetID = GetMaxID("IDSet", "IntervalSets", 10000, 1);
			RefID = -1;

			try
			{
				//Create Connection
				cmdSQL = "Select * from IntervalSets";
				string ConnString = _connectStringAcquired;
				// The whole table is loaded so the new row has the right schema, and the command
				// builder supplies the INSERT used by Update.
				SqlDataAdapter Adapter = new SqlDataAdapter(cmdSQL, ConnString);
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_SAVE");
				DataTable dtHB = dataSet.Tables["TO_SAVE"];
	
				DataRow dr = dtHB.NewRow();

				//Save Changes
				RefID = cntIntervalSetID + 1;
				dr["IDSet"] = RefID;
				dr["Description"] = IntervalName;
				dr["Note"] = "FROM RENVORA 200";
				dr["StartTime"] = tStart;
				dr["StopTime"] = tStop;
				// Day0 is Sunday and Day6 is Saturday, following the mask positions.
				dr["bDay0"] = Day0;
				dr["bDay1"] = Day1;
				dr["bDay2"] = Day2;
				dr["bDay3"] = Day3;
				dr["bDay4"] = Day4;
				dr["bDay5"] = Day5;
				dr["bDay6"] = Day6;
				dr["rowguid"] = Guid.NewGuid();

				dtHB.Rows.Add(dr);
				Adapter.Update(dtHB);
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}			
		}
		
		/// <summary>
		/// Import Intervals on TimeIntervals table!
		/// RefID: Reference to IntervalSets table
		/// </summary>
		private void ImportIntervalsToTimeIntervalsTable(DateTime dStart, DateTime dStop, DateTime tStart, DateTime tStop,
			int Day0, int Day1, int Day2, int Day3, int Day4, int Day5, int Day6, int RefID)
		{					
			//Table: TimeIntervals
			string cmdSQL = "";
			// Same ID rule as IntervalSets: the maximum below 10000, plus one.
			int cntTimeIntervals = GetMaxID("Id_Interval", "TimeIntervals", 10000, 1);
			try
			{
				//Create Connection
				cmdSQL = "Select * from TimeIntervals";
				string ConnString = _connectStringAcquired;
				SqlDataAdapter Adapter = new SqlDataAdapter(cmdSQL, ConnString);
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_SAVE");
				DataTable dtHB = dataSet.Tables["TO_SAVE"];
	
				DataRow dr = dtHB.NewRow();

				//Save Changes
				dr["ID_Interval"] = cntTimeIntervals + 1;
				dr["StartDate"] = dStart;
				dr["StopDate"] = dStop;
				dr["StartTime"] = tStart;
				dr["StopTime"] = tStop;
				dr["bDay0"] = Day0;
				dr["bDay1"] = Day1;
				dr["bDay2"] = Day2;
				dr["bDay3"] = Day3;
				dr["bDay4"] = Day4;
				dr["bDay5"] = Day5;
				dr["bDay6"] = Day6;
				// Links the row to the IntervalSets row just created for the same interval.
				dr["Ref_IDSet"] = RefID;
				dr["rowguid"] = Guid.NewGuid();

				dtHB.Rows.Add(dr);
				Adapter.Update(dtHB);
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}


		/// <summary>
		/// Writes each interval node as one IntervalSets row plus one linked TimeIntervals row, in
		/// the order the intervals tree shows them.
		/// </summary>
		private void ImportIntervalsToDB()
		{
			//Counter
			int Counter;
			int Counter2 = 0;	

			//TV Intervals
			string tvWeekZone = "";
			int Day0, Day1, Day2, Day3, Day4, Day5, Day6;
			string strKeyTVIntervals = "";
			DateTime tDataStart = default(DateTime);
			DateTime tDataStop = default(DateTime);
			DateTime tTimeStart = default(DateTime);
			DateTime tTimeStop = default(DateTime);
			string tTimeStart2 = "";
			string tTimeStop2 = "";
			int RefID = -1;
			string IntervalName = "";

			//Interval TreeData
			TreeNode inodeIntervals = treeViewIntervals.Nodes["INTERVALS"];

			//Import Intervals
			for (Counter = 1; Counter <= inodeIntervals.GetNodeCount(false); Counter++)
			{			
				// Relies on the load numbering the nodes INTERVAL_1 to INTERVAL_n with no gaps.
				strKeyTVIntervals = "INTERVAL_" + Counter.ToString();
				tvWeekZone = inodeIntervals.Nodes[strKeyTVIntervals].Tag.ToString();

				//Intervals Numbering (TLV200(1)...TLV200(n))
				Counter2 ++;
				// Names follow tree order, so the third interval becomes TLV200_3.
				IntervalName = "TLV200_" + Counter2.ToString();

				//Intervals Tag
				if (tvWeekZone.Length == 7)
				{
					// These strings are read day first with a fixed format, whatever the current
					// culture. The date of tTimeStart and tTimeStop is fixed, and
					// only their time part differs between intervals.
					tDataStart = System.DateTime.ParseExact("01/01/2000", "dd/MM/yyyy", CultureInfo.InvariantCulture);
					tDataStop = System.DateTime.ParseExact("31/12/2000", "dd/MM/yyyy", CultureInfo.InvariantCulture);
					tTimeStart = System.DateTime.ParseExact("27/09/2002 00:00", "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
					tTimeStop = System.DateTime.ParseExact("27/09/2002 23:59", "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
					Day0 = Convert.ToInt32(tvWeekZone.Substring(0, 1));
					Day1 = Convert.ToInt32(tvWeekZone.Substring(1, 1));
					Day2 = Convert.ToInt32(tvWeekZone.Substring(2, 1));
					Day3 = Convert.ToInt32(tvWeekZone.Substring(3, 1));
					Day4 = Convert.ToInt32(tvWeekZone.Substring(4, 1));
					Day5 = Convert.ToInt32(tvWeekZone.Substring(5, 1));
					Day6 = Convert.ToInt32(tvWeekZone.Substring(6, 1));
				}
				else
				{
					// For "08:0018:000111110" this gives start "08:00", stop "18:00", and day
					// flags from positions 10 to 16.
					tTimeStart2 = tvWeekZone.Substring(0, 5);
					tTimeStop2 = tvWeekZone.Substring(5, 5);
					tDataStart = System.DateTime.ParseExact("01/01/2000", "dd/MM/yyyy", CultureInfo.InvariantCulture);
					tDataStop = System.DateTime.ParseExact("31/12/2000", "dd/MM/yyyy", CultureInfo.InvariantCulture);
					tTimeStart = System.DateTime.ParseExact("27/09/2002 " + tTimeStart2, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
					tTimeStop = System.DateTime.ParseExact("27/09/2002 " + tTimeStop2, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
					Day0 = Convert.ToInt32(tvWeekZone.Substring(10, 1));
					Day1 = Convert.ToInt32(tvWeekZone.Substring(11, 1));
					Day2 = Convert.ToInt32(tvWeekZone.Substring(12, 1));
					Day3 = Convert.ToInt32(tvWeekZone.Substring(13, 1));
					Day4 = Convert.ToInt32(tvWeekZone.Substring(14, 1));
					Day5 = Convert.ToInt32(tvWeekZone.Substring(15, 1));
					Day6 = Convert.ToInt32(tvWeekZone.Substring(16, 1));
				}

				//Import Intervals On IntervalSets Table
				ImportIntervalsToIntervalSetsTable(IntervalName, tTimeStart, tTimeStop,
					Day0, Day1, Day2, Day3, Day4, Day5, Day6, out RefID);

				//Import Intervals On TimeIntervals Table
				ImportIntervalsToTimeIntervalsTable(tDataStart, tDataStop, tTimeStart, tTimeStop,
					Day0, Day1, Day2, Day3, Day4, Day5, Day6, RefID);
			}
		}


		/// <summary>
		/// Import logical recipients in _AcquiredDB.Database
		/// </summary>
		private void ImportLogicalRecipientsToDB(string RecipientName, string RecipientDescription, out int RefID)
		{
			//Table: LogicalDestinations
			string cmdSQL = "";
			// A range of 0 adds no upper bound, so the new ID is one above the largest in the
			// table.
			int cntLogRecipientID = GetMaxID("ID_LogDest", "LogicalDestinations", 0, 1);
			RefID = -1;

			try
			{
				//Create Connection
				cmdSQL = "Select * from LogicalDestinations";
				string ConnString = _connectStringAcquired;
				SqlDataAdapter Adapter = new SqlDataAdapter(cmdSQL, ConnString);
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_SAVE");
				DataTable dtHB = dataSet.Tables["TO_SAVE"];
	
				DataRow dr = dtHB.NewRow();

				//Save Changes
				RefID = cntLogRecipientID + 1;
				dr["Id_LogDest"] = RefID;
				dr["Name"] = RecipientName;							//Assistenza
				dr["Description"] = RecipientDescription;			//"FROM RENVORA 200"
				dr["Password"] = DBNull.Value;						//null
				dr["InUse"] = 0;
				dr["rowguid"] = Guid.NewGuid();

				dtHB.Rows.Add(dr);
				Adapter.Update(dtHB);
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}


		/// <summary>
		/// Import physical destinations in _AcquiredDB.Database
		/// </summary>
		private void ImportPhysicalDestinationsToDB(string PhysDescription, string PhysAddress, int ActionCode, int RefLogID, out int RefPhysID)
		{
			//Table: PhysDestinations
			string cmdSQL = "";
			// No upper bound here either; the new ID is the table maximum plus one.
			int cntPhysRecipientID = GetMaxID("ID_PhysDest", "PhysDestinations", 0, 1);
			RefPhysID = -1;

			try
			{
				//Create Connection
				cmdSQL = "Select * from PhysDestinations";
				string ConnString = _connectStringAcquired;
				SqlDataAdapter Adapter = new SqlDataAdapter(cmdSQL, ConnString);
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_SAVE");
				DataTable dtHB = dataSet.Tables["TO_SAVE"];
	
				DataRow dr = dtHB.NewRow();

				//Save Changes
				RefPhysID = cntPhysRecipientID + 1;
				dr["Id_PhysDest"] = RefPhysID;
				dr["Description"] = PhysDescription;			//Attenzione
				dr["Address"] = PhysAddress;					//prefisso + telefono
				dr["ActionCode"] = ActionCode;					//1
				dr["Status"] = 0;
				dr["PriorityLevel"] = 1;
				dr["UnavailableTimeout"] = 1;
				// A string with only a time parses to the current date at midnight.
				dr["StartUnavailable"] = DateTime.Parse("00:00:00");
				// The logical destination created just before for the same recipient.
				dr["Ref_IdLogDest"] = RefLogID;
				dr["Ref_IdRouterType"] = 1;
				dr["InUse"] = 0;
				dr["rowguid"] = Guid.NewGuid();

				dtHB.Rows.Add(dr);
				Adapter.Update(dtHB);
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}


		/// <summary>
		/// Import Recipients
		/// </summary>
		private void ImportRecipientsToDB()
		{
			//ImportCounter
			int Counter;

			//Import values
			string strkeyRecipient = "";
			string recipientName = "";
			string recipientDescription = "";
			string recipientPhysicalDescription = "";
			string recipientPhysicalNumber = "";
			int RefID = -1;
			int RefPhysID = -1;
			int ActionCode = 1;

			//Recipients-Intervals TreeData
			TreeNode inodeRecipientsIntervals;
			TreeNode inodeTemplateChild;
			TreeNode inodeTemplateChildSub;
			TreeNode inodeRecipients = treeViewRecipients.Nodes["RECIPIENTS"];

			//Import Recipients
			for (Counter = 0; Counter < inodeRecipients.GetNodeCount(false); Counter++)
			{			
				// Nodes are taken by position, then looked up again by their KEY_n name.
				strkeyRecipient = inodeRecipients.Nodes[Counter].Name;
				recipientName = inodeRecipients.Nodes[strkeyRecipient].Text;
				recipientDescription = "FROM RENVORA 200";

				inodeRecipientsIntervals = inodeRecipients.Nodes[strkeyRecipient];

				//Get Physical Recipient
				inodeTemplateChild = inodeRecipientsIntervals.Nodes["PHYS_" + strkeyRecipient.Substring(4)];
				recipientPhysicalDescription = inodeTemplateChild.Text;

				//Get Physical Telephone
				inodeTemplateChildSub = inodeTemplateChild.Nodes["TEL_" + strkeyRecipient.Substring(4)];
				// The logical row is written first because its new ID, returned through RefID,
				// becomes the physical row's Ref_IdLogDest.
				recipientPhysicalNumber = inodeTemplateChildSub.Text;


				//Recipients Creation

				//1) Import Logical Recipient
				ImportLogicalRecipientsToDB(recipientName, recipientDescription, out RefID);
				
				//2) Import Physical Recipient
				ImportPhysicalDestinationsToDB(recipientPhysicalDescription, recipientPhysicalNumber, ActionCode, RefID, out RefPhysID);
			}
		}


		/// <summary>
		///  EWTV280 Management: 
		///  Alarm Classes from device ID
		/// </summary>
		private void ManagementEwtv280()
		{
			int CounterEwtv, CounterLink;
			ArrayList virtualInstrumentList;
			string serialNumber = string.Empty;
 
			try
			{
				// For each type-2 address, every address whose A= value points to it is linked to
				// one new alarm class.
				for (CounterEwtv=0; CounterEwtv <= 255; CounterEwtv++)
				{	
					if ((int)_deviceTypeList[CounterEwtv] == 2)
					{
						virtualInstrumentList = new ArrayList();

						// EWTV280
						for (CounterLink = 0; CounterLink <= 255; CounterLink++)
						{
							//  Link Found
							if ((int)_deviceEwtv280AddressList[CounterLink] == CounterEwtv)
							{
								// serialNumber is overwritten on each call, so the class reference
								// uses the serial of the last linked device. An address without a
								// matching instrument adds 0 to the list.
								virtualInstrumentList.Add(GetVirtualInstrID(CounterLink, out serialNumber));
							}
						}

						// A type-2 device that no other device points to gets no alarm class.
						if (virtualInstrumentList.Count > 0)
						{
							// For address 37 the reference is the serial followed by "-02:05".
							ImportEwtv280ClassToDB((string)_deviceNameList[CounterEwtv], 
													serialNumber + "-" + GetAddressStringFromNumber(CounterEwtv), 
													virtualInstrumentList);
						}

						virtualInstrumentList.Clear();
					}
				}
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}

		/// <summary>
		/// Insert new alarm class in tables AlarmClassesDictionary and AlarmClasses
		/// </summary>
		private void ImportEwtv280ClassToDB(string alarmClassNameEwtv280, string referenceEwtv280, ArrayList virtualInstrumentList)
		{
			int Counter;
			string strSQL = string.Empty;
			string strError = string.Empty;

			// A class with the same description already present stops the whole insert for this
			// device, with a message.
			if (CheckAlarmClassIsPresent(alarmClassNameEwtv280) > 0)
			{
				strError = "The alarm class " + alarmClassNameEwtv280 + " is already present!";
				MessageBox.Show(strError);
				return;
			}

			// Only IDs below 9999 count; the new ID is that maximum plus one, and the same value
			// is used in both tables.
			int cntAlarmClass = GetMaxID("AlarmClassID", "AlarmClassesDictionary", 9999, 1);

			try
			{
				//AlarmClassesDictionary
				strSQL = "Select * from AlarmClassesDictionary";
				SqlDataAdapter Adapter = new SqlDataAdapter(strSQL, _connectStringAcquired);
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_SAVE");
				DataTable dtHB = dataSet.Tables["TO_SAVE"];
				DataRow dr = dtHB.NewRow();
				dr["AlarmClassID"] = cntAlarmClass + 1;
				dr["CountryCode"] = 39;
				dr["Description"] = alarmClassNameEwtv280;								//EWTV 280 from TLV200
				dr["rowguid"] = Guid.NewGuid();
				dtHB.Rows.Add(dr);
				Adapter.Update(dtHB);


				//AlarmClasses
				strSQL = "Select * from AlarmClasses";
				SqlDataAdapter Adapter2 = new SqlDataAdapter(strSQL, _connectStringAcquired);
				new SqlCommandBuilder(Adapter2);
				DataSet dataSet2 = new DataSet();
				Adapter2.Fill(dataSet2, "TO_SAVE2");
				DataTable dtHB2 = dataSet2.Tables["TO_SAVE2"];
				DataRow dr2 = dtHB2.NewRow();
				dr2["AlarmClassID"] = cntAlarmClass + 1;
				dr2["bConfirmExpected"] = 0;
				dr2["bStoreConfirmationDateTime"] = 1;
				dr2["bStoreInDB"] = 1;
				dr2["ConfirmationTimeout"] = 1;
				// The device reference is embedded in this action list text.
				dr2["ActionCodesList"] = "7,@91-" + referenceEwtv280 + "-1";	
				dr2["TimeToLive"] = 0;
				dr2["rowguid"] = Guid.NewGuid();
				dtHB2.Rows.Add(dr2);
				Adapter2.Update(dtHB2);

				if (virtualInstrumentList.Count > 0)
				{
					for (Counter=0; Counter < virtualInstrumentList.Count; Counter++)
					{
						// Each linked instrument gets its own connection rows under the new class
						// ID.
						ImportToAlarmClassesConnectionTable(cntAlarmClass + 1, (Int32)virtualInstrumentList[Counter]);
					}
				}
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}

		/// <summary>
		/// Insert into table AlarmClassesConnection 
		/// </summary>
		private void ImportToAlarmClassesConnectionTable(int alarmClassID, Int32 virtualInstrumentID)
		{			
			string strSQL = string.Empty;
			string strError = string.Empty;
			int AlarmCode = 0;

			try
			{		
				// Reads the event codes of the instrument's type-4 resources from the
				// configuration database.
				strSQL = "Select EventAlarmCode from VirtualResources";
				strSQL = strSQL + " Where ref_IDVirtualInstr = " + virtualInstrumentID.ToString();
				strSQL = strSQL + " And ResourceType=4";
				SqlConnection dbConnectionDest = new SqlConnection(_connectStringConfig);
				dbConnectionDest.Open();
				SqlCommand commandDest = new SqlCommand(strSQL, dbConnectionDest);
				SqlDataReader drperDest = commandDest.ExecuteReader();

				// Loads only this instrument's existing connection rows, to give the new rows
				// their schema and an INSERT command.
				strError = "Select * from AlarmClassesConnection";
				strError = strError + " Where Ref_IDVIClass = " + virtualInstrumentID.ToString();
				SqlDataAdapter Adapter = new SqlDataAdapter(strError, _connectStringAcquired);
				new SqlCommandBuilder(Adapter);
				DataSet dataSet = new DataSet();
				Adapter.Fill(dataSet, "TO_SAVE");
				DataTable dtHB = dataSet.Tables["TO_SAVE"];

				// Each code gets two rows, with AlarmState 1 and 0, so 3 codes add 6 rows.
				while(drperDest.Read())
				{
					AlarmCode = (int) drperDest["EventAlarmCode"];

					DataRow dr = dtHB.NewRow();
					dr["Ref_AlarmClassID"] = alarmClassID;
					dr["Ref_PlantID"] = 1;
					dr["AlarmState"] = 1;
					dr["Ref_IDVIClass"] = virtualInstrumentID;
					dr["Ref_AlarmCode"] = AlarmCode;
					dr["rowguid"] = Guid.NewGuid();
					dtHB.Rows.Add(dr);

					dr = dtHB.NewRow();
					dr["Ref_AlarmClassID"] = alarmClassID;
					dr["Ref_PlantID"] = 1;
					dr["AlarmState"] = 0;
					dr["Ref_IDVIClass"] = virtualInstrumentID;
					dr["Ref_AlarmCode"] = AlarmCode;
					dr["rowguid"] = Guid.NewGuid();
					dtHB.Rows.Add(dr);
				}

				// All rows are inserted in one Update call; with no codes, nothing is written.
				Adapter.Update(dtHB);
				drperDest.Close();
				dbConnectionDest.Close();
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}


		/// <summary>
		/// Check if alarm class is already present in table AlarmClassesDictionary
		/// </summary>
		private Int32 CheckAlarmClassIsPresent(string alarmClassNameEwtv280)
		{		
			string strSQl = string.Empty;
			int tvRef = 0;

			// An exact, parameterised match on Description; the first match's AlarmClassID is
			// returned, or 0 if there is none.
			strSQl = "Select * from AlarmClassesDictionary";
			strSQl = strSQl + " Where Description = @description";

			try
			{
				SqlConnection dbConnection = new SqlConnection(_connectStringAcquired);
				dbConnection.Open();
				SqlCommand command = new SqlCommand(strSQl, dbConnection);
				command.Parameters.AddWithValue("@description", alarmClassNameEwtv280 ?? string.Empty);
				SqlDataReader drper = command.ExecuteReader();

				if(drper.Read())
				{
					tvRef = (int) drper["AlarmClassID"];
				}

				drper.Close();
				dbConnection.Close();

				return tvRef;
			}
			catch (Exception ex)
			{
				// An error also returns 0, so the caller goes on to insert the class.
				MessageBox.Show(ex.Message.ToString());
				return 0;
			}

		}

		/// <summary>
		/// return VirtualInstrumentID from addressID and return serial number
		/// </summary>
		private Int32 GetVirtualInstrID(int deviceAddress, out string serialNumber)
		{			
			string strVirtualInstrumentName = string.Empty;
			string strSQl = string.Empty;
			int virtualInstrumentID = 0;
			serialNumber = string.Empty;

			//Configuration
			strSQl = "Select ID_VirtualInstrument, Description From VirtualInstruments";
			// Matches the instrument whose Notes equals the address text, for example "02:05" for
			// 37.
			strSQl = strSQl + " Where Notes = '" + GetAddressStringFromNumber(deviceAddress) + "'";

			try
			{
				SqlConnection dbConnection = new SqlConnection(_connectStringConfig);
				dbConnection.Open();
				SqlCommand command = new SqlCommand(strSQl, dbConnection);
				SqlDataReader drper = command.ExecuteReader();

				if(drper.Read())
				{
					virtualInstrumentID = (int) drper["ID_VirtualInstrument"];
					strVirtualInstrumentName = (string)drper["Description"];
					// The serial number is the Description text before its first colon.
					serialNumber = strVirtualInstrumentName.Substring(0, strVirtualInstrumentName.IndexOf(":"));
				}

				drper.Close();
				dbConnection.Close();

				// 0 means no instrument was found, or an error occurred.
				return virtualInstrumentID;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
				return 0;
			}
		}


		/// <summary>
		/// return Max number field from any table of any database
		/// </summary>
		private Int32 GetMaxID(string fieldName, string tableName, Int32 rangeMax, int typeDB)
		{
			string connString = string.Empty;
			string cmdSql = string.Empty;
			int myID = 0;

			// With rangeMax 10000 the query is "Select Max(F) As MaxID From T Where (F < 10000)";
			// a rangeMax of 0 leaves out the Where clause.
			cmdSql = "Select Max(" + fieldName + ") As MaxID From " + tableName;
			if (rangeMax > 0)
			{
				cmdSql = cmdSql + " Where (" + fieldName + " < " + rangeMax.ToString() + ")";
			}
			// typeDB 0 uses the configuration database; any other value uses the acquired one.
			if (typeDB == 0)
			{
				connString = this._connectStringConfig;
			}
			else
			{
				connString = this._connectStringAcquired;
			}

			try
			{
				SqlConnection dbConnection = new SqlConnection(connString);
				dbConnection.Open();
				SqlCommand command = new SqlCommand(cmdSql, dbConnection);
				SqlDataReader drper = command.ExecuteReader();

				if(drper.Read())
				{
					// MAX over no rows is NULL, which gives 0, so the first new ID becomes 1.
					if (drper["MaxID"] != DBNull.Value)
					{
						myID = (int) drper["MaxID"];
					}
				}

				drper.Close();
				dbConnection.Close();

				return myID;
			}
			catch (Exception ex)
			{
				// An error also gives 0, so callers carry on and build IDs from 1.
				MessageBox.Show(ex.Message.ToString());
				return 0;
			}
		}


		/// <summary>
		/// Return VirtualResourceID for Digital Input (ResourceType=2)
		/// </summary>
		private Int32 GetVirtualResourceID(SqlConnection conn, Int32 VirtualInstrID)
		{
			string strSQl = string.Empty;
			int IDVirtualResource = -1;

			// Uses the caller's open connection; the first type-2 resource returned supplies the
			// ID, and -1 means none was found or an error occurred.
			strSQl = "Select ID_VirtualResource From VirtualResources";
			strSQl = strSQl + " Where Ref_IDVirtualInstr = " + VirtualInstrID.ToString();
			strSQl = strSQl + " And ResourceType = 2";

			try
			{
				SqlCommand command = new SqlCommand(strSQl, conn);
				SqlDataReader drper = command.ExecuteReader();

				if(drper.Read())
				{
					IDVirtualResource = (int) drper["ID_VirtualResource"];
				}

				drper.Close();

				return IDVirtualResource;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
				return -1;
			}
		}


		#endregion
	}
}
