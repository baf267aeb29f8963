/*
 * Provides the program's main window, which encrypts and decrypts sets of files using a key file.
 * To encrypt, the listed files and folders are packed into a temp.zip beside the chosen .ecd
 * output. Each zip byte is then added to the matching key-file byte, with the key file restarting
 * from its start when it runs out, and the result goes after a short header that can carry an
 * encrypted copy of a password. Decryption reads that header, checks the password, subtracts the
 * same key bytes into a temp.zip inside the target folder, and unpacks it. All work runs on the UI
 * thread and calls Application.DoEvents so that a second click on the Encrypt or Decrypt button
 * can set the cancel flags that the loops poll. The van* flags, fullSize and the shared zip
 * streams tie the handlers to these worker methods.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip; //using http://www.icsharpcode.net/OpenSource/SharpZipLib/default.aspx
using ICSharpCode.SharpZipLib.Core;
using MyDirectoryMethodsSpace;
using RijndaelEncryptionDecryption;

namespace MyCrypt
{
	/// <summary>
	/// Summary description for mainForm.
	/// </summary>
	public class mainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sequential layout with fixed-length strings of 260 and 80 characters mirrors the shell
		/// structure, so SHGetFileInfo can fill it in place. AddFiles reads only hIcon from it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		};

		/// <summary>
		/// Thin P/Invoke wrapper. AddFiles combines SHGFI_ICON with SHGFI_SMALLICON to get the
		/// handle of the small icon for a path.
		/// </summary>
		private class Win32 
		{
			public const uint SHGFI_ICON = 0x000000100;
			public const uint SHGFI_LARGEICON = 0x000000000; 
			public const uint SHGFI_SMALLICON = 0x000000001;

			[DllImport("shell32.dll")]
			public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags );
		}

		/// <summary>
		/// Mode kept across entries during Unpack. Prompt asks for each existing file; once a
		/// dialog answer switches it to Always or Never, no further dialogs are shown.
		/// </summary>
		private enum OverWrite
		{
			Prompt = 0,
			Never = 1,
			Always = 2
		}

		#region Variables
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Button settingsButton;
		private System.Windows.Forms.Button helpButton;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage encryptionPage;
		private System.Windows.Forms.TabPage decryptionPage;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnFile;
		private System.Windows.Forms.ColumnHeader columnLocation;
		private System.Windows.Forms.Button addFilesButton;
		private System.Windows.Forms.ColumnHeader columnSize;
		private System.Windows.Forms.OpenFileDialog addFileOpenFileDialog;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button addFolderButton;
		private System.Windows.Forms.FolderBrowserDialog addFolderBrowserDialog;
		private System.Windows.Forms.GroupBox keyFileGroupBox;
		private System.Windows.Forms.GroupBox passwordGroupBox;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox keyFileTextBox;
		private System.Windows.Forms.Button keyFileOpenButton;
		private System.Windows.Forms.TextBox passwordConfirmTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.OpenFileDialog keyOpenFileDialog;
		private System.Windows.Forms.Button encryptButtom;
		private System.Windows.Forms.Label numberOfItemsLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label sumSizeLabel;
		private System.Windows.Forms.GroupBox optionsGroupBox;
		private System.Windows.Forms.CheckBox wipeCheckBox;
		private System.Windows.Forms.Button saveECDFileButton;
		private System.Windows.Forms.TextBox ecdFileTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.SaveFileDialog saveECDFileDialog;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripList;
		private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeItemsToolStripMenuItem;
		private System.Windows.Forms.Panel demoPanel;
		private System.Windows.Forms.LinkLabel buyItNowLinkLabel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button decryptButton;
		private System.Windows.Forms.ProgressBar wipeProgressBar;
		private System.Windows.Forms.ProgressBar encryptingProgressBar;
		private System.Windows.Forms.ProgressBar packingProgressBar;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label wipeLable;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox decryptionECDFileTextBox;
		private System.Windows.Forms.GroupBox decPanelPasswordGropBox;
		private System.Windows.Forms.TextBox decryptionPasswordTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button ecdFileOpenButton;
		private System.Windows.Forms.OpenFileDialog ecdFileOpenFileDialog;
		private System.Windows.Forms.TextBox decryptionKeyFileTextBox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button decryptionKeyFileOpenButton;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button decryptionDecryptToFolderButton;
		private System.Windows.Forms.TextBox decryptionDecryptToFolderTextBox;
		private System.Windows.Forms.FolderBrowserDialog decryptToFolderBrowserDialog;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ProgressBar unpackProgressBar;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ProgressBar decryptionProgressBar;
		private System.Windows.Forms.Panel newVersionPanel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.LinkLabel newVersionPathLinkLabel;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button hideNewVersionPanel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Supplies recursive file listings (GetAllFile) and folder sizes (GetFolderSize) for
		/// folder items.
		/// </summary>
		private MyDirectoryMethods directoryMethods = new MyDirectoryMethods();
		private MySettingsSpace.MySettings mySettings;
		private MyRegistrySpace.MyRegistry myRegistry = new MyRegistrySpace.MyRegistry();

		/// <summary>
		/// Result of CheckPassword at the start of an encryption; an empty string means no password
		/// block is written.
		/// </summary>
		private string password = "";
		/// <summary>
		/// The Encrypt button is enabled only when vanKey and vanECDFile are both true and the list
		/// is non-empty; in demo mode there must also be encryptions left.
		/// </summary>
		private bool vanKey = false;
		private bool vanECDFile = false;
		/// <summary>
		/// Running total of the Size column of every list item. AddFiles and AddFolder add to it
		/// and RemoveSelectedItems subtracts from it. It is the denominator for the packing
		/// percentage and part of the wipe total.
		/// </summary>
		private long fullSize = 0; //megjegyzi a fajlmeret nem jelenitheto meg forma merteben
		private bool vanPassword = false; //ha hasznalja ezt a fv. ujra pipalni kell
		private bool wipe = false; //ujra pipalni kell!
		/// <summary>
		/// Source bytes copied into the zip so far. CopyStreams advances it across all files, and
		/// ClearEncryptionPanelProgressState resets it to zero.
		/// </summary>
		private long packingPosition = 0;
		/// <summary>
		/// Directory of the chosen .ecd file; temp.zip is created, wiped and deleted there.
		/// </summary>
		private string savedECDPath = "";
		private string settingsFilePath = "";
		private string helpFilePath = "";
		private FileInfo keyFile;
		private FileInfo ecdFile;
		/// <summary>
		/// Image index for the next file item. Index 0 holds the folder icon added in
		/// mainForm_Load, and each AddFiles call appends one icon before creating its item, so the
		/// counter and the image list stay in step.
		/// </summary>
		private int iconCounter = 1;
		private System.Windows.Forms.ImageList smallImageList = new ImageList();
		/// <summary>
		/// encryptionRunning makes the Encrypt button act as Cancel; encryptionCancel is polled by
		/// the packing, encrypting and wiping loops.
		/// </summary>
		private bool encryptionRunning = false;
		private bool encryptionCancel = false;
		private Form settingsForm;
		private bool newVersionPanelShown = false;

		//A comprésnál használatos változók)
		private byte[] buffer;
		/// <summary>
		/// Size of the single copy buffer that GetBuffer allocates once and reuses for every file
		/// packed.
		/// </summary>
		private int bufferSize = 8192;
		/// <summary>
		/// Leading path that CookZipEntryName strips so entries are stored relative to it. Create
		/// resets it for each item.
		/// </summary>
		private string removablePathPrefix;
		/// <summary>
		/// Passed unchanged to ZipOutputStream.SetLevel.
		/// </summary>
		private int compressionLevel = -1;
		/// <summary>
		/// Zip stream shared by Create and AddFileSeekableOutput while temp.zip is being written.
		/// </summary>
		private ZipOutputStream outputStream;

		//változók decryptnál
		private string decryptionDecryptToFolderPath = "";
		private bool vanDecryptionECDFile = false;
		private bool vanDecryptionKeyFile = false;
		private bool vanDecryptionDecryptToFolder = false;
		/// <summary>
		/// Encrypted password text read from the .ecd header; decryptButton_Click decrypts it and
		/// compares the result with what the user typed.
		/// </summary>
		private string eECDFilePassword = "";
		private bool vanDecryptionPassword = false;
		private int encryptedPasswordLength = 0;
		private FileInfo decryptionECDFile;
		private FileInfo decryptionKeyFile;
		/// <summary>
		/// Left open by DecryptionEncryptedFileOpen, positioned just after the header. Decrypt
		/// reads the remaining data from it and closes it.
		/// </summary>
		private FileStream decryptionFS;
		/// <summary>
		/// temp.zip inside the target folder. Decrypt writes it, Unpack reads it, and
		/// DecryptionFunction deletes it.
		/// </summary>
		private FileInfo decryptionTempZip;
		/// <summary>
		/// Command-line paths passed to the constructor; mainForm_Load either adds them to the list
		/// or opens an .ecd file.
		/// </summary>
		private String[] argumentumok;
		private bool vanArgumentum = false;
		/// <summary>
		/// decryptionRunning makes the Decrypt button act as Cancel and keeps the Decrypt loop
		/// going; decryptionCancel stops Unpack and triggers cleanup of the target folder.
		/// </summary>
		private bool decryptionRunning = false;
		private bool decryptionCancel = false;
		private string decryptionECDFilePath = "";

		/// <summary>
		/// Zip reader opened by Unpack; DecryptionFunction disposes it after unpacking or after a
		/// ZipException.
		/// </summary>
		private ZipInputStream inputStream;
		#endregion

		/// <summary>
		/// The new-version panel starts at y = -30, above the client area, and NewVersionPanelShow
		/// moves it down to -1.
		/// </summary>
		public mainForm(bool hasArguments, string[] arguments)
		{
			InitializeComponent();
			contextMenuStripList.Enabled = false;
			listView1.SmallImageList = smallImageList;
			listView1.LargeImageList = smallImageList;
			vanArgumentum = hasArguments;
			argumentumok = arguments;
			newVersionPanel.Location = new Point(282, - 30);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
			this.exitButton = new System.Windows.Forms.Button();
			this.settingsButton = new System.Windows.Forms.Button();
			this.helpButton = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.encryptionPage = new System.Windows.Forms.TabPage();
			this.wipeLable = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.wipeProgressBar = new System.Windows.Forms.ProgressBar();
			this.encryptingProgressBar = new System.Windows.Forms.ProgressBar();
			this.packingProgressBar = new System.Windows.Forms.ProgressBar();
			this.saveECDFileButton = new System.Windows.Forms.Button();
			this.ecdFileTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.wipeCheckBox = new System.Windows.Forms.CheckBox();
			this.sumSizeLabel = new System.Windows.Forms.Label();
			this.numberOfItemsLabel = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.encryptButtom = new System.Windows.Forms.Button();
			this.passwordGroupBox = new System.Windows.Forms.GroupBox();
			this.passwordConfirmTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.keyFileGroupBox = new System.Windows.Forms.GroupBox();
			this.keyFileTextBox = new System.Windows.Forms.TextBox();
			this.keyFileOpenButton = new System.Windows.Forms.Button();
			this.addFolderButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.Button();
			this.addFilesButton = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnFile = new System.Windows.Forms.ColumnHeader();
			this.columnLocation = new System.Windows.Forms.ColumnHeader();
			this.columnSize = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.decryptionPage = new System.Windows.Forms.TabPage();
			this.label17 = new System.Windows.Forms.Label();
			this.unpackProgressBar = new System.Windows.Forms.ProgressBar();
			this.label16 = new System.Windows.Forms.Label();
			this.decryptionProgressBar = new System.Windows.Forms.ProgressBar();
			this.decryptionDecryptToFolderButton = new System.Windows.Forms.Button();
			this.decryptionDecryptToFolderTextBox = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.decryptionKeyFileOpenButton = new System.Windows.Forms.Button();
			this.decryptionKeyFileTextBox = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.ecdFileOpenButton = new System.Windows.Forms.Button();
			this.decPanelPasswordGropBox = new System.Windows.Forms.GroupBox();
			this.decryptionPasswordTextBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.decryptionECDFileTextBox = new System.Windows.Forms.TextBox();
			this.decryptButton = new System.Windows.Forms.Button();
			this.addFileOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.addFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.keyOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveECDFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.demoPanel = new System.Windows.Forms.Panel();
			this.buyItNowLinkLabel = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.ecdFileOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.decryptToFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.newVersionPanel = new System.Windows.Forms.Panel();
			this.hideNewVersionPanel = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.newVersionPathLinkLabel = new System.Windows.Forms.LinkLabel();
			this.label18 = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.encryptionPage.SuspendLayout();
			this.optionsGroupBox.SuspendLayout();
			this.passwordGroupBox.SuspendLayout();
			this.keyFileGroupBox.SuspendLayout();
			this.contextMenuStripList.SuspendLayout();
			this.decryptionPage.SuspendLayout();
			this.decPanelPasswordGropBox.SuspendLayout();
			this.demoPanel.SuspendLayout();
			this.newVersionPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(787, 490);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(75, 23);
			this.exitButton.TabIndex = 11;
			this.exitButton.Text = "Exit";
			this.exitButton.UseVisualStyleBackColor = true;
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// settingsButton
			// 
			this.settingsButton.Location = new System.Drawing.Point(706, 490);
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.Size = new System.Drawing.Size(75, 23);
			this.settingsButton.TabIndex = 10;
			this.settingsButton.Text = "Settings";
			this.settingsButton.UseVisualStyleBackColor = true;
			this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
			// 
			// helpButton
			// 
			this.helpButton.Location = new System.Drawing.Point(624, 490);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(75, 23);
			this.helpButton.TabIndex = 9;
			this.helpButton.Text = "Help";
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.encryptionPage);
			this.tabControl.Controls.Add(this.decryptionPage);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(850, 472);
			this.tabControl.TabIndex = 3;
			this.tabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
			// 
			// encryptionPage
			// 
			this.encryptionPage.Controls.Add(this.wipeLable);
			this.encryptionPage.Controls.Add(this.label11);
			this.encryptionPage.Controls.Add(this.label10);
			this.encryptionPage.Controls.Add(this.label9);
			this.encryptionPage.Controls.Add(this.wipeProgressBar);
			this.encryptionPage.Controls.Add(this.encryptingProgressBar);
			this.encryptionPage.Controls.Add(this.packingProgressBar);
			this.encryptionPage.Controls.Add(this.saveECDFileButton);
			this.encryptionPage.Controls.Add(this.ecdFileTextBox);
			this.encryptionPage.Controls.Add(this.label6);
			this.encryptionPage.Controls.Add(this.optionsGroupBox);
			this.encryptionPage.Controls.Add(this.sumSizeLabel);
			this.encryptionPage.Controls.Add(this.numberOfItemsLabel);
			this.encryptionPage.Controls.Add(this.label5);
			this.encryptionPage.Controls.Add(this.label4);
			this.encryptionPage.Controls.Add(this.encryptButtom);
			this.encryptionPage.Controls.Add(this.passwordGroupBox);
			this.encryptionPage.Controls.Add(this.keyFileGroupBox);
			this.encryptionPage.Controls.Add(this.addFolderButton);
			this.encryptionPage.Controls.Add(this.label1);
			this.encryptionPage.Controls.Add(this.removeButton);
			this.encryptionPage.Controls.Add(this.addFilesButton);
			this.encryptionPage.Controls.Add(this.listView1);
			this.encryptionPage.Location = new System.Drawing.Point(4, 22);
			this.encryptionPage.Name = "encryptionPage";
			this.encryptionPage.Padding = new System.Windows.Forms.Padding(3);
			this.encryptionPage.Size = new System.Drawing.Size(842, 446);
			this.encryptionPage.TabIndex = 0;
			this.encryptionPage.Text = "Encryption";
			this.encryptionPage.UseVisualStyleBackColor = true;
			// 
			// wipeLable
			// 
			this.wipeLable.AutoSize = true;
			this.wipeLable.Location = new System.Drawing.Point(652, 422);
			this.wipeLable.Name = "wipeLable";
			this.wipeLable.Size = new System.Drawing.Size(94, 13);
			this.wipeLable.TabIndex = 21;
			this.wipeLable.Text = "No Wipe Selected";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(559, 401);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(76, 13);
			this.label11.TabIndex = 20;
			this.label11.Text = "Wiping Status:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(281, 401);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(93, 13);
			this.label10.TabIndex = 19;
			this.label10.Text = "Encrypting Status:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 401);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 13);
			this.label9.TabIndex = 18;
			this.label9.Text = "Packing Status:";
			// 
			// wipeProgressBar
			// 
			this.wipeProgressBar.Location = new System.Drawing.Point(562, 417);
			this.wipeProgressBar.Name = "wipeProgressBar";
			this.wipeProgressBar.Size = new System.Drawing.Size(272, 23);
			this.wipeProgressBar.Step = 1;
			this.wipeProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.wipeProgressBar.TabIndex = 17;
			// 
			// encryptingProgressBar
			// 
			this.encryptingProgressBar.Location = new System.Drawing.Point(284, 417);
			this.encryptingProgressBar.Name = "encryptingProgressBar";
			this.encryptingProgressBar.Size = new System.Drawing.Size(272, 23);
			this.encryptingProgressBar.Step = 1;
			this.encryptingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.encryptingProgressBar.TabIndex = 16;
			// 
			// packingProgressBar
			// 
			this.packingProgressBar.Location = new System.Drawing.Point(6, 417);
			this.packingProgressBar.Name = "packingProgressBar";
			this.packingProgressBar.Size = new System.Drawing.Size(272, 23);
			this.packingProgressBar.Step = 1;
			this.packingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.packingProgressBar.TabIndex = 15;
			// 
			// saveECDFileButton
			// 
			this.saveECDFileButton.Location = new System.Drawing.Point(544, 365);
			this.saveECDFileButton.Name = "saveECDFileButton";
			this.saveECDFileButton.Size = new System.Drawing.Size(75, 23);
			this.saveECDFileButton.TabIndex = 4;
			this.saveECDFileButton.Text = "Browse";
			this.saveECDFileButton.UseVisualStyleBackColor = true;
			this.saveECDFileButton.Click += new System.EventHandler(this.saveECDFileButton_Click);
			// 
			// ecdFileTextBox
			// 
			this.ecdFileTextBox.Location = new System.Drawing.Point(129, 368);
			this.ecdFileTextBox.Name = "ecdFileTextBox";
			this.ecdFileTextBox.ReadOnly = true;
			this.ecdFileTextBox.Size = new System.Drawing.Size(409, 20);
			this.ecdFileTextBox.TabIndex = 14;
			this.ecdFileTextBox.TabStop = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 371);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 13);
			this.label6.TabIndex = 13;
			this.label6.Text = "Save Encrypted File As:";
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.Controls.Add(this.label7);
			this.optionsGroupBox.Controls.Add(this.wipeCheckBox);
			this.optionsGroupBox.Location = new System.Drawing.Point(636, 279);
			this.optionsGroupBox.Name = "optionsGroupBox";
			this.optionsGroupBox.Size = new System.Drawing.Size(200, 45);
			this.optionsGroupBox.TabIndex = 12;
			this.optionsGroupBox.TabStop = false;
			this.optionsGroupBox.Text = "Options";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(22, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(93, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Wipe Source Files";
			// 
			// wipeCheckBox
			// 
			this.wipeCheckBox.AutoSize = true;
			this.wipeCheckBox.Location = new System.Drawing.Point(7, 20);
			this.wipeCheckBox.Name = "wipeCheckBox";
			this.wipeCheckBox.Size = new System.Drawing.Size(15, 14);
			this.wipeCheckBox.TabIndex = 0;
			this.wipeCheckBox.UseVisualStyleBackColor = true;
			this.wipeCheckBox.CheckedChanged += new System.EventHandler(this.wipeCheckBox_CheckedChanged);
			// 
			// sumSizeLabel
			// 
			this.sumSizeLabel.AutoSize = true;
			this.sumSizeLabel.Location = new System.Drawing.Point(369, 340);
			this.sumSizeLabel.Name = "sumSizeLabel";
			this.sumSizeLabel.Size = new System.Drawing.Size(37, 13);
			this.sumSizeLabel.TabIndex = 11;
			this.sumSizeLabel.Text = "0 Byte";
			// 
			// numberOfItemsLabel
			// 
			this.numberOfItemsLabel.AutoSize = true;
			this.numberOfItemsLabel.Location = new System.Drawing.Point(250, 340);
			this.numberOfItemsLabel.Name = "numberOfItemsLabel";
			this.numberOfItemsLabel.Size = new System.Drawing.Size(13, 13);
			this.numberOfItemsLabel.TabIndex = 10;
			this.numberOfItemsLabel.Text = "0";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(286, 340);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Size of the Items:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(168, 340);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(87, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Number of Items:";
			// 
			// encryptButtom
			// 
			this.encryptButtom.Enabled = false;
			this.encryptButtom.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.encryptButtom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.encryptButtom.Location = new System.Drawing.Point(636, 336);
			this.encryptButtom.Name = "encryptButtom";
			this.encryptButtom.Size = new System.Drawing.Size(200, 52);
			this.encryptButtom.TabIndex = 7;
			this.encryptButtom.Text = "Encrypt";
			this.encryptButtom.UseVisualStyleBackColor = true;
			this.encryptButtom.Click += new System.EventHandler(this.encryptButtom_Click);
			// 
			// passwordGroupBox
			// 
			this.passwordGroupBox.Controls.Add(this.passwordConfirmTextBox);
			this.passwordGroupBox.Controls.Add(this.label3);
			this.passwordGroupBox.Controls.Add(this.passwordTextBox);
			this.passwordGroupBox.Controls.Add(this.label2);
			this.passwordGroupBox.Location = new System.Drawing.Point(636, 140);
			this.passwordGroupBox.Name = "passwordGroupBox";
			this.passwordGroupBox.Size = new System.Drawing.Size(200, 108);
			this.passwordGroupBox.TabIndex = 6;
			this.passwordGroupBox.TabStop = false;
			this.passwordGroupBox.Text = "Password";
			// 
			// passwordConfirmTextBox
			// 
			this.passwordConfirmTextBox.Location = new System.Drawing.Point(6, 76);
			this.passwordConfirmTextBox.Name = "passwordConfirmTextBox";
			this.passwordConfirmTextBox.Size = new System.Drawing.Size(188, 20);
			this.passwordConfirmTextBox.TabIndex = 6;
			this.passwordConfirmTextBox.UseSystemPasswordChar = true;
			this.passwordConfirmTextBox.Enter += new System.EventHandler(this.passwordConfirmTextBox_Enter);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(116, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Confirm your password:";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(6, 32);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.Size = new System.Drawing.Size(188, 20);
			this.passwordTextBox.TabIndex = 5;
			this.passwordTextBox.UseSystemPasswordChar = true;
			this.passwordTextBox.Enter += new System.EventHandler(this.passwordTextBox_Enter);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(106, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Enter your password:";
			// 
			// keyFileGroupBox
			// 
			this.keyFileGroupBox.Controls.Add(this.keyFileTextBox);
			this.keyFileGroupBox.Controls.Add(this.keyFileOpenButton);
			this.keyFileGroupBox.Location = new System.Drawing.Point(636, 28);
			this.keyFileGroupBox.Name = "keyFileGroupBox";
			this.keyFileGroupBox.Size = new System.Drawing.Size(200, 78);
			this.keyFileGroupBox.TabIndex = 5;
			this.keyFileGroupBox.TabStop = false;
			this.keyFileGroupBox.Text = "Key File";
			// 
			// keyFileTextBox
			// 
			this.keyFileTextBox.AllowDrop = true;
			this.keyFileTextBox.Location = new System.Drawing.Point(7, 20);
			this.keyFileTextBox.Name = "keyFileTextBox";
			this.keyFileTextBox.ReadOnly = true;
			this.keyFileTextBox.Size = new System.Drawing.Size(187, 20);
			this.keyFileTextBox.TabIndex = 1;
			this.keyFileTextBox.TabStop = false;
			this.keyFileTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.keyFileTextBox_DragDrop);
			this.keyFileTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.keyFileTextBox_DragEnter);
			// 
			// keyFileOpenButton
			// 
			this.keyFileOpenButton.Location = new System.Drawing.Point(6, 46);
			this.keyFileOpenButton.Name = "keyFileOpenButton";
			this.keyFileOpenButton.Size = new System.Drawing.Size(75, 23);
			this.keyFileOpenButton.TabIndex = 3;
			this.keyFileOpenButton.Text = "Browse";
			this.keyFileOpenButton.UseVisualStyleBackColor = true;
			this.keyFileOpenButton.Click += new System.EventHandler(this.keyFileOpenButton_Click);
			// 
			// addFolderButton
			// 
			this.addFolderButton.Location = new System.Drawing.Point(87, 336);
			this.addFolderButton.Name = "addFolderButton";
			this.addFolderButton.Size = new System.Drawing.Size(75, 23);
			this.addFolderButton.TabIndex = 2;
			this.addFolderButton.Text = "Add Folder";
			this.addFolderButton.UseVisualStyleBackColor = true;
			this.addFolderButton.Click += new System.EventHandler(this.addFolderButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Files to encrypt:";
			// 
			// removeButton
			// 
			this.removeButton.Enabled = false;
			this.removeButton.Location = new System.Drawing.Point(501, 336);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(118, 23);
			this.removeButton.TabIndex = 8;
			this.removeButton.Text = "Remove Selected";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addFilesButton
			// 
			this.addFilesButton.Location = new System.Drawing.Point(6, 336);
			this.addFilesButton.Name = "addFilesButton";
			this.addFilesButton.Size = new System.Drawing.Size(75, 23);
			this.addFilesButton.TabIndex = 1;
			this.addFilesButton.Text = "Add Files";
			this.addFilesButton.UseVisualStyleBackColor = true;
			this.addFilesButton.Click += new System.EventHandler(this.addFilesButton_Click);
			// 
			// listView1
			// 
			this.listView1.AllowDrop = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFile,
            this.columnLocation,
            this.columnSize});
			this.listView1.ContextMenuStrip = this.contextMenuStripList;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(6, 28);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(613, 302);
			this.listView1.TabIndex = 0;
			this.listView1.TabStop = false;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
			this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
			// 
			// columnFile
			// 
			this.columnFile.Text = "File name";
			this.columnFile.Width = 192;
			// 
			// columnLocation
			// 
			this.columnLocation.Text = "Location";
			this.columnLocation.Width = 289;
			// 
			// columnSize
			// 
			this.columnSize.Text = "Size";
			this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnSize.Width = 112;
			// 
			// contextMenuStripList
			// 
			this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.removeItemsToolStripMenuItem});
			this.contextMenuStripList.Name = "contextMenuStripList";
			this.contextMenuStripList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuStripList.ShowImageMargin = false;
			this.contextMenuStripList.Size = new System.Drawing.Size(138, 48);
			// 
			// infoToolStripMenuItem
			// 
			this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
			this.infoToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.infoToolStripMenuItem.Text = "Info";
			this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
			// 
			// removeItemsToolStripMenuItem
			// 
			this.removeItemsToolStripMenuItem.Name = "removeItemsToolStripMenuItem";
			this.removeItemsToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.removeItemsToolStripMenuItem.Text = "Remove Item(s)";
			this.removeItemsToolStripMenuItem.Click += new System.EventHandler(this.removeItemsToolStripMenuItem_Click);
			// 
			// decryptionPage
			// 
			this.decryptionPage.Controls.Add(this.label17);
			this.decryptionPage.Controls.Add(this.unpackProgressBar);
			this.decryptionPage.Controls.Add(this.label16);
			this.decryptionPage.Controls.Add(this.decryptionProgressBar);
			this.decryptionPage.Controls.Add(this.decryptionDecryptToFolderButton);
			this.decryptionPage.Controls.Add(this.decryptionDecryptToFolderTextBox);
			this.decryptionPage.Controls.Add(this.label15);
			this.decryptionPage.Controls.Add(this.decryptionKeyFileOpenButton);
			this.decryptionPage.Controls.Add(this.decryptionKeyFileTextBox);
			this.decryptionPage.Controls.Add(this.label14);
			this.decryptionPage.Controls.Add(this.ecdFileOpenButton);
			this.decryptionPage.Controls.Add(this.decPanelPasswordGropBox);
			this.decryptionPage.Controls.Add(this.label12);
			this.decryptionPage.Controls.Add(this.decryptionECDFileTextBox);
			this.decryptionPage.Controls.Add(this.decryptButton);
			this.decryptionPage.Location = new System.Drawing.Point(4, 22);
			this.decryptionPage.Name = "decryptionPage";
			this.decryptionPage.Padding = new System.Windows.Forms.Padding(3);
			this.decryptionPage.Size = new System.Drawing.Size(842, 446);
			this.decryptionPage.TabIndex = 1;
			this.decryptionPage.Text = "Decryption";
			this.decryptionPage.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(359, 185);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(95, 13);
			this.label17.TabIndex = 14;
			this.label17.Text = "Unpacking Status:";
			// 
			// unpackProgressBar
			// 
			this.unpackProgressBar.Location = new System.Drawing.Point(362, 201);
			this.unpackProgressBar.Name = "unpackProgressBar";
			this.unpackProgressBar.Size = new System.Drawing.Size(350, 23);
			this.unpackProgressBar.Step = 1;
			this.unpackProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.unpackProgressBar.TabIndex = 13;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(3, 185);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(94, 13);
			this.label16.TabIndex = 12;
			this.label16.Text = "Decrypting Status:";
			// 
			// decryptionProgressBar
			// 
			this.decryptionProgressBar.Location = new System.Drawing.Point(6, 201);
			this.decryptionProgressBar.Name = "decryptionProgressBar";
			this.decryptionProgressBar.Size = new System.Drawing.Size(350, 23);
			this.decryptionProgressBar.Step = 1;
			this.decryptionProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.decryptionProgressBar.TabIndex = 11;
			// 
			// decryptionDecryptToFolderButton
			// 
			this.decryptionDecryptToFolderButton.Enabled = false;
			this.decryptionDecryptToFolderButton.Location = new System.Drawing.Point(375, 139);
			this.decryptionDecryptToFolderButton.Name = "decryptionDecryptToFolderButton";
			this.decryptionDecryptToFolderButton.Size = new System.Drawing.Size(75, 23);
			this.decryptionDecryptToFolderButton.TabIndex = 2;
			this.decryptionDecryptToFolderButton.Text = "Browse";
			this.decryptionDecryptToFolderButton.UseVisualStyleBackColor = true;
			this.decryptionDecryptToFolderButton.Click += new System.EventHandler(this.decryptionDecryptToFolderButton_Click);
			// 
			// decryptionDecryptToFolderTextBox
			// 
			this.decryptionDecryptToFolderTextBox.Location = new System.Drawing.Point(6, 141);
			this.decryptionDecryptToFolderTextBox.Name = "decryptionDecryptToFolderTextBox";
			this.decryptionDecryptToFolderTextBox.ReadOnly = true;
			this.decryptionDecryptToFolderTextBox.Size = new System.Drawing.Size(363, 20);
			this.decryptionDecryptToFolderTextBox.TabIndex = 9;
			this.decryptionDecryptToFolderTextBox.TabStop = false;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(3, 125);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 13);
			this.label15.TabIndex = 8;
			this.label15.Text = "Decrypt to folder:";
			// 
			// decryptionKeyFileOpenButton
			// 
			this.decryptionKeyFileOpenButton.Location = new System.Drawing.Point(375, 83);
			this.decryptionKeyFileOpenButton.Name = "decryptionKeyFileOpenButton";
			this.decryptionKeyFileOpenButton.Size = new System.Drawing.Size(75, 23);
			this.decryptionKeyFileOpenButton.TabIndex = 1;
			this.decryptionKeyFileOpenButton.Text = "Browse";
			this.decryptionKeyFileOpenButton.UseVisualStyleBackColor = true;
			this.decryptionKeyFileOpenButton.Click += new System.EventHandler(this.decryptionKeyFileOpenButton_Click);
			// 
			// decryptionKeyFileTextBox
			// 
			this.decryptionKeyFileTextBox.AllowDrop = true;
			this.decryptionKeyFileTextBox.Location = new System.Drawing.Point(6, 85);
			this.decryptionKeyFileTextBox.Name = "decryptionKeyFileTextBox";
			this.decryptionKeyFileTextBox.ReadOnly = true;
			this.decryptionKeyFileTextBox.Size = new System.Drawing.Size(363, 20);
			this.decryptionKeyFileTextBox.TabIndex = 6;
			this.decryptionKeyFileTextBox.TabStop = false;
			this.decryptionKeyFileTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.decryptionKeyFileTextBox_DragDrop);
			this.decryptionKeyFileTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.decryptionKeyFileTextBox_DragEnter);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(3, 69);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(44, 13);
			this.label14.TabIndex = 5;
			this.label14.Text = "Key file:";
			// 
			// ecdFileOpenButton
			// 
			this.ecdFileOpenButton.Location = new System.Drawing.Point(375, 26);
			this.ecdFileOpenButton.Name = "ecdFileOpenButton";
			this.ecdFileOpenButton.Size = new System.Drawing.Size(75, 23);
			this.ecdFileOpenButton.TabIndex = 0;
			this.ecdFileOpenButton.Text = "Browse";
			this.ecdFileOpenButton.UseVisualStyleBackColor = true;
			this.ecdFileOpenButton.Click += new System.EventHandler(this.ecdFileOpenButton_Click);
			// 
			// decPanelPasswordGropBox
			// 
			this.decPanelPasswordGropBox.Controls.Add(this.decryptionPasswordTextBox);
			this.decPanelPasswordGropBox.Controls.Add(this.label13);
			this.decPanelPasswordGropBox.Enabled = false;
			this.decPanelPasswordGropBox.Location = new System.Drawing.Point(512, 26);
			this.decPanelPasswordGropBox.Name = "decPanelPasswordGropBox";
			this.decPanelPasswordGropBox.Size = new System.Drawing.Size(200, 70);
			this.decPanelPasswordGropBox.TabIndex = 3;
			this.decPanelPasswordGropBox.TabStop = false;
			this.decPanelPasswordGropBox.Text = "Password";
			// 
			// decryptionPasswordTextBox
			// 
			this.decryptionPasswordTextBox.Location = new System.Drawing.Point(6, 36);
			this.decryptionPasswordTextBox.Name = "decryptionPasswordTextBox";
			this.decryptionPasswordTextBox.Size = new System.Drawing.Size(188, 20);
			this.decryptionPasswordTextBox.TabIndex = 3;
			this.decryptionPasswordTextBox.UseSystemPasswordChar = true;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(3, 20);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(81, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "Enter Password";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(3, 12);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(76, 13);
			this.label12.TabIndex = 2;
			this.label12.Text = "File to decrypt:";
			// 
			// decryptionECDFileTextBox
			// 
			this.decryptionECDFileTextBox.AllowDrop = true;
			this.decryptionECDFileTextBox.Location = new System.Drawing.Point(6, 28);
			this.decryptionECDFileTextBox.Name = "decryptionECDFileTextBox";
			this.decryptionECDFileTextBox.ReadOnly = true;
			this.decryptionECDFileTextBox.Size = new System.Drawing.Size(363, 20);
			this.decryptionECDFileTextBox.TabIndex = 1;
			this.decryptionECDFileTextBox.TabStop = false;
			this.decryptionECDFileTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.decryptionECDFileTextBox_DragDrop);
			this.decryptionECDFileTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.decryptionECDFileTextBox_DragEnter);
			// 
			// decryptButton
			// 
			this.decryptButton.Enabled = false;
			this.decryptButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.decryptButton.Location = new System.Drawing.Point(512, 102);
			this.decryptButton.Name = "decryptButton";
			this.decryptButton.Size = new System.Drawing.Size(200, 59);
			this.decryptButton.TabIndex = 4;
			this.decryptButton.Text = "Decrypt";
			this.decryptButton.UseVisualStyleBackColor = true;
			this.decryptButton.Click += new System.EventHandler(this.decryptButton_Click);
			// 
			// addFileOpenFileDialog
			// 
			this.addFileOpenFileDialog.Filter = "All Files (*.*)|*.*";
			this.addFileOpenFileDialog.Multiselect = true;
			// 
			// addFolderBrowserDialog
			// 
			this.addFolderBrowserDialog.Description = "Please select a folder to encrypt!";
			this.addFolderBrowserDialog.ShowNewFolderButton = false;
			// 
			// keyOpenFileDialog
			// 
			this.keyOpenFileDialog.Filter = "All Files (*.*)|*.*";
			// 
			// saveECDFileDialog
			// 
			this.saveECDFileDialog.Filter = "Encrypted Files (*.ecd)|*.ecd";
			// 
			// demoPanel
			// 
			this.demoPanel.Controls.Add(this.buyItNowLinkLabel);
			this.demoPanel.Controls.Add(this.label8);
			this.demoPanel.Location = new System.Drawing.Point(12, 486);
			this.demoPanel.Name = "demoPanel";
			this.demoPanel.Size = new System.Drawing.Size(606, 37);
			this.demoPanel.TabIndex = 4;
			this.demoPanel.Visible = false;
			// 
			// buyItNowLinkLabel
			// 
			this.buyItNowLinkLabel.AutoSize = true;
			this.buyItNowLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.buyItNowLinkLabel.Location = new System.Drawing.Point(251, 9);
			this.buyItNowLinkLabel.Name = "buyItNowLinkLabel";
			this.buyItNowLinkLabel.Size = new System.Drawing.Size(56, 13);
			this.buyItNowLinkLabel.TabIndex = 1;
			this.buyItNowLinkLabel.TabStop = true;
			this.buyItNowLinkLabel.Text = "click here.";
			this.buyItNowLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.buyItNowLinkLabel_LinkClicked);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(1, 9);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(253, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "This is a DEMO version. To buy a full version please";
			// 
			// ecdFileOpenFileDialog
			// 
			this.ecdFileOpenFileDialog.Filter = "Encrypted Files (*.ecd)|*.ecd";
			// 
			// newVersionPanel
			// 
			this.newVersionPanel.BackColor = System.Drawing.Color.Lime;
			this.newVersionPanel.Controls.Add(this.hideNewVersionPanel);
			this.newVersionPanel.Controls.Add(this.label19);
			this.newVersionPanel.Controls.Add(this.newVersionPathLinkLabel);
			this.newVersionPanel.Controls.Add(this.label18);
			this.newVersionPanel.Controls.Add(this.versionLabel);
			this.newVersionPanel.Location = new System.Drawing.Point(282, -1);
			this.newVersionPanel.Name = "newVersionPanel";
			this.newVersionPanel.Size = new System.Drawing.Size(353, 29);
			this.newVersionPanel.TabIndex = 5;
			// 
			// hideNewVersionPanel
			// 
			this.hideNewVersionPanel.BackColor = System.Drawing.SystemColors.Control;
			this.hideNewVersionPanel.Location = new System.Drawing.Point(311, 3);
			this.hideNewVersionPanel.Name = "hideNewVersionPanel";
			this.hideNewVersionPanel.Size = new System.Drawing.Size(37, 23);
			this.hideNewVersionPanel.TabIndex = 4;
			this.hideNewVersionPanel.Text = "Hide";
			this.hideNewVersionPanel.UseVisualStyleBackColor = false;
			this.hideNewVersionPanel.Click += new System.EventHandler(this.hideNewVersionPanel_Click);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(295, 7);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(10, 13);
			this.label19.TabIndex = 3;
			this.label19.Text = "!";
			// 
			// newVersionPathLinkLabel
			// 
			this.newVersionPathLinkLabel.AutoSize = true;
			this.newVersionPathLinkLabel.Location = new System.Drawing.Point(246, 7);
			this.newVersionPathLinkLabel.Name = "newVersionPathLinkLabel";
			this.newVersionPathLinkLabel.Size = new System.Drawing.Size(53, 13);
			this.newVersionPathLinkLabel.TabIndex = 2;
			this.newVersionPathLinkLabel.TabStop = true;
			this.newVersionPathLinkLabel.Text = "click here";
			this.newVersionPathLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.newVersionPathLinkLabel_LinkClicked);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(147, 7);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(103, 13);
			this.label18.TabIndex = 1;
			this.label18.Text = "To download please";
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(3, 7);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(121, 13);
			this.versionLabel.TabIndex = 0;
			this.versionLabel.Text = "MyCrypt 2.0 is available!";
			// 
			// mainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(874, 525);
			this.Controls.Add(this.newVersionPanel);
			this.Controls.Add(this.demoPanel);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.settingsButton);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "mainForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MyCrypt 2.0";
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.tabControl.ResumeLayout(false);
			this.encryptionPage.ResumeLayout(false);
			this.encryptionPage.PerformLayout();
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			this.passwordGroupBox.ResumeLayout(false);
			this.passwordGroupBox.PerformLayout();
			this.keyFileGroupBox.ResumeLayout(false);
			this.keyFileGroupBox.PerformLayout();
			this.contextMenuStripList.ResumeLayout(false);
			this.decryptionPage.ResumeLayout(false);
			this.decryptionPage.PerformLayout();
			this.decPanelPasswordGropBox.ResumeLayout(false);
			this.decPanelPasswordGropBox.PerformLayout();
			this.demoPanel.ResumeLayout(false);
			this.demoPanel.PerformLayout();
			this.newVersionPanel.ResumeLayout(false);
			this.newVersionPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Create writes temp.zip and catches its own failures. The close here runs once Create
		/// returns, on every path, if the shared stream field was set.
		/// </summary>
		private void Pack(string[] itemsList)
			{
				Create(itemsList);
				if (outputStream != null) outputStream.Close();
			}

		#region Functions used to compress
		/// <summary>
		/// Turns a file path into a zip entry name. Example with name "C:\Data\docs\a.txt" and
		/// stripPrefix "C:\Data": stripping gives "\docs\a.txt", which still counts as rooted, so
		/// its root "\" is cut to "docs\a.txt". Replacing gives "docs/a.txt", and relative mode
		/// leaves it as is. A null name gives "".
		/// </summary>
		private string CookZipEntryName(string name, string stripPrefix, bool relativePath)
		{
			if (name == null)
				return "";

			// The prefix is removed only when the name starts with it; a null or empty prefix
			// leaves the name untouched.
			if (stripPrefix != null && stripPrefix.Length > 0)
				if (name.IndexOf(stripPrefix) == 0)
					name = name.Substring(stripPrefix.Length);

			if (System.IO.Path.IsPathRooted(name))
				name = name.Substring(Path.GetPathRoot(name).Length);

			// Zip entry names use forward slashes. After this step only '/' can still appear as a
			// leading separator.
			name = name.Replace(@"\", @"/");

			// Relative mode removes one leading slash; absolute mode makes sure there is exactly
			// one at the front.
			if (relativePath)
			{
				if (name.Length > 0 && (name[0] == Path.AltDirectorySeparatorChar || name[0] == Path.DirectorySeparatorChar))
					name = name.Remove(0, 1);
			}
			else
			{
				if (name.Length > 0 && name[0] != Path.AltDirectorySeparatorChar && name[0] != Path.DirectorySeparatorChar)
					name = name.Insert(0, @"/");
			}

			return name;
		}

		/// <summary>
		/// Uses the prefix that Create set for the item being packed, in relative mode.
		/// </summary>
		private string CookZipEntryName(string name)
		{

			return CookZipEntryName(name, this.removablePathPrefix, true);
		}

		/// <summary>
		/// Adds one file as a deflated entry, copying its last write time, attributes and length
		/// into the entry header before the data is streamed.
		/// </summary>
		private void AddFileSeekableOutput(string file, string entryPath)
		{
			ZipEntry entry = new ZipEntry(entryPath);
			FileInfo fi = new FileInfo(file);
			entry.DateTime = fi.LastWriteTime;
			entry.ExternalFileAttributes = (int)fi.Attributes;
			entry.Size = fi.Length;
			
			entry.CompressionMethod = CompressionMethod.Deflated;
			using (FileStream instream = File.OpenRead(file)) 
			{
				// The entry must be opened on the zip stream before its bytes are copied in.
				outputStream.PutNextEntry(entry);
				this.CopyStreams(instream, this.outputStream, this.GetBuffer());
			}
		}

		/// <summary>
		/// Copies until Read returns 0, updating the packing bar after every chunk. Example: with
		/// fullSize 20000 and the first 8192 bytes copied, the bar shows 40. The value is capped at
		/// 100 because list sizes were measured when items were added and the files may have grown
		/// since.
		/// </summary>
		private void CopyStreams(System.IO.Stream source, System.IO.Stream destination, byte[] buffer)
		{
			bool cont = true;
			// A cancel leaves the loop without the final Flush; Create then stops adding items.
			while (cont && !encryptionCancel)
			{
				int count = source.Read(buffer, 0, buffer.Length);
				if (count > 0)
				{
					destination.Write(buffer, 0, count);

					packingPosition += count;
							int percent = (int)((double)packingPosition / fullSize * 100);
							if(percent > 100)percent = 100;
							packingProgressBar.Value = percent;
							// Lets the UI process clicks, including Cancel, since packing runs on
							// the UI thread.
							System.Windows.Forms.Application.DoEvents();

				}
				else
				{
					destination.Flush();
					cont = false;
				}
			}
		}

		/// <summary>
		/// Allocates the 8192-byte buffer on first use and returns the same array afterwards.
		/// </summary>
		private byte[] GetBuffer()
		{
			if (buffer == null)
			{
				buffer = new byte[this.bufferSize];
			}
			return buffer;
		}

		/// <summary>
		/// Paths that are not existing files are skipped, and nothing is added after a cancel.
		/// </summary>
		private void AddFile(string fileName)
		{
			if (File.Exists(fileName) && !encryptionCancel)
			{
				string entryPath = CookZipEntryName(fileName);
				AddFileSeekableOutput(fileName, entryPath);
			}
		}

		/// <summary>
		/// Adds every file that GetAllFile returns for the folder. Their entry names are relative
		/// to the prefix Create set, so each name starts with the folder's own name.
		/// </summary>
		private void CompressFolder(string basePath)
		{
			if (!encryptionCancel)
			{
				LinkedList<FileInfo> allFiles = directoryMethods.GetAllFile(basePath);

				foreach(FileInfo nextFile in allFiles)
				{
					AddFile(nextFile.FullName);
				}
			}
		}

		/// <summary>
		/// Each item is either a plain file path or a folder in "folder\*.*" form (see
		/// CreateZipPath). Example: for "C:\Data\docs\*.*" the prefix becomes "C:\Data" and entries
		/// read "docs/a.txt". For "C:\Data\a.txt" the prefix is "C:\Data" and the entry is "a.txt".
		/// </summary>
		private void Create(string[] fileSpecs)
		{
			// File.Create replaces any earlier temp.zip in the output folder.
			string zipFilePath = savedECDPath + "\\temp.zip";
			try
			{
				using (FileStream file = File.Create(zipFilePath))
				{
					using (outputStream = new ZipOutputStream(file))
					{
						outputStream.SetLevel(compressionLevel);
						foreach (string fileSpec in fileSpecs)
						{
							if (!encryptionCancel)
							{
								string fileName = Path.GetFileName(fileSpec);
								string pathName = Path.GetDirectoryName(fileSpec);
								removablePathPrefix = pathName; // Trim off what's not needed.
								// The '*' in the file-name part marks a folder item.
								if (fileName.IndexOf('*') >= 0)
								{
									DirectoryInfo dirInfo = new DirectoryInfo(pathName);
									// A drive root has no parent, so the root itself becomes the
									// prefix.
									if (dirInfo.FullName.Equals(Path.GetPathRoot(pathName)))
									{
										this.removablePathPrefix = dirInfo.FullName;
									}
									else
									{
										this.removablePathPrefix = dirInfo.Parent.FullName;
									}
									this.CompressFolder(pathName);
								}
								else
								{
									this.AddFile(pathName + "\\" + fileName);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure sets encryptionCancel, so the click handler skips Encrypt and Wipe
				// and deletes the partial output.
				MessageBox.Show("Packing failed!\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				encryptionCancel = true;
			}
		}

		#endregion

		#region Functions used to Decompress
		/// <summary>
		/// Makes two passes over temp.zip: the first sums entry sizes to get the progress
		/// denominator, and the second extracts. The path must be non-empty, because its last
		/// character is read.
		/// </summary>
		public void Unpack(string whereToUnpack) 
		{
			OverWrite ow = OverWrite.Prompt;
			bool doIt = false;

			// Appending a backslash lets entry names be concatenated directly onto the folder
			// path.
			if (whereToUnpack[whereToUnpack.Length - 1] != '\\')
			{
				whereToUnpack += "\\";
			}


			ZipEntry theEntry;
			//hogy kiszamitsuk hany %ot tett ki az aktualis unpacking pozicio
			long allFileSize = 0;
			long actualPosition = 0;
			double unpackPositionPercent = 0;
			int finalUnpackPositionPercent = 0;

			inputStream = new ZipInputStream(decryptionTempZip.OpenRead());
			// The first pass only totals theEntry.Size; the stream is then reopened so that
			// extraction starts at the first entry.
			while ((theEntry = inputStream.GetNextEntry()) != null && !decryptionCancel)
				allFileSize += theEntry.Size;
			inputStream.Close();

			inputStream = new ZipInputStream(decryptionTempZip.OpenRead());
			// GetFullPath resolves ".." segments. An entry such as "../x.txt" resolves above the
			// folder, fails the ordinal prefix test below, and is skipped.
			string fullWhereToUnpack = Path.GetFullPath(whereToUnpack);
			while ((theEntry = inputStream.GetNextEntry()) != null && !decryptionCancel)
			{
				//only what stays inside the chosen folder is unpacked
				if (!Path.GetFullPath(whereToUnpack + theEntry.Name).StartsWith(fullWhereToUnpack, StringComparison.Ordinal)) continue;
				// Creates the entry's directory, and any missing parents, before its file is
				// written.
				string fPath = whereToUnpack + Path.GetDirectoryName(theEntry.Name);
				string fName = whereToUnpack + Path.GetFileName(theEntry.Name);
				if (fPath.Length > 0)
				{
					Directory.CreateDirectory(fPath);
				}
				


				if (fName != String.Empty)
				{
					FileInfo f = new FileInfo(whereToUnpack + theEntry.Name);
					// The dialog appears only when the file already exists and no Always or Never
					// choice has been made.
					if (f.Exists && ow == OverWrite.Prompt)
					{
						overwriteForm overwriteGui = new overwriteForm(f.FullName);
						overwriteGui.ShowDialog(this);
						// Yes overwrites this file; No overwrites it and switches to Always; OK
						// skips it; Ignore skips it and switches to Never; any other result skips
						// it. doIt keeps its last value afterwards, so under Always or Never every
						// later existing file follows that answer.
						switch (overwriteGui.DialogResult)
						{
							case DialogResult.Yes:
								doIt = true;
								break;
							case DialogResult.No:
								doIt = true;
								ow = OverWrite.Always;
								break;
							case DialogResult.OK:
								doIt = false;
								break;
							case DialogResult.Ignore:
								doIt = false;
								ow = OverWrite.Never;
								break;
							default:
								doIt = false;
								break;
						}
					}

					// Lets the window repaint after the dialog closes, before the copy starts.
					Application.DoEvents();
					this.Refresh();

					if (f.Exists)
					{
						if (doIt)
						{
							// Existiert bereits -> loeschen und ersetzen
							f.IsReadOnly = false;
							f.Delete();
							FileStream streamWriter = f.Create();
							int size = 8192;
							byte[] data = new byte[size];
							// inputStream returns the current entry's data until Read gives 0. A
							// cancel exits with the file only partly written.
							while (!decryptionCancel)
							{
								size = inputStream.Read(data, 0, data.Length);
								//honnan szamitsam hoyg most hol tartok 
								actualPosition += size;
								// Progress is measured over all entries. Example: with allFileSize
								// 10000, a first read of 8192 bytes shows 81.
								unpackPositionPercent = (double)actualPosition / allFileSize;
								finalUnpackPositionPercent = (int)(unpackPositionPercent * 100);
								if (finalUnpackPositionPercent > 100) finalUnpackPositionPercent = 100;
								unpackProgressBar.Value = finalUnpackPositionPercent;
								Application.DoEvents();
								
								if (size > 0)
								{
									streamWriter.Write(data, 0, size);
								}
								else
								{
									streamWriter.Flush();
									streamWriter.Close();
									break;
								}
							}
							streamWriter.Dispose();
						
						}
						else
						{
							//megjelenites
							actualPosition += theEntry.Size;
							unpackPositionPercent = (double)actualPosition / allFileSize;
							finalUnpackPositionPercent = (int)(unpackPositionPercent * 100);
							if (finalUnpackPositionPercent > 100) finalUnpackPositionPercent = 100;
							unpackProgressBar.Value = finalUnpackPositionPercent;
						}

						f = null;
					}
					else
					{
						// New files are created directly; the copy loop is the same as in the
						// overwrite branch.
						FileStream streamWriter = f.Create();
						int size = 8192;
						byte[] data = new byte[size];
						while (!decryptionCancel)
						{
							size = inputStream.Read(data, 0, data.Length);
							//honnan szamitsam hoyg most hol tartok 
							actualPosition += size;
							unpackPositionPercent = (double)actualPosition / allFileSize;
							finalUnpackPositionPercent = (int)(unpackPositionPercent * 100);
							if (finalUnpackPositionPercent > 100) finalUnpackPositionPercent = 100;
							unpackProgressBar.Value = finalUnpackPositionPercent;
							Application.DoEvents();
							
							if (size > 0)
							{
								streamWriter.Write(data, 0, size);
							}
							else
							{
								streamWriter.Flush();
								streamWriter.Close();
								break;
							}
						}
						streamWriter.Dispose();
						
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Writes the .ecd file. It starts with eight fixed header bytes, then a password flag byte
		/// (1 or 0). When the flag is 1, a length byte and the encrypted password characters, each
		/// cast to a byte, follow. The temp.zip bytes then follow, each added to a key-file byte.
		/// Any change to the key walk must be mirrored in Decrypt.
		/// </summary>
		private void Encrypt()
			{
				//encrypting the temporary zip file
				FileInfo sourceFile = new FileInfo(savedECDPath + "\\temp.zip");
				FileStream sourceStream = sourceFile.OpenRead();
				FileStream keyFileStrem = keyFile.OpenRead();
				// The click handler deletes the old output just before this call, so this opens a
				// new, empty file.
				FileStream sinkStream = ecdFile.OpenWrite();
				
				// DecryptionEncryptedFileOpen accepts a file only when the first three of these
				// bytes read back as 2, 0, 0, and it skips the other five.
				sinkStream.WriteByte(2);
				sinkStream.WriteByte(0);
				sinkStream.WriteByte(0);
				sinkStream.WriteByte(1);
				sinkStream.WriteByte(0);
				sinkStream.WriteByte(0);
				sinkStream.WriteByte(0);
				sinkStream.WriteByte(0);
				if (vanPassword)
				{
					RijndaelED rijPassword = new RijndaelED();
					// The password is not applied to the data. Only this encrypted string is
					// stored, and decryptButton_Click decrypts it with the same parameters and
					// compares it with the typed password.
					string encryptedPassword = rijPassword.Encrypt(password, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "MD5", 10, "IV_PLACEHOLDER16",256);
					sinkStream.WriteByte(1);
					// The length is stored in one byte; CheckPassword limits the password to 25
					// characters.
					sinkStream.WriteByte((byte)encryptedPassword.Length);
					byte[] encryptedPasswordArray = new byte[encryptedPassword.Length];
					char[] cArray = encryptedPassword.ToCharArray();
					for (int i = 0; i < encryptedPassword.Length; i++)
					{
						encryptedPasswordArray[i] = (byte)cArray[i];
					}
					sinkStream.Write(encryptedPasswordArray, 0, encryptedPassword.Length);
				}
				else
				{
					sinkStream.WriteByte(0);
				}
				// The temp.zip length is the denominator for the encrypting bar.
				long lastPosition = sourceFile.Length;
				long actualPosition = 0;
			
				int size = 8192;
				byte[] data = new byte[size];
				int count = sourceStream.Read(data, 0, size);
				// Each pass takes up to 8192 data bytes and gathers the same number of key bytes.
				// The key file restarts from the beginning whenever a read returns nothing, so it
				// repeats as often as the data needs.
				while (count != 0 && !encryptionCancel)
				{
					//hogy vegiggyalogoljon
					byte[] keyFileData = new byte[count];
					// An empty key file would return 0 even after reopening, which is why
					// OpenKeyFile refuses one.
					int keyFileSize = keyFileStrem.Read(keyFileData, 0, count);
					if (keyFileSize == 0)
					{
						keyFileStrem.Close();
						keyFileStrem = keyFile.OpenRead();
						keyFileSize = keyFileStrem.Read(keyFileData, 0, count);
					}

					int sizeSum4Loop = keyFileSize;
					// When a key read returns fewer bytes than the data chunk holds, further
					// reads, reopening the file at its end, continue until the count reaches
					// count.
					while (sizeSum4Loop < count)
					{
						byte[] keyFileData2 = new byte[count - sizeSum4Loop];
						int tmp1 = sizeSum4Loop;
						int keyFileSize2 = keyFileStrem.Read(keyFileData2, 0, count - sizeSum4Loop);
						if (keyFileSize2 == 0)
						{
							keyFileStrem.Close();
							keyFileStrem = keyFile.OpenRead();
							keyFileSize2 = keyFileStrem.Read(keyFileData2, 0, count - sizeSum4Loop);
						}
						sizeSum4Loop += keyFileSize2;

						for (int i = tmp1 - 1; i < sizeSum4Loop - 1; i++)
						{
							keyFileData[i] = keyFileData2[i - (tmp1-1)];
						}
					}
					byte[] encryptedData = new byte[count];
					//itt kulon for ciklusba kell tenni!!!(ez az okje az egesznek)
					for (int i = 0; i < count; i++)
					{
						// Byte addition wraps around at 256. Example: data 200 plus key 100 stores
						// 44, and Decrypt's 44 − 100 wraps back to 200.
						data[i] += keyFileData[i];
					}

					for (int i = 0; i < count; i++)
					{
						encryptedData[i] = data[i];
					}

					actualPosition += count;
					int percent = (int)((double)actualPosition / lastPosition * 100); //hogy szazalekban megkapja
					if(percent > 100)percent = 100;
					encryptingProgressBar.Value = percent;
					System.Windows.Forms.Application.DoEvents();
					
					sinkStream.Write(encryptedData, 0, count);

					// Flushing after every chunk keeps the output file current while the UI keeps
					// running.
					sinkStream.Flush();
					count = sourceStream.Read(data, 0, size);
				}
				sourceStream.Close();
				keyFileStrem.Close();
				sinkStream.Close();
			}

		/// <summary>
		/// Reverses Encrypt: it reads the data part of the .ecd from decryptionFS, subtracts key
		/// bytes walked exactly as in Encrypt, and writes the result to temp.zip inside the target
		/// folder. The loop stops early when a cancel clears decryptionRunning.
		/// </summary>
		private void Decrypt()
			{
				string tempZipPath;
				// The target folder is created here; DecryptionFunction deletes it recursively on
				// cancel or on a ZipException.
				DirectoryInfo destinationFolder = new DirectoryInfo(decryptionDecryptToFolderPath);
				if (!destinationFolder.Exists)
				{
					destinationFolder.Create();
				}
				//ezzel meg van oldva hogy ha a vegen van egy \ jel akkor is forditani a directoryt, vagy ha csak fajl akkor is
				if (decryptionDecryptToFolderPath[decryptionDecryptToFolderPath.Length - 1] == '\\')
				{
					tempZipPath = decryptionDecryptToFolderPath + "temp.zip";
				}
				else
				{
					tempZipPath = decryptionDecryptToFolderPath + "\\temp.zip";
				}
				decryptionTempZip = new FileInfo(tempZipPath); //ide rakja le az uj file-t
				if (decryptionTempZip.Exists)
				{
					// Clearing read-only lets a temp.zip left from an earlier run be deleted.
					decryptionTempZip.IsReadOnly = false;
					decryptionTempZip.Delete();
				}
				FileStream keyFileStrem = decryptionKeyFile.OpenRead();
				FileStream sinkStream = decryptionTempZip.Create(); //temp.zip fileba kiirja az eredmenyt majd azt unpackolja
				long lastPosition = decryptionECDFile.Length;
				long actualPosition = 0;

				int size = 8192;
				byte[] data = new byte[size];
				// decryptionFS already stands past the header, so the first byte read pairs with
				// the first key byte, as it did during encryption.
				int count = decryptionFS.Read(data, 0, size);
				while (count != 0 && decryptionRunning)
				{
					byte[] keyFileData = new byte[count];
					int keyFileSize = keyFileStrem.Read(keyFileData, 0, count);
					if (keyFileSize == 0)
					{
						keyFileStrem.Close();
						keyFileStrem = decryptionKeyFile.OpenRead();
						keyFileSize = keyFileStrem.Read(keyFileData, 0, count);
					}

					int sizeSum4Loop = keyFileSize;
					while (sizeSum4Loop < count && decryptionRunning)
					{
						byte[] keyFileData2 = new byte[count - sizeSum4Loop];
						int tmp1 = sizeSum4Loop;
						int keyFileSize2 = keyFileStrem.Read(keyFileData2, 0, count - sizeSum4Loop);
						if (keyFileSize2 == 0)
						{
							keyFileStrem.Close();
							keyFileStrem = decryptionKeyFile.OpenRead();
							keyFileSize2 = keyFileStrem.Read(keyFileData2, 0, count - sizeSum4Loop);
						}
						sizeSum4Loop += keyFileSize2;

						for (int i = tmp1 - 1; i < sizeSum4Loop - 1; i++)
						{
							keyFileData[i] = keyFileData2[i - (tmp1 - 1)];
						}
					}
					byte[] decryptedData = new byte[count];
					//itt kulon for ciklusba kell tenni!!!(ez az okje az egesznek)
					for (int i = 0; i < count; i++)
					{
						// Byte subtraction wraps around, undoing the addition in Encrypt when the
						// same key file is used.
						data[i] -= keyFileData[i];
					}

					for (int i = 0; i < count; i++)
					{
						decryptedData[i] = data[i];
					}

					actualPosition += count;
					// The denominator is the .ecd length minus the eight header bytes. Example: a
					// 16392-byte file after its first 8192 bytes shows 50. The cap covers the
					// password block, which is not in this count.
					int percent = (int)((double)actualPosition / (lastPosition - 8) * 100); //hogy szazalekban megkapja
					if (percent > 100) percent = 100;
					decryptionProgressBar.Value = percent;
					System.Windows.Forms.Application.DoEvents();

					sinkStream.Write(decryptedData, 0, count);

					sinkStream.Flush();
					count = decryptionFS.Read(data, 0, size);
				}
				decryptionFS.Close();
				keyFileStrem.Close();
				sinkStream.Close();



			}

		/// <summary>
		/// Chooses the overwrite pattern from ShreddingMethod: 1, 2 or 3. Any other value uses
		/// random bytes. Nothing runs after a cancel.
		/// </summary>
		private void Wipe()
		{
			if (!encryptionCancel)
			{
				switch (mySettings.ShreddingMethod)
				{
					case 1:
						WipeWithZeroCharacters();
						break;
					case 2:
						WipeWithOneCharacters();
						break;
					case 3:
						WipeWithRandomBytes();
						break;
					default:
						WipeWithRandomBytes();
						break;
				}
			}
		}

		/// <summary>
		/// Overwrites every listed source file and temp.zip in place, NumberOfWrites times each,
		/// with the byte value 48. Example: a 10000-byte file gets a write of 8192 and then one of
		/// 1808. A zero-length file gets no writes.
		/// </summary>
		private void WipeWithZeroCharacters()
		{
			FileInfo tempFile = new FileInfo(savedECDPath + "//temp.zip"); //haszaltt letrehozott zip fajl
			// The progress total is (fullSize + temp.zip length) × NumberOfWrites, so the bar
			// spans every pass over every file.
			long sumFileSize = fullSize + tempFile.Length; //itt ki kellett szamitani a teljes merettel!!!!
			sumFileSize *= mySettings.NumberOfWrites;
			long allWritedFileSize = 0;

			LinkedList<FileInfo> allFiles = GetAllFileFromListView();

			foreach (FileInfo currentFile in allFiles)
			{
				if (!encryptionCancel)
				{
					for (int rewriteNumber = 1; rewriteNumber <= mySettings.NumberOfWrites; rewriteNumber++)
					{
						if (!encryptionCancel)
						{
							// OpenWrite starts at offset 0 and does not truncate, so each pass
							// covers the file's existing length.
							FileStream writeStream = currentFile.OpenWrite();
							int bufferSize = 8192; //buffer size mind a writenak mind a readnek egyarant ugyan csak a read az ami a hatekonysag szempontjabol lenyeges
							long finalSize = currentFile.Length;
							if (bufferSize > finalSize) bufferSize = (int)finalSize;
							long tmpSize = finalSize;
							byte[] writeBuffer = new byte[bufferSize];


							while (tmpSize > 0 && !encryptionCancel)
							{
								for (int i = 0; i < bufferSize; i++)
								{
									writeBuffer[i] = 48;
								}
								writeStream.Write(writeBuffer, 0, bufferSize);
								tmpSize -= bufferSize;
								allWritedFileSize += bufferSize;

								int overwritedPercent = (int)((double)allWritedFileSize / sumFileSize * 100);
								if (overwritedPercent > 100) overwritedPercent = 100;
								wipeProgressBar.Value = overwritedPercent;
								System.Windows.Forms.Application.DoEvents();
								
								// The last chunk shrinks to what is left, so no bytes are written
								// past the original length.
								if (bufferSize > tmpSize) bufferSize = (int)tmpSize;
								writeBuffer = new byte[bufferSize];
							}
							writeStream.Flush();
							writeStream.Close();
						}
					}
				}
			}
			// Deletes the sources and temp.zip only when the setting asks for it and there was no
			// cancel.
			if (mySettings.DeleteAllAfterWipe && !encryptionCancel)DeleteAll();
		}
		/// <summary>
		/// Same procedure as WipeWithZeroCharacters, but fills each pass with the byte value 49.
		/// </summary>
		private void WipeWithOneCharacters()
		{
			FileInfo tempFile = new FileInfo(savedECDPath + "//temp.zip");
			long sumFileSize = fullSize + tempFile.Length;
			sumFileSize *= mySettings.NumberOfWrites;
			long allWritedFileSize = 0;
			LinkedList<FileInfo> allFiles = GetAllFileFromListView();

			foreach (FileInfo currentFile in allFiles)
			{
				if (!encryptionCancel)
				{
					for (int rewriteNumber = 1; rewriteNumber <= mySettings.NumberOfWrites; rewriteNumber++)
					{
						if (!encryptionCancel)
						{
							FileStream writeStream = currentFile.OpenWrite();
							int bufferSize = 8192; //buffer size mind a writenak mind a readnek egyarant ugyan csak a read az ami a hatekonysag szempontjabol lenyeges
							long finalSize = currentFile.Length;
							if (bufferSize > finalSize) bufferSize = (int)finalSize;
							long tmpSize = finalSize;
							byte[] writeBuffer = new byte[bufferSize];

							while (tmpSize > 0 && !encryptionCancel) //ciklusban van az overwriteolas
							{
								for (int i = 0; i < bufferSize; i++)
								{
									writeBuffer[i] = 49;
								}
								writeStream.Write(writeBuffer, 0, bufferSize);
								tmpSize -= bufferSize;
								allWritedFileSize += bufferSize;

								int overwritedPercent = (int)((double)allWritedFileSize / sumFileSize * 100);
								if (overwritedPercent > 100) overwritedPercent = 100;
								wipeProgressBar.Value = overwritedPercent;
								System.Windows.Forms.Application.DoEvents();
								
								if (bufferSize > tmpSize) bufferSize = (int)tmpSize;
								writeBuffer = new byte[bufferSize];
							}
							writeStream.Flush();
							writeStream.Close();
						}
					}
				}
			}
			if (mySettings.DeleteAllAfterWipe && !encryptionCancel) DeleteAll();
		}

		/// <summary>
		/// Same procedure again, filling each pass with pseudo-random values from 0 to 126;
		/// Random.Next excludes its upper bound of 127.
		/// </summary>
		private void WipeWithRandomBytes()
		{
			FileInfo tempFile = new FileInfo(savedECDPath + "//temp.zip");
			long sumFileSize = fullSize + tempFile.Length;
			sumFileSize *= mySettings.NumberOfWrites;
			long allWritedFileSize = 0;
			LinkedList<FileInfo> allFiles = GetAllFileFromListView();

			foreach (FileInfo currentFile in allFiles)
			{
				if (!encryptionCancel)
				{
					for (int rewriteNumber = 1; rewriteNumber <= mySettings.NumberOfWrites; rewriteNumber++)
					{
						if (!encryptionCancel)
						{
							FileStream writeStream = currentFile.OpenWrite();
							// A new Random is created for every pass over a file.
							Random r = new Random();
							int bufferSize = 8192; //buffer size mind a writenak mind a readnek egyarant ugyan csak a read az ami a hatekonysag szempontjabol lenyeges
							long finalSize = currentFile.Length;
							if (bufferSize > finalSize) bufferSize = (int)finalSize;
							long tmpSize = finalSize;
							byte[] writeBuffer = new byte[bufferSize];
							while (tmpSize > 0 && !encryptionCancel)
							{
								for (int i = 0; i < bufferSize; i++)
								{
									writeBuffer[i] = (byte)r.Next(0, 127);
								}
								writeStream.Write(writeBuffer, 0, bufferSize);
								tmpSize -= bufferSize;
								allWritedFileSize += bufferSize;

								int overwritedPercent = (int)((double)allWritedFileSize / sumFileSize * 100);
								if (overwritedPercent > 100) overwritedPercent = 100;
								wipeProgressBar.Value = overwritedPercent;
								System.Windows.Forms.Application.DoEvents();
								
								if (bufferSize > tmpSize) bufferSize = (int)tmpSize;
								writeBuffer = new byte[bufferSize];
							}
							writeStream.Flush();
							writeStream.Close();
						}
					}
				}
			}
			if (mySettings.DeleteAllAfterWipe && !encryptionCancel) DeleteAll();
		}

		/// <summary>
		/// Expands the list into real files: a folder item becomes every file inside it, and a file
		/// item becomes itself. temp.zip is appended last. Read-only is cleared on disk for each
		/// file so the wipe passes can open them for writing.
		/// </summary>
		private LinkedList<FileInfo> GetAllFileFromListView()
		{
			LinkedList<FileInfo> allFiles = new LinkedList<FileInfo>();
			String[] itemsArray = CreateItemListArray();
			foreach (String path in itemsArray)
			{
				String fileName = System.IO.Path.GetFileName(path);
				String directoryName = System.IO.Path.GetDirectoryName(path);
				if (fileName.IndexOf('*') >= 0)
				{
					foreach (FileInfo fi2 in directoryMethods.GetAllFile(directoryName))
					{
						fi2.IsReadOnly = false;
						allFiles.AddLast(fi2);
					}
				}
				else
				{
					FileInfo fi2 = new FileInfo(directoryName + "\\" + fileName);
					fi2.IsReadOnly = false;
					allFiles.AddLast(fi2);
				}
			}
			FileInfo tempFile = new FileInfo(savedECDPath + "//temp.zip");
			tempFile.IsReadOnly = false;
			allFiles.AddLast(tempFile);
			return allFiles;
		}
		/// <summary>
		/// Deletes each folder item recursively and each file item individually, then temp.zip. The
		/// click handler checks that temp.zip exists before deleting it again.
		/// </summary>
		private void DeleteAll()
		{
			String[] itemsArray = CreateItemListArray();
			foreach (String path in itemsArray)
			{
				String fileName = System.IO.Path.GetFileName(path);
				String directoryName = System.IO.Path.GetDirectoryName(path);
				if (fileName.IndexOf('*') >= 0)
				{
					DirectoryInfo allAllDirectory = new DirectoryInfo(directoryName);
					allAllDirectory.Delete(true);
				}
				else
				{
					FileInfo currentFile = new FileInfo(directoryName + "\\" + fileName);
					currentFile.Delete();
				}
			}
			FileInfo tempFile = new FileInfo(savedECDPath + "//temp.zip");
			tempFile.IsReadOnly = false;
			tempFile.Delete();
		}
		/// <summary>
		/// In demo mode the window title, buttons and tab captions show the remaining encryption
		/// and decryption counts; otherwise the plain captions are restored. It is called after
		/// every change to those counts.
		/// </summary>
		public void DemoVersionTexts() 
		{
			if (myRegistry.Demo)
			{
				this.Text = "MyCrypt 2.0 DEMO";
				this.demoPanel.Visible = true;
				encryptButtom.Text = "Encrypt (" + myRegistry.LeftUseEncryption + ")";
				encryptionPage.Text = "Encryption (" + myRegistry.LeftUseEncryption + ")";
				decryptButton.Text = "Decrypt (" + myRegistry.LeftUseDecryption + ")";
				decryptionPage.Text = "Decryption (" + myRegistry.LeftUseDecryption + ")";
			}
			else
			{
				this.Text = "MyCrypt 2.0";
				this.demoPanel.Visible = false;
				encryptButtom.Text = "Encrypt";
				encryptionPage.Text = "Encryption";
				decryptButton.Text = "Decrypt";
				decryptionPage.Text = "Decryption";
			}
		}

		#region Control Handles
		/// <summary>
		/// Ends the process at once instead of closing the form normally.
		/// </summary>
		private void exitButton_Click(object sender, EventArgs e)
		{
			Environment.Exit(0);
		}

		/// <summary>
		/// After OK, settings and registry values are reloaded so that captions and the new-version
		/// panel reflect the new choices. Turning the version check off hides the panel.
		/// </summary>
		private void settingsButton_Click(object sender, EventArgs e)
		{
			settingsForm = new settingsForm(settingsFilePath);
			settingsForm.ShowDialog(this);
			if (settingsForm.DialogResult == DialogResult.OK)
			{
				mySettings.Load();	//hogy ujracsekkolja a beallitasokat
				myRegistry.Load();	//hogy uj beallitasokkal teszteljen, hogy van e uj verzió
				DemoVersionTexts();
				if (mySettings.CheckForNewVersion)
				{
					if(CompareVersions())
						NewVersionPanelShow();
				}
				else
				{
					NewVersionPanelHide();
				}
				this.Refresh();
				this.settingsForm.DialogResult = DialogResult.Cancel; //hogy jol jelenitse meg azt ujra
			}
			tabControl.Select();
		}

		/// <summary>
		/// Opens help.html through the shell. A Win32Exception with this one error code shows its
		/// message; one with any other code is ignored, and any other exception is shown.
		/// </summary>
		private void helpButton_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start(helpFilePath);
			}
			catch (System.ComponentModel.Win32Exception wne)
			{
				if (wne.ErrorCode == -2147467259)
					MessageBox.Show(wne.Message);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			tabControl.Select();
		}

		/// <summary>
		/// Opens the purchase page in the default handler, with the same error handling as the help
		/// button.
		/// </summary>
		private void buyItNowLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(@"http://www.vendor.example");
			}
			catch (System.ComponentModel.Win32Exception wne)
			{
				if (wne.ErrorCode == -2147467259)
					MessageBox.Show(wne.Message);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			tabControl.Select();
		}

		/// <summary>
		/// Builds the help and settings paths from the program's start folder, then loads settings
		/// and registry values. The folder icon is added first so that it gets image index 0.
		/// </summary>
		private void mainForm_Load(object sender, EventArgs e)
		{
			string s = Application.StartupPath; //ugy kell hivni az alkalmazashalo eleresere dll is futo, el tudja helt helyen donteni
			FileInfo hF = new FileInfo(s + @"\help\help.html");
			helpFilePath = hF.FullName;
			FileInfo f = new FileInfo(s + @"\app.set");
			settingsFilePath = f.FullName;
			mySettings = new MySettingsSpace.MySettings(settingsFilePath);
			mySettings.Load();
			myRegistry.Load();
			DemoVersionTexts();
			smallImageList.Images.Add(global::MyCrypt.Properties.Resources.folderIcon);
			// A single argument is treated as an .ecd file to decrypt when its extension is
			// exactly ".ecd". The comparison is case-sensitive, so ".ECD" is added to the
			// encryption list instead.
			if (vanArgumentum && argumentumok.Length == 1) //csak akkor aktiv ha ez a masodik eset
			{
				if (Path.GetExtension(argumentumok[0]) == ".ecd")
				{
					tabControl.SelectTab(1);
					decryptionECDFile = new FileInfo(argumentumok[0]);
					decryptionECDFilePath = argumentumok[0];
					DecryptionEncryptedFileOpen();
				}
				else
				{
					FileInfo fi2 = new FileInfo(argumentumok[0]);
					if (fi2.Exists)
					{
						AddFiles(argumentumok[0]);
					}
					else
					{
						DirectoryInfo di2 = new DirectoryInfo(argumentumok[0]);
						if (di2.Exists)
						{
							AddFolder(argumentumok[0]);
						}
					}
				}
			}
			else
			{
				// Otherwise each argument that is an existing file or folder is added to the
				// encryption list, and others are ignored.
				foreach (String s2 in argumentumok)
				{
					FileInfo fi2 = new FileInfo(s2);
					if (fi2.Exists)
					{
						AddFiles(s2);
					}
					else
					{
						DirectoryInfo di2 = new DirectoryInfo(s2);
						if (di2.Exists)
						{
							AddFolder(s2);
						}
					}
				}
			}
			if (mySettings.CheckForNewVersion) //csak ha az alkalmazas elindulasakor engedelyezve van
			{
				// CheckNewVersion stores its result in the registry from a background thread.
				// CompareVersions runs right after the thread starts and reads whatever the
				// registry holds at that moment, which may be the value an earlier run stored.
				Thread newVersionThread = new Thread(() => CheckNewVersion());
				newVersionThread.Start();
				Application.DoEvents(); //hogy ne torte le
				if (CompareVersions())
					NewVersionPanelShow();
			}
			tabControl.Select();
		}

		#region Encryption Handles

		/// <summary>
		/// Removes the selected items and subtracts their sizes from fullSize. Their icons stay in
		/// the image list, so the indices of the remaining items stay valid. An empty list disables
		/// Encrypt, Remove and the context menu.
		/// </summary>
		private void RemoveSelectedItems()
		{
			foreach (ListViewItem currentItems in listView1.SelectedItems)
			{
				listView1.Items.Remove(currentItems);
				fullSize -= this.GetSizeFromListViewItem(currentItems);
			}

			numberOfItemsLabel.Text = listView1.Items.Count.ToString();
			if (listView1.Items.Count < 1)
			{
				encryptButtom.Enabled = false;
				removeButton.Enabled = false;
				contextMenuStripList.Enabled = false;
			}
			sumSizeLabel.Text = SizeEditing(fullSize);
		}

		/// <summary>
		/// Columns are name, directory and byte length as a plain number, which
		/// GetSizeFromListViewItem parses back. The image index is the icon AddFiles has just
		/// appended.
		/// </summary>
		private ListViewItem CreateOneFileListViewItem(string oneFilePath) 
		{
			FileInfo f = new FileInfo(oneFilePath);
			string[] tmpListViewItem = { f.Name, f.DirectoryName, f.Length.ToString() };
			return new ListViewItem(tmpListViewItem, iconCounter++);
		}

		/// <summary>
		/// The location column holds the folder's parent, or the folder itself when it is a drive
		/// root and has no parent. The size comes from GetFolderSize, and image 0 is the folder
		/// icon.
		/// </summary>
		private ListViewItem CreateOneFolderListViewItem(string oneDirectoryPath)
		{
			DirectoryInfo d = new DirectoryInfo(oneDirectoryPath);
			string[] tmpListViewItem = new string[3];
			tmpListViewItem[0] = d.Name;
			if (d.FullName.Equals(Path.GetPathRoot(oneDirectoryPath)))
			{
				tmpListViewItem[1] = d.FullName;
			}
			else
			{
				tmpListViewItem[1] = d.Parent.FullName;
			}

			tmpListViewItem[2] = directoryMethods.GetFolderSize(d.FullName).ToString();
				
			return new ListViewItem(tmpListViewItem, 0);
		}

		/// <summary>
		/// Shows one message box with location\name for each selected item.
		/// </summary>
		private void GetSelectedInfo() 
		{
			foreach (ListViewItem lvI in listView1.SelectedItems)
			{
				int i = 0;
				string[] s = new string[3];
				foreach (ListViewItem.ListViewSubItem subItem in lvI.SubItems)
				{
					s[i] = subItem.Text;
					i++;
				}
				MessageBox.Show(s[1] + "\\" + s[0]);
			}
		}

		/// <summary>
		/// Joins the location and name columns. Example: "C:\Data" and "a.txt" give
		/// "C:\Data\a.txt"; a location that already ends in a backslash gets no second one.
		/// </summary>
		private string CreatePathFromListViewItem(ListViewItem oneListViewItem)
		{
			int i = 0;
			string[] tmp = new string[3];
			foreach (ListViewItem.ListViewSubItem subItem in oneListViewItem.SubItems)
			{
				tmp[i] = subItem.Text;
				i++;
			}

			char[] c = tmp[1].ToCharArray();
			if (c[c.Length - 1] != '\\')
			{
				return tmp[1] + "\\" + tmp[0];
			}
			else
			{
				return tmp[1] + tmp[0];
			}
		}

		/// <summary>
		/// Existing directories get "\*.*" appended (or "*.*" after a trailing backslash). Create,
		/// GetAllFileFromListView and DeleteAll rely on this '*' to tell folder items from files.
		/// File paths are returned unchanged.
		/// </summary>
		private string CreateZipPath(string onePath)
		{
			DirectoryInfo d = new DirectoryInfo(onePath);
			if (d.Exists)
			{
				char[] c = onePath.ToCharArray();
				if (c[c.Length - 1] != '\\')
				{
					onePath += "\\*.*";
				}
				else
				{
					onePath += "*.*";
				}
			}
			return onePath;
		}

		/// <summary>
		/// Parses the third column, which must hold a plain byte count. SizeEditing's formatted
		/// text appears only in the total label.
		/// </summary>
		private long GetSizeFromListViewItem(ListViewItem oneListViewItem)
		{
			int i = 0;
			string[] tmp = new string[3];
			foreach (ListViewItem.ListViewSubItem subItem in oneListViewItem.SubItems)
			{
				tmp[i] = subItem.Text;
				i++;
			}
			return long.Parse(tmp[2]);
		}

		/// <summary>
		/// Returns "" when both boxes are empty (no password), null after showing an error, or the
		/// password. Only the first box is length-checked: more than 25 is too long and 1 or 2 is
		/// too short. An empty password with a filled confirmation fails as a mismatch.
		/// </summary>
		private string CheckPassword()
		{
			string password = passwordTextBox.Text;
			string confirm = passwordConfirmTextBox.Text;

			if (password.Length == 0 && confirm.Length == 0) return "";
			else if (password.Length > 25)
			{
				MessageBox.Show("The password is too long!\nMaximum 25 character!", "Password Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			else if (password.Length > 0 && password.Length < 3)
			{
				MessageBox.Show("The password is too short!\nMinimum 3 character!", "Password Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			else if (!password.Equals(confirm))
			{
				MessageBox.Show("The password confirmation is not correct!", "Password Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			else return password;
		}

		/// <summary>
		/// An empty key file is refused because every data byte needs a key byte. The method can
		/// only enable Encrypt; in demo mode it also requires encryptions left.
		/// </summary>
		private void OpenKeyFile(string path)
		{
			if (new FileInfo(path).Length == 0) //an empty key file can't encrypt anything
			{
				MessageBox.Show("The key file is empty!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			keyFile = new FileInfo(path);
			keyFileTextBox.Text = keyFile.Name;
			vanKey = true;
			if (myRegistry.Demo)
			{
				if (vanKey && vanECDFile && listView1.Items.Count > 0 && myRegistry.LeftUseEncryption > 0) encryptButtom.Enabled = true;
			}
			else
			{
				if (vanKey && vanECDFile && listView1.Items.Count > 0) encryptButtom.Enabled = true; //ha be van allitva a kulcs es crypt file is, es piszok lagy a listan akkor engedelyezv ejem a gombot
			}
		}

		/// <summary>
		/// Example: 1536 bytes gives "1.50 KByte", and 5368709120 gives "5.00 GByte". Values of 1
		/// TB and above are still shown in GByte. The decimal separator follows the current
		/// culture.
		/// </summary>
		private string SizeEditing(long size)
		{
			if (size < 1024) return size.ToString() + " Byte";
			else if (size >= 1024 && size < 1048576) //1 kB - 1 MB
			{
				return ((float)size / 1024).ToString(".00") + " KByte";
			}
			else if (size >= 1048576 && size < 1073741824) //1 MB - 1 GB
			{
				return ((float)size / 1048576).ToString(".00") + " MByte";
			}
			else if (size >= 1073741824 && size < 1099511627776) //1 Gb - 1 TB
			{
				return ((float)size / 1073741824).ToString(".00") + " GByte";
			}
			else return ((float)size / 1073741824).ToString(".00") + " GByte";
		}

		/// <summary>
		/// Resets the encryption tab to its empty state. Unchecking the wipe box fires
		/// CheckedChanged, which also resets the wipe field.
		/// </summary>
		private void ClearEncryptionPanel()
		{
			sumSizeLabel.Text = "0 Byte";
			numberOfItemsLabel.Text = "0";
			encryptButtom.Enabled = false;
			removeButton.Enabled = false;
			contextMenuStripList.Enabled = false;
			vanKey = false;
			vanECDFile = false;
			listView1.Items.Clear();
			fullSize = 0;
			ecdFileTextBox.Text = "";
			keyFileTextBox.Text = "";
			passwordTextBox.Text = "";
			passwordConfirmTextBox.Text = "";
			wipeCheckBox.Checked = false;
			ecdFile = null;
			keyFile = null;
		}

		/// <summary>
		/// Resetting packingPosition makes the next packing start at 0 percent.
		/// </summary>
		private void ClearEncryptionPanelProgressState()
		{
			packingPosition = 0;
			packingProgressBar.Value = 0;
			encryptingProgressBar.Value = 0;
			wipeProgressBar.Value = 0;
		}

		/// <summary>
		/// One path per list item, with folders in "\*.*" form, as Create and the wipe methods
		/// expect.
		/// </summary>
		private string[] CreateItemListArray()
		{
			int z = 0;
			String[] itemsList = new String[listView1.Items.Count];
			foreach (ListViewItem lvItem in listView1.Items)
			{
				itemsList[z] = CreateZipPath(this.CreatePathFromListViewItem(lvItem)); //normal parsing
				z++;
			}
			return itemsList;
		}

		private void listView1_DragEnter(object sender, DragEventArgs e)
		{
			// Only file-system drops are accepted.
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
			else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Each dropped path is added as a file or a folder; paths that are neither are ignored.
		/// </summary>
		private void listView1_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				foreach (string s in files)
				{
					FileInfo fi = new FileInfo(s);
					if (fi.Exists)
					{
						this.AddFiles(s);
					}
					else
					{
						DirectoryInfo di = new DirectoryInfo(s);
						if (di.Exists)
						{
							this.AddFolder(s);
						}
					}
				}
			}
		}

		/// <summary>
		/// The shell icon is appended to the image list before the item is built, so iconCounter
		/// points at it. Nothing stops the same file from being added twice, in which case fullSize
		/// counts it twice.
		/// </summary>
		private void AddFiles(string oneFilePath)
		{
			IntPtr hImgSmall; //the handle to the system image list
			SHFILEINFO shinfo = new SHFILEINFO();
			hImgSmall = Win32.SHGetFileInfo(oneFilePath, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON);
			System.Drawing.Icon oneImageIcon = System.Drawing.Icon.FromHandle(shinfo.hIcon);
			smallImageList.Images.Add(oneImageIcon);
			ListViewItem tmp = CreateOneFileListViewItem(oneFilePath);
			listView1.Items.Add(tmp);
			fullSize += GetSizeFromListViewItem(tmp);
			// Clearing the name keeps earlier selections out of the next dialog.
			addFileOpenFileDialog.FileName = "";
			if (myRegistry.Demo)
			{
				if (vanKey && vanECDFile && listView1.Items.Count > 0 && myRegistry.LeftUseEncryption > 0) encryptButtom.Enabled = true;
			}
			else
			{
				if (vanKey && vanECDFile && listView1.Items.Count > 0) encryptButtom.Enabled = true;
			}
			numberOfItemsLabel.Text = listView1.Items.Count.ToString();
			sumSizeLabel.Text = SizeEditing(fullSize);
			if (listView1.Items.Count > 0)
			{
				removeButton.Enabled = true;
				contextMenuStripList.Enabled = true; //ha egy elem is aktiv, akkor ujraaktiavlja a popup menut
			}
		}

		private void addFilesButton_Click(object sender, EventArgs e)
		{
			if (addFileOpenFileDialog.ShowDialog(this) == DialogResult.OK)
			 {
				foreach (string oneFilePath in addFileOpenFileDialog.FileNames)
				{
					AddFiles(oneFilePath);		
				}
			}
		}

		private void keyFileTextBox_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
			else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Only the first dropped path is used, and only if it is an existing file.
		/// </summary>
		private void keyFileTextBox_DragDrop(object sender, DragEventArgs e)
		{	
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
				FileInfo f = new FileInfo(s[0]);
				if (f.Exists)
				{
					OpenKeyFile(s[0]);
				}
			}
		}

		private void keyFileOpenButton_Click(object sender, EventArgs e)
		{
			if (keyOpenFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				OpenKeyFile(keyOpenFileDialog.FileName);
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			RemoveSelectedItems();
		}

		/// <summary>
		/// Folder items use image 0, so no icon is added here; the size comes from
		/// CreateOneFolderListViewItem.
		/// </summary>
		private void AddFolder(string oneFolderPath)
		{
			ListViewItem tmp = CreateOneFolderListViewItem(oneFolderPath);
			listView1.Items.Add(tmp);
			fullSize += GetSizeFromListViewItem(tmp);
			if (myRegistry.Demo)
			{
				if (vanKey && vanECDFile && listView1.Items.Count > 0 && myRegistry.LeftUseEncryption > 0) encryptButtom.Enabled = true;
			}
			else
			{
				if (vanKey && vanECDFile && listView1.Items.Count > 0) encryptButtom.Enabled = true;
			}
			numberOfItemsLabel.Text = listView1.Items.Count.ToString();
			sumSizeLabel.Text = SizeEditing(fullSize);
			if (listView1.Items.Count > 0)
			{
				removeButton.Enabled = true;
				contextMenuStripList.Enabled = true; //ha egy elem is aktiv, akkor ujraaktiavlja a popup menut
			}
		}

		private void addFolderButton_Click(object sender, EventArgs e)
		{
			if (addFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				AddFolder(addFolderBrowserDialog.SelectedPath);
			}
		}

		/// <summary>
		/// The button starts an encryption when idle and asks to cancel while one runs. Because all
		/// work runs on the UI thread with DoEvents, the cancel click re-enters this handler and
		/// takes the else branch.
		/// </summary>
		private void encryptButtom_Click(object sender, EventArgs e)
		{
			if (!encryptionRunning)
			{
				encryptionRunning = true;
				password = CheckPassword();
				if (password != null)
				{
					vanPassword = password.Length > 0;
					// In demo mode one use is spent and saved before any work starts, even if
					// packing later fails. Otherwise the counters are overwritten with random
					// values from 0 to 98.
					if (myRegistry.Demo)
					{
						myRegistry.LeftUseEncryption -= 1;
						myRegistry.Save();
						DemoVersionTexts();
					}
					else
					{
						Random numberForEncryptionCounter = new Random();
						myRegistry.LeftUseEncryption = numberForEncryptionCounter.Next(0, 99);
						myRegistry.LeftUseDecryption = numberForEncryptionCounter.Next(0, 99);
						myRegistry.Save();
					}
					encryptButtom.Text = "Cancel";
					// Order matters. Packing writes temp.zip, then the old output is deleted so
					// Encrypt writes a new file. Wiping runs while temp.zip still exists, so it
					// can be overwritten, and only then is temp.zip removed.
					Pack(CreateItemListArray());
					if (ecdFile.Exists) ecdFile.IsReadOnly = false;
					ecdFile.Delete();

					if (!encryptionCancel) Encrypt();
					if (wipe && !encryptionCancel) Wipe();
					FileInfo tmp = new FileInfo(savedECDPath + "\\temp.zip");
					if (tmp.Exists)
					{
						tmp.IsReadOnly = false;
						tmp.Delete();
					}
					ClearEncryptionPanelProgressState();
					if (!encryptionCancel)
					{
						MessageBox.Show("Encryption Done!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
						encryptionCancel = false;
						DemoVersionTexts();
						encryptionRunning = false;
					}
					else
					{
						// After a cancel, temp.zip and the partly written .ecd in the output
						// folder are deleted.
						FileInfo tmpTemp = new FileInfo(savedECDPath + "\\temp.zip");
						if (tmpTemp.Exists)
						{
							tmpTemp.IsReadOnly = false;
							tmpTemp.Delete();
						}
						FileInfo tmpecdFile = new FileInfo(savedECDPath + "\\" + ecdFile.Name);
						if (tmpecdFile.Exists)
						{
							tmpecdFile.IsReadOnly = false;
							tmpecdFile.Delete();
						}
						DemoVersionTexts();
						encryptionCancel = false;
						encryptionRunning = false;
					}
					if (mySettings.CleanEncryptionPanelCheckBox)
					{
						ClearEncryptionPanel();
					}
				}
				else
				{
					encryptionRunning = false;
				}
			}
			else
			{
				if (MessageBox.Show("Do you really want to cancel?", "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					encryptionCancel = true;
					encryptionRunning = false;
				}
				DemoVersionTexts();
			}
		}

		/// <summary>
		/// The dialog result is not checked. If the user cancels after an earlier choice, FileName
		/// still holds that earlier path, and it is applied again.
		/// </summary>
		private void saveECDFileButton_Click(object sender, EventArgs e)
		{
			saveECDFileDialog.ShowDialog();
			if (saveECDFileDialog.FileName != "")
			{
				ecdFileTextBox.Text = saveECDFileDialog.FileName;
				ecdFile = new FileInfo(saveECDFileDialog.FileName);
				savedECDPath = ecdFile.DirectoryName;
				vanECDFile = true;
				if (myRegistry.Demo)
				{
					if (vanKey && vanECDFile && listView1.Items.Count > 0 && myRegistry.LeftUseEncryption > 0) encryptButtom.Enabled = true;
				}
				else
				{
					if (vanKey && vanECDFile && listView1.Items.Count > 0) encryptButtom.Enabled = true; //ha be van allitva a kulcs es crypt file is, es piszok lagy a listan akkor engedelyezv ejem a gombot
				}
			}
		}

		/// <summary>
		/// The "No Wipe Selected" label is hidden while wiping is chosen.
		/// </summary>
		private void wipeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			wipe = wipeCheckBox.Checked;
			wipeLable.Visible = !wipe;
		}

		/// <summary>
		/// Opens the info window with the full paths of all selected items.
		/// </summary>
		private void infoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				String[] itemsArray = new string[listView1.SelectedItems.Count];
				int counter = 0;
				foreach (ListViewItem lvItems in listView1.SelectedItems)
				{
					itemsArray[counter++] = CreatePathFromListViewItem(lvItems);
				}
				infoForm info = new infoForm(itemsArray); //bejair mind a selected itemset??? (itt beleirja amegnyitott popup ablakba hgy melyik fajloke a tuljdnosagai
				info.ShowDialog(this);
			}
		}

		private void removeItemsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveSelectedItems();
		}

		private void passwordTextBox_Enter(object sender, EventArgs e)
		{
			passwordTextBox.SelectAll();
		}

		private void passwordConfirmTextBox_Enter(object sender, EventArgs e)
		{
			passwordConfirmTextBox.SelectAll();
		}

		#endregion

		#region Decryption Handles

		/// <summary>
		/// Starts a decryption, or asks to cancel one that is running. With a stored password, the
		/// header string is decrypted using the parameters Encrypt used and compared exactly with
		/// the typed text. Decryption runs only on a match.
		/// </summary>
		private void decryptButton_Click(object sender, EventArgs e)
		{
			if (!decryptionRunning)
			{
				if (vanDecryptionPassword)
				{
					RijndaelED rijPassword = new RijndaelED();
					string decryptedPassword = rijPassword.Decrypt(eECDFilePassword, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "MD5", 10, "IV_PLACEHOLDER16", 256);
					if (decryptionPasswordTextBox.Text.Length > 0)
					{
						if (decryptionPasswordTextBox.Text.Equals(decryptedPassword))
						{
							DecryptionFunction();
						}
						else
						{
							MessageBox.Show("Wrong password!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						MessageBox.Show("Password required to decrypt the file!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					DecryptionFunction();
				}
			}
			else
			{
				if (MessageBox.Show("Do you really want to cancel?", "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					decryptionCancel = true;
					decryptionRunning = false;
				}
			}
			DemoVersionTexts();
		}

		/// <summary>
		/// Closes any earlier .ecd stream and reads the eight header bytes. The file is accepted
		/// when the first three are 2, 0, 0. A password flag of 1 is followed by a length byte and
		/// that many bytes, read as characters. The stream is left open just past the header for
		/// Decrypt.
		/// </summary>
		private void DecryptionEncryptedFileOpen()
		{
			if (decryptionFS != null) decryptionFS.Close();
			decryptionFS = decryptionECDFile.OpenRead();
			int input1 = decryptionFS.ReadByte();
			int input2 = decryptionFS.ReadByte();
			int input3 = decryptionFS.ReadByte();
			int input4 = decryptionFS.ReadByte();
			int input5 = decryptionFS.ReadByte();
			int input6 = decryptionFS.ReadByte();
			int input7 = decryptionFS.ReadByte();
			int input8 = decryptionFS.ReadByte();
			// ReadByte returns -1 at end of file, so a file shorter than three bytes fails this
			// check. On rejection, earlier flags and the open stream are kept.
			if (input1 == 2 && input2 == 0 && input3 == 0) //sikeresen felismerte az allomanyt igy most ez szamit
			{
				int passwordSetOrNot = decryptionFS.ReadByte();
				if (passwordSetOrNot == 1)
				{
					int length = decryptionFS.ReadByte();
					encryptedPasswordLength = length;
					byte[] tmp = new byte[length];
					decryptionFS.Read(tmp, 0, length);
					eECDFilePassword = "";
					for (int i = 0; i < length; i++)
					{
						eECDFilePassword += (char)tmp[i];
					}
					vanDecryptionPassword = true;
					decPanelPasswordGropBox.Enabled = true;
				}
				else
				{
					vanDecryptionPassword = false;
					decPanelPasswordGropBox.Enabled = false;
				}
				vanDecryptionECDFile = true;
				decryptionECDFileTextBox.Text = decryptionECDFile.FullName;
				decryptionDecryptToFolderButton.Enabled = true;
			}
			else
			{
				MessageBox.Show("Not supported encrypted file!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (myRegistry.Demo)
			{
				if (vanDecryptionECDFile && vanDecryptionKeyFile && vanDecryptionDecryptToFolder && myRegistry.LeftUseDecryption > 0) decryptButton.Enabled = true;
			}
			else
			{
				if (vanDecryptionECDFile && vanDecryptionKeyFile && vanDecryptionDecryptToFolder) decryptButton.Enabled = true; //ha mind be van allitva akkor mehet a decrypt
			}
		}

		private void decryptionECDFileTextBox_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
			else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Only the first dropped path is used, and only if it exists and ends exactly in ".ecd".
		/// </summary>
		private void decryptionECDFileTextBox_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				decryptionECDFile = new FileInfo(files[0]);
				decryptionECDFilePath = files[0];
				if (decryptionECDFile.Exists && Path.GetExtension(files[0]) == ".ecd")
				{
					DecryptionEncryptedFileOpen();
				}
			}
		}

		private void ecdFileOpenButton_Click(object sender, EventArgs e)
		{
			if (ecdFileOpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				decryptionECDFilePath = ecdFileOpenFileDialog.FileName;
				decryptionECDFile = new FileInfo(decryptionECDFilePath);
				DecryptionEncryptedFileOpen();
			}
		}

		/// <summary>
		/// Records the key file without checking it; DecryptionFunction refuses an empty one before
		/// any work starts.
		/// </summary>
		private void DecryptionKeyFileOpen()
		{
			decryptionKeyFileTextBox.Text = decryptionKeyFile.FullName;
			vanDecryptionKeyFile = true;
			if (myRegistry.Demo)
			{
				if (vanDecryptionECDFile && vanDecryptionKeyFile && vanDecryptionDecryptToFolder && myRegistry.LeftUseDecryption > 0) decryptButton.Enabled = true;
			}
			else
			{
				if (vanDecryptionECDFile && vanDecryptionKeyFile && vanDecryptionDecryptToFolder) decryptButton.Enabled = true; //ha mind be van allitva akkor mehet a decrypt
			}
		}

		private void decryptionKeyFileTextBox_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.All;
			else e.Effect = DragDropEffects.None;
		}

		private void decryptionKeyFileTextBox_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				decryptionKeyFile = new FileInfo(files[0]);
				if (decryptionKeyFile.Exists)
				{
					DecryptionKeyFileOpen();
				}
			}
		}

		private void decryptionKeyFileOpenButton_Click(object sender, EventArgs e)
		{
			if (keyOpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				decryptionKeyFile = new FileInfo(keyOpenFileDialog.FileName);
				DecryptionKeyFileOpen();
			}
		}

		/// <summary>
		/// The target is the chosen folder plus the .ecd name without its extension. Example:
		/// "C:\Out" and "backup.ecd" give "C:\Out\backup". The button is enabled only after an .ecd
		/// file has been accepted, which this naming needs.
		/// </summary>
		private void decryptionDecryptToFolderButton_Click(object sender, EventArgs e)
		{
			if (decryptToFolderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				decryptionDecryptToFolderPath = decryptToFolderBrowserDialog.SelectedPath;
				if (decryptionDecryptToFolderPath[decryptionDecryptToFolderPath.Length - 1] == '\\')
				{
					decryptionDecryptToFolderPath += Path.GetFileNameWithoutExtension(decryptionECDFile.Name); //utasitas igy analog decryptezes sorin (alapholtosagi)
				}
				else
				{
					decryptionDecryptToFolderPath = decryptionDecryptToFolderPath + "\\" + Path.GetFileNameWithoutExtension(decryptionECDFile.Name); //utasitas igy analog decryptezes sorin (alapholtosagi)
				}
				decryptionDecryptToFolderTextBox.Text = decryptionDecryptToFolderPath;
				vanDecryptionDecryptToFolder = true;

			}
			if (myRegistry.Demo)
			{
				if (vanDecryptionECDFile && vanDecryptionKeyFile && vanDecryptionDecryptToFolder && myRegistry.LeftUseDecryption > 0) decryptButton.Enabled = true;
			}
			else
			{
				if (vanDecryptionECDFile && vanDecryptionKeyFile && vanDecryptionDecryptToFolder) decryptButton.Enabled = true; //ha mind be van allitva akkor mehet a decrypt
			}
		}

		/// <summary>
		/// Runs a full decryption: demo accounting, Decrypt into temp.zip, Unpack into the target
		/// folder, removal of temp.zip, and optionally of the .ecd file. A ZipException from
		/// unpacking is reported as a wrong key file, because subtracting the wrong key bytes does
		/// not produce a readable zip.
		/// </summary>
		private void DecryptionFunction() 
		{
			if (decryptionKeyFile.Length == 0) //an empty key file can't decrypt anything
			{
				MessageBox.Show("The key file is empty!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(myRegistry.Demo)
			{
				myRegistry.LeftUseDecryption -= 1;
				myRegistry.Save();
				DemoVersionTexts();
			}
			else
			{
				Random numberForDecryptionCounter = new Random();
				myRegistry.LeftUseEncryption = numberForDecryptionCounter.Next(0, 99);
				myRegistry.LeftUseDecryption = numberForDecryptionCounter.Next(0, 99);
				myRegistry.Save();
			}
			decryptButton.Text = "Cancel";
			decryptionRunning = true;
			Decrypt();
			if (!decryptionCancel)
			{
				try
				{
					Unpack(decryptionDecryptToFolderPath);
					this.inputStream.Dispose();
					decryptionTempZip.Delete();
					decryptionProgressBar.Value = 0;
					unpackProgressBar.Value = 0;
					if (mySettings.CleanDecryptionPanelCheckBox)
					{
						ClearDecryptionPanel();
					}
					if (!decryptionCancel)
					{
						FileInfo toDeleteFileInfo = new FileInfo(decryptionECDFilePath);
						if (toDeleteFileInfo.Exists && mySettings.DeleteECDFileAfterDecryption)
						{
							toDeleteFileInfo.IsReadOnly = false;
							toDeleteFileInfo.Delete();
						}
						MessageBox.Show("Decryption Done!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					decryptButton.Enabled = false;
					decryptionRunning = false;
					eECDFilePassword = "";
					decPanelPasswordGropBox.Enabled = false;
				}
				catch (ZipException)
				{
					MessageBox.Show("You did not use the correct key file!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					decryptionProgressBar.Value = 0;
					unpackProgressBar.Value = 0;
					ClearDecryptionPanel();
					decryptButton.Enabled = false;
					decryptionRunning = false;
					inputStream.Dispose();
					DirectoryInfo dEI = new DirectoryInfo(decryptionDecryptToFolderPath);
					// The whole target folder is deleted recursively, including anything it held
					// before this run.
					if (dEI.Exists) dEI.Delete(true);
				}
			}
			// A cancel during Decrypt or Unpack removes the target folder, resets the tab and
			// clears the cancel flag for the next run.
			if (decryptionCancel)
			{
				DirectoryInfo dEI = new DirectoryInfo(decryptionDecryptToFolderPath);
				if (dEI.Exists) dEI.Delete(true);
				decryptionProgressBar.Value = 0;
				unpackProgressBar.Value = 0;
				ClearDecryptionPanel();
				decryptButton.Enabled = false;
				decryptionRunning = false;
				decryptionCancel = false;
			}
		}

		/// <summary>
		/// Resets the decryption tab and all its flags; the next run needs the .ecd file, key file
		/// and target folder to be chosen again.
		/// </summary>
		private void ClearDecryptionPanel()
		{
			decryptionDecryptToFolderTextBox.Text = "";
			decryptionECDFileTextBox.Text = "";
			decryptionKeyFileTextBox.Text = "";
			decryptionKeyFile = null;
			decryptionECDFile = null;
			decryptionDecryptToFolderButton.Enabled = false;
			decryptionPasswordTextBox.Text = "";
			eECDFilePassword = "";
			decPanelPasswordGropBox.Enabled = false;
			vanDecryptionECDFile = false;
			vanDecryptionKeyFile = false;
			vanDecryptionDecryptToFolder = false;
			vanDecryptionPassword = false;
		}

		/// <summary>
		/// Reads "major.minor.patch" from both stored version strings and returns true only when
		/// the new one is higher. Example: "2.0.1" against "2.1.0" gives true because minor 0 &lt;
		/// 1, and equal versions give false. A missing or non-numeric part makes int.Parse throw to
		/// the caller.
		/// </summary>
		private bool CompareVersions()
		{
			myRegistry.Load();
			bool isNewer = false;

			int major, minor, patch, newMajor, newMinor, newPatch;
			string registryVer = myRegistry.Version;
			string registryNewVer = myRegistry.NewVersion;
			string tmp = "";

			// currentMarker counts the characters consumed, including each dot, so the next loop
			// starts just after it. Example: in "2.10.3" the marker reaches 2, then 5, and the
			// third loop reads "3". Anything after a third dot is ignored.
			int currentMarker = 0;
			for (int n = 0; n < registryVer.Length; n++)
			{
				currentMarker++;
				if (registryVer[n] == '.')
				{
					break;
				}
				tmp += registryVer[n];

			}
			major = int.Parse(tmp);
			tmp = "";
			for (int n = currentMarker; n < registryVer.Length; n++)
			{
				currentMarker++;
				if (registryVer[n] == '.')
				{
					break;
				}
				tmp += registryVer[n];

			}
			minor = int.Parse(tmp);
			tmp = "";
			for (int n = currentMarker; n < registryVer.Length; n++)
			{
				currentMarker++;
				if (registryVer[n] == '.')
				{
					break;
				}
				tmp += registryVer[n];

			}
			patch = int.Parse(tmp);
			tmp = "";


			currentMarker = 0;
			for (int n = 0; n < registryNewVer.Length; n++)
			{
				currentMarker++;
				if (registryNewVer[n] == '.')
				{
					break;
				}
				tmp += registryNewVer[n];

			}
			newMajor = int.Parse(tmp);
			tmp = "";
			for (int n = currentMarker; n < registryNewVer.Length; n++)
			{
				currentMarker++;
				if (registryNewVer[n] == '.')
				{
					break;
				}
				tmp += registryNewVer[n];

			}
			newMinor = int.Parse(tmp);
			tmp = "";
			for (int n = currentMarker; n < registryNewVer.Length; n++)
			{
				currentMarker++;
				if (registryNewVer[n] == '.')
				{
					break;
				}
				tmp += registryNewVer[n];

			}
			newPatch = int.Parse(tmp);
			tmp = "";

			if (major < newMajor)
			{
				isNewer = true;
			}
			else if (major == newMajor)
			{
				if (minor < newMinor)
				{
					isNewer = true;
				}
				else if (minor == newMinor)
				{
					if (newPatch > patch)
					{
						isNewer = true;
					}
				}
			}
			return isNewer;
		}
		/// <summary>
		/// Runs on a background thread. It reads two lines, the version and the download location,
		/// from the version text and saves them through its own registry instance. Any failure is
		/// swallowed and leaves the stored values unchanged.
		/// </summary>
		private void CheckNewVersion()
		{
			try
			{
				WebClient wb = new WebClient();
				Stream s = wb.OpenRead(@"http://www.vendor.example/versions/mycrypt.txt");
				StreamReader sr = new StreamReader(s);
				string newVersion = sr.ReadLine();
				string newVersionLocation = sr.ReadLine();
				sr.Close();
				MyRegistrySpace.MyRegistry mr = new MyRegistrySpace.MyRegistry();
				mr.Load();
				mr.NewVersion = newVersion;
				mr.NewVersionLocation = newVersionLocation;
				mr.Save();

			}
			catch { }
		}
		/// <summary>
		/// Moves the panel from y = -30 to -1, its fully visible position, and sets a flag so
		/// repeated calls do nothing.
		/// </summary>
		private void NewVersionPanelShow()
		{
			if (!newVersionPanelShown)
			{
				versionLabel.Text = "MyCrypt " + myRegistry.NewVersion + " is available";
				for (int position = -30; position <= -1; position++)
				{
					newVersionPanel.Location = new System.Drawing.Point(282, position);
				}
				newVersionPanelShown = true;
			}
		}
		/// <summary>
		/// Moves the panel back to y = -30, above the client area.
		/// </summary>
		private void NewVersionPanelHide()
		{
			if (newVersionPanelShown)
			{
				for (int position = -1; position >= -30; position--)
				{
					newVersionPanel.Location = new System.Drawing.Point(282, position);
				}
				newVersionPanelShown = false;
			}
		}

		private void hideNewVersionPanel_Click(object sender, EventArgs e)
		{
			NewVersionPanelHide();
		}

		/// <summary>
		/// The location saved by CheckNewVersion is parsed as a Uri; a malformed value throws and
		/// its message is shown.
		/// </summary>
		private void newVersionPathLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				mySettings.Load();
				//the location comes from the network: only a web address is opened
				Uri location = new Uri(myRegistry.NewVersionLocation);
				if (location.Scheme == Uri.UriSchemeHttp || location.Scheme == Uri.UriSchemeHttps)
					Process.Start(location.AbsoluteUri);
			}
			catch (System.ComponentModel.Win32Exception wne)
			{
				if (wne.ErrorCode == -2147467259)
					MessageBox.Show(wne.Message);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}


		#endregion

		/// <summary>
		/// F1 on the tabs opens the help file, with the same error handling as the Help button.
		/// </summary>
		private void tabControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F1)
			{
				try
				{
					Process.Start(helpFilePath);
				}
				catch (System.ComponentModel.Win32Exception wne)
				{
					if (wne.ErrorCode == -2147467259)
						MessageBox.Show(wne.Message);
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				tabControl.Select();
			}
		}
		#endregion
	}
}
