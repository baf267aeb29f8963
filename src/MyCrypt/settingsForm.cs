/*
 * Edits the wipe settings and the other settings kept in the file at the given path, through
 * MySettings. The constructor only creates that object. Values are read when the form loads and
 * copied into the controls. They are copied back and written only when OK is clicked, while Cancel
 * closes the dialog without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyCrypt
{
	/// <summary>
	/// The Settings dialog: shows the settings of the file and saves them with OK.
	/// </summary>
	public class settingsForm : System.Windows.Forms.Form
	{
		#region Variables
		private System.Windows.Forms.GroupBox wipeGroupBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox shreddingMethodComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numberOfWritesNumericUpDown;
		private System.Windows.Forms.CheckBox deleteAllAfterWipeCheckBox;
		private System.Windows.Forms.GroupBox otherGroupBox;
		private System.Windows.Forms.CheckBox checkForNewVersionCheckBox;
		private System.Windows.Forms.CheckBox cleanEncryptionPanelCheckBox;
		private System.Windows.Forms.CheckBox cleanDecryptionPanelCheckBox;
		private System.Windows.Forms.CheckBox deleteECDFileAfterDecryptionCheckBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// One instance is shared by settingsForm_Load and okButton_Click, so Save writes what Load
		/// read plus the user's edits.
		/// </summary>
		private MySettingsSpace.MySettings mySettings;
		#endregion

		public settingsForm(string settingsFilePath)
		{
			InitializeComponent();
			mySettings = new MySettingsSpace.MySettings(settingsFilePath);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.wipeGroupBox = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.shreddingMethodComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numberOfWritesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.deleteAllAfterWipeCheckBox = new System.Windows.Forms.CheckBox();
			this.otherGroupBox = new System.Windows.Forms.GroupBox();
			this.checkForNewVersionCheckBox = new System.Windows.Forms.CheckBox();
			this.cleanEncryptionPanelCheckBox = new System.Windows.Forms.CheckBox();
			this.cleanDecryptionPanelCheckBox = new System.Windows.Forms.CheckBox();
			this.deleteECDFileAfterDecryptionCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.wipeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberOfWritesNumericUpDown)).BeginInit();
			this.otherGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// wipeGroupBox
			// 
			this.wipeGroupBox.Controls.Add(this.label1);
			this.wipeGroupBox.Controls.Add(this.shreddingMethodComboBox);
			this.wipeGroupBox.Controls.Add(this.label2);
			this.wipeGroupBox.Controls.Add(this.numberOfWritesNumericUpDown);
			this.wipeGroupBox.Controls.Add(this.deleteAllAfterWipeCheckBox);
			this.wipeGroupBox.Location = new System.Drawing.Point(12, 12);
			this.wipeGroupBox.Name = "wipeGroupBox";
			this.wipeGroupBox.Size = new System.Drawing.Size(360, 100);
			this.wipeGroupBox.TabIndex = 0;
			this.wipeGroupBox.TabStop = false;
			this.wipeGroupBox.Text = "Wipe";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wipe method:";
			// 
			// shreddingMethodComboBox
			// 
			this.shreddingMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.shreddingMethodComboBox.Items.AddRange(new object[] {
            "Overwrite with '0' characters",
            "Overwrite with '1' characters",
            "Overwrite with random bytes"});
			this.shreddingMethodComboBox.Location = new System.Drawing.Point(120, 19);
			this.shreddingMethodComboBox.Name = "shreddingMethodComboBox";
			this.shreddingMethodComboBox.Size = new System.Drawing.Size(230, 21);
			this.shreddingMethodComboBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Number of writes:";
			// 
			// numberOfWritesNumericUpDown
			// 
			this.numberOfWritesNumericUpDown.Location = new System.Drawing.Point(120, 47);
			this.numberOfWritesNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numberOfWritesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numberOfWritesNumericUpDown.Name = "numberOfWritesNumericUpDown";
			this.numberOfWritesNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.numberOfWritesNumericUpDown.TabIndex = 3;
			this.numberOfWritesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// deleteAllAfterWipeCheckBox
			// 
			this.deleteAllAfterWipeCheckBox.AutoSize = true;
			this.deleteAllAfterWipeCheckBox.Location = new System.Drawing.Point(9, 75);
			this.deleteAllAfterWipeCheckBox.Name = "deleteAllAfterWipeCheckBox";
			this.deleteAllAfterWipeCheckBox.Size = new System.Drawing.Size(190, 17);
			this.deleteAllAfterWipeCheckBox.TabIndex = 4;
			this.deleteAllAfterWipeCheckBox.Text = "Delete the wiped files and folders";
			this.deleteAllAfterWipeCheckBox.UseVisualStyleBackColor = true;
			// 
			// otherGroupBox
			// 
			this.otherGroupBox.Controls.Add(this.checkForNewVersionCheckBox);
			this.otherGroupBox.Controls.Add(this.cleanEncryptionPanelCheckBox);
			this.otherGroupBox.Controls.Add(this.cleanDecryptionPanelCheckBox);
			this.otherGroupBox.Controls.Add(this.deleteECDFileAfterDecryptionCheckBox);
			this.otherGroupBox.Location = new System.Drawing.Point(12, 118);
			this.otherGroupBox.Name = "otherGroupBox";
			this.otherGroupBox.Size = new System.Drawing.Size(360, 115);
			this.otherGroupBox.TabIndex = 1;
			this.otherGroupBox.TabStop = false;
			this.otherGroupBox.Text = "Other";
			// 
			// checkForNewVersionCheckBox
			// 
			this.checkForNewVersionCheckBox.AutoSize = true;
			this.checkForNewVersionCheckBox.Location = new System.Drawing.Point(9, 19);
			this.checkForNewVersionCheckBox.Name = "checkForNewVersionCheckBox";
			this.checkForNewVersionCheckBox.Size = new System.Drawing.Size(200, 17);
			this.checkForNewVersionCheckBox.TabIndex = 0;
			this.checkForNewVersionCheckBox.Text = "Check for a new version at start";
			this.checkForNewVersionCheckBox.UseVisualStyleBackColor = true;
			// 
			// cleanEncryptionPanelCheckBox
			// 
			this.cleanEncryptionPanelCheckBox.AutoSize = true;
			this.cleanEncryptionPanelCheckBox.Location = new System.Drawing.Point(9, 42);
			this.cleanEncryptionPanelCheckBox.Name = "cleanEncryptionPanelCheckBox";
			this.cleanEncryptionPanelCheckBox.Size = new System.Drawing.Size(250, 17);
			this.cleanEncryptionPanelCheckBox.TabIndex = 1;
			this.cleanEncryptionPanelCheckBox.Text = "Clear the encryption panel after encryption";
			this.cleanEncryptionPanelCheckBox.UseVisualStyleBackColor = true;
			// 
			// cleanDecryptionPanelCheckBox
			// 
			this.cleanDecryptionPanelCheckBox.AutoSize = true;
			this.cleanDecryptionPanelCheckBox.Location = new System.Drawing.Point(9, 65);
			this.cleanDecryptionPanelCheckBox.Name = "cleanDecryptionPanelCheckBox";
			this.cleanDecryptionPanelCheckBox.Size = new System.Drawing.Size(250, 17);
			this.cleanDecryptionPanelCheckBox.TabIndex = 2;
			this.cleanDecryptionPanelCheckBox.Text = "Clear the decryption panel after decryption";
			this.cleanDecryptionPanelCheckBox.UseVisualStyleBackColor = true;
			// 
			// deleteECDFileAfterDecryptionCheckBox
			// 
			this.deleteECDFileAfterDecryptionCheckBox.AutoSize = true;
			this.deleteECDFileAfterDecryptionCheckBox.Location = new System.Drawing.Point(9, 88);
			this.deleteECDFileAfterDecryptionCheckBox.Name = "deleteECDFileAfterDecryptionCheckBox";
			this.deleteECDFileAfterDecryptionCheckBox.Size = new System.Drawing.Size(250, 17);
			this.deleteECDFileAfterDecryptionCheckBox.TabIndex = 3;
			this.deleteECDFileAfterDecryptionCheckBox.Text = "Delete the .ecd file after decryption";
			this.deleteECDFileAfterDecryptionCheckBox.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(216, 242);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(297, 242);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// settingsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(384, 277);
			this.Controls.Add(this.wipeGroupBox);
			this.Controls.Add(this.otherGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "settingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.settingsForm_Load);
			this.wipeGroupBox.ResumeLayout(false);
			this.wipeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberOfWritesNumericUpDown)).EndInit();
			this.otherGroupBox.ResumeLayout(false);
			this.otherGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Control Handles
		private void settingsForm_Load(object sender, EventArgs e)
		{
			mySettings.Load();
			// The combo index is the stored method minus one: method 1 shows index 0 and method 2
			// shows index 1. Any other stored value, such as 0 or 3, selects index 2, which
			// okButton_Click writes back as 3.
			if (mySettings.ShreddingMethod == 1 || mySettings.ShreddingMethod == 2)
			{
				shreddingMethodComboBox.SelectedIndex = mySettings.ShreddingMethod - 1;
			}
			else
			{
				shreddingMethodComboBox.SelectedIndex = 2; //mainForm.Wipe overwrites with random bytes for any other value
			}
			// Setting Value outside the control's range of 1 to 100 throws
			// ArgumentOutOfRangeException, so the stored count must lie in that range.
			numberOfWritesNumericUpDown.Value = mySettings.NumberOfWrites;
			deleteAllAfterWipeCheckBox.Checked = mySettings.DeleteAllAfterWipe;
			checkForNewVersionCheckBox.Checked = mySettings.CheckForNewVersion;
			cleanEncryptionPanelCheckBox.Checked = mySettings.CleanEncryptionPanelCheckBox;
			cleanDecryptionPanelCheckBox.Checked = mySettings.CleanDecryptionPanelCheckBox;
			deleteECDFileAfterDecryptionCheckBox.Checked = mySettings.DeleteECDFileAfterDecryption;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Reverses the load mapping: indexes 0, 1 and 2 become methods 1, 2 and 3.
			mySettings.ShreddingMethod = shreddingMethodComboBox.SelectedIndex + 1;
			mySettings.NumberOfWrites = (int)numberOfWritesNumericUpDown.Value;
			mySettings.DeleteAllAfterWipe = deleteAllAfterWipeCheckBox.Checked;
			mySettings.CheckForNewVersion = checkForNewVersionCheckBox.Checked;
			mySettings.CleanEncryptionPanelCheckBox = cleanEncryptionPanelCheckBox.Checked;
			mySettings.CleanDecryptionPanelCheckBox = cleanDecryptionPanelCheckBox.Checked;
			mySettings.DeleteECDFileAfterDecryption = deleteECDFileAfterDecryptionCheckBox.Checked;
			mySettings.Save();
			// The OK button has no DialogResult of its own, so the dialog closes here only after
			// Save returns. If Save throws, the dialog stays open.
			this.DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
