/*
 * Shows a modal question naming one existing file and reports the answer only through
 * DialogResult: each of the four buttons sets its own result, and no click handlers exist. Enter
 * triggers the Yes button. No cancel button is set, so closing the window gives Cancel, which none
 * of the buttons return.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyCrypt
{
	/// <summary>
	/// Asks whether a file that the decryption is about to write may be overwritten.
	/// Its DialogResult follows mainForm.Unpack: Yes = overwrite, No = overwrite all,
	/// OK = skip, Ignore = skip all.
	/// </summary>
	public class overwriteForm : System.Windows.Forms.Form
	{
		#region Variables
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.Button yesButton;
		private System.Windows.Forms.Button yesToAllButton;
		private System.Windows.Forms.Button noButton;
		private System.Windows.Forms.Button noToAllButton;
		#endregion

		public overwriteForm(string fullName)
		{
			InitializeComponent();
			// The label has a fixed size of 360 by 60 pixels, so a long path wraps inside it and
			// may be cut off rather than enlarge the dialog.
			fileLabel.Text = "The file\n" + fullName + "\nalready exists. Do you want to overwrite it?";
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.fileLabel = new System.Windows.Forms.Label();
			this.yesButton = new System.Windows.Forms.Button();
			this.yesToAllButton = new System.Windows.Forms.Button();
			this.noButton = new System.Windows.Forms.Button();
			this.noToAllButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// fileLabel
			// 
			this.fileLabel.Location = new System.Drawing.Point(12, 9);
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.Size = new System.Drawing.Size(360, 60);
			this.fileLabel.TabIndex = 0;
			// 
			// yesButton
			// 
			this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.yesButton.Location = new System.Drawing.Point(12, 76);
			this.yesButton.Name = "yesButton";
			this.yesButton.Size = new System.Drawing.Size(84, 23);
			this.yesButton.TabIndex = 1;
			this.yesButton.Text = "Yes";
			this.yesButton.UseVisualStyleBackColor = true;
			// 
			// yesToAllButton
			// 
			this.yesToAllButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.yesToAllButton.Location = new System.Drawing.Point(104, 76);
			this.yesToAllButton.Name = "yesToAllButton";
			this.yesToAllButton.Size = new System.Drawing.Size(84, 23);
			this.yesToAllButton.TabIndex = 2;
			this.yesToAllButton.Text = "Yes to All";
			this.yesToAllButton.UseVisualStyleBackColor = true;
			// 
			// noButton
			// 
			this.noButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.noButton.Location = new System.Drawing.Point(196, 76);
			this.noButton.Name = "noButton";
			this.noButton.Size = new System.Drawing.Size(84, 23);
			this.noButton.TabIndex = 3;
			this.noButton.Text = "No";
			this.noButton.UseVisualStyleBackColor = true;
			// 
			// noToAllButton
			// 
			this.noToAllButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.noToAllButton.Location = new System.Drawing.Point(288, 76);
			this.noToAllButton.Name = "noToAllButton";
			this.noToAllButton.Size = new System.Drawing.Size(84, 23);
			this.noToAllButton.TabIndex = 4;
			this.noToAllButton.Text = "No to All";
			this.noToAllButton.UseVisualStyleBackColor = true;
			// 
			// overwriteForm
			// 
			this.AcceptButton = this.yesButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 111);
			this.Controls.Add(this.fileLabel);
			this.Controls.Add(this.yesButton);
			this.Controls.Add(this.yesToAllButton);
			this.Controls.Add(this.noButton);
			this.Controls.Add(this.noToAllButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "overwriteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Overwrite";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
