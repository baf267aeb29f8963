/*
 * Builds a read-only report for each given path with its name, folder, size, timestamps and
 * attributes, one block per path in the order given, each ending in a blank line. A folder's size
 * comes from MyDirectoryMethods.GetFolderSize and a file's size from its length. The OK button is
 * both the accept and the cancel button, so Enter and Esc both close the dialog with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MyDirectoryMethodsSpace;

namespace MyCrypt
{
	/// <summary>
	/// The properties of the files and folders selected in the list.
	/// </summary>
	public class infoForm : System.Windows.Forms.Form
	{
		#region Variables
		private System.Windows.Forms.TextBox infoTextBox;
		private System.Windows.Forms.Button okButton;
		#endregion

		public infoForm(string[] paths)
		{
			InitializeComponent();
			foreach (string onePath in paths)
			{
				FileSystemInfo item;
				long size;
				// Any path that is not an existing folder is handled as a file. If that file does
				// not exist either, reading Length throws FileNotFoundException and the form is
				// never built.
				if (Directory.Exists(onePath))
				{
					item = new DirectoryInfo(onePath);
					size = new MyDirectoryMethods().GetFolderSize(onePath);
				}
				else
				{
					FileInfo f = new FileInfo(onePath);
					item = f;
					size = f.Length;
				}
				infoTextBox.AppendText("Properties of " + item.FullName + "\r\n" +
					"Name: " + item.Name + "\r\n" +
					"Location: " + Path.GetDirectoryName(item.FullName) + "\r\n" +
					"Size: " + size + " Byte\r\n" +
					"Created: " + item.CreationTime + "\r\n" +
					"Modified: " + item.LastWriteTime + "\r\n" +
					"Attributes: " + item.Attributes + "\r\n\r\n");
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// infoTextBox
			// 
			this.infoTextBox.Location = new System.Drawing.Point(12, 12);
			this.infoTextBox.Multiline = true;
			this.infoTextBox.Name = "infoTextBox";
			this.infoTextBox.ReadOnly = true;
			this.infoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.infoTextBox.Size = new System.Drawing.Size(460, 260);
			this.infoTextBox.TabIndex = 0;
			this.infoTextBox.TabStop = false;
			this.infoTextBox.WordWrap = false;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(397, 281);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// infoForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(484, 316);
			this.Controls.Add(this.infoTextBox);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "infoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
