/*
 * Checks the settings dialog opened from the main window: OK writes the changes both to the file
 * and to the window's MySettings object, and Cancel changes neither.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MySettingsSpace;
using Xunit;
using static MyCrypt.Tests.FormDriver;

namespace MyCrypt.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void OkSavesTheChangesForMainFormAndCancelKeepsTheFile()
		{
			// the window and its dialog work on a copy of the shipped app.set
			string path = Path.Combine(NewFolder(), "app.set");
			File.Copy(Path.Combine(Application.StartupPath, "app.set"), path);
			using (mainForm form = Start())
			{
				MySettings used = new MySettings(path);
				// Both private fields are replaced, so the dialog reads and writes this copy and
				// this object instead of the program's own.
				Set(form, "settingsFilePath", path);
				Set(form, "mySettings", used);
				Answering(() => Press(form, "settingsButton"), dialog =>
				{
					// Combo index 0 is stored as ShreddingMethod 1, as the assertion below
					// expects, and the dialog shows it again as index 0.
					Get<ComboBox>(dialog, "shreddingMethodComboBox").SelectedIndex = 0;
					Get<NumericUpDown>(dialog, "numberOfWritesNumericUpDown").Value = 4;
					Get<CheckBox>(dialog, "deleteAllAfterWipeCheckBox").Checked = false;
					Get<CheckBox>(dialog, "checkForNewVersionCheckBox").Checked = false;
					Get<CheckBox>(dialog, "deleteECDFileAfterDecryptionCheckBox").Checked = true;
					Get<Button>(dialog, "okButton").PerformClick();
				});
				MySettings saved = new MySettings(path);
				saved.Load();
				foreach (MySettings settings in new MySettings[] { saved, used })
				{
					// Checked both on the file as read again and on the object the window holds.
					// The two clean-panel boxes were not touched and read true.
					Assert.Equal(new object[] { 1, 4, false, false, true, true, true },
						new object[] { settings.ShreddingMethod, settings.NumberOfWrites, settings.DeleteAllAfterWipe, settings.CheckForNewVersion, settings.DeleteECDFileAfterDecryption, settings.CleanEncryptionPanelCheckBox, settings.CleanDecryptionPanelCheckBox });
				}

				// Kept to show that Cancel leaves the file's text exactly as it was.
				string before = File.ReadAllText(path);
				string shown = null;
				Answering(() => Press(form, "settingsButton"), dialog =>
				{
					shown = Get<ComboBox>(dialog, "shreddingMethodComboBox").SelectedIndex + " " + Get<NumericUpDown>(dialog, "numberOfWritesNumericUpDown").Value;
					foreach (string box in new string[] { "deleteAllAfterWipe", "checkForNewVersion", "deleteECDFileAfterDecryption", "cleanEncryptionPanel", "cleanDecryptionPanel" })
					{
						shown += " " + Get<CheckBox>(dialog, box + "CheckBox").Checked;
					}
					// Changed and then cancelled, so neither the file nor used may take on index
					// 2.
					Get<ComboBox>(dialog, "shreddingMethodComboBox").SelectedIndex = 2;
					Get<Button>(dialog, "cancelButton").PerformClick();
				});
				Assert.Equal("0 4 False False True True True", shown);
				Assert.Equal(before, File.ReadAllText(path));
				Assert.Equal(1, used.ShreddingMethod);
			}
		}
	}
}
