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
			string path = Path.Combine(Application.StartupPath, "app.set");
			string shipped = File.ReadAllText(path);
			try
			{
				using (mainForm form = Start())
				{
					Answering(() => Click(form, "settingsButton_Click"), dialog =>
					{
						Get<ComboBox>(dialog, "shreddingMethodComboBox").SelectedIndex = 0;
						Get<NumericUpDown>(dialog, "numberOfWritesNumericUpDown").Value = 4;
						Get<CheckBox>(dialog, "deleteAllAfterWipeCheckBox").Checked = false;
						Get<CheckBox>(dialog, "checkForNewVersionCheckBox").Checked = false;
						Get<CheckBox>(dialog, "deleteECDFileAfterDecryptionCheckBox").Checked = true;
						Get<Button>(dialog, "okButton").PerformClick();
					});
					MySettings saved = new MySettings(path);
					saved.Load();
					MySettings used = Get<MySettings>(form, "mySettings");
					foreach (MySettings settings in new MySettings[] { saved, used })
					{
						Assert.Equal(new object[] { 1, 4, false, false, true, true, true },
							new object[] { settings.ShreddingMethod, settings.NumberOfWrites, settings.DeleteAllAfterWipe, settings.CheckForNewVersion, settings.DeleteECDFileAfterDecryption, settings.CleanEncryptionPanelCheckBox, settings.CleanDecryptionPanelCheckBox });
					}

					string before = File.ReadAllText(path);
					Answering(() => Click(form, "settingsButton_Click"), dialog =>
					{
						Get<ComboBox>(dialog, "shreddingMethodComboBox").SelectedIndex = 2;
						Get<Button>(dialog, "cancelButton").PerformClick();
					});
					Assert.Equal(before, File.ReadAllText(path));
					Assert.Equal(1, used.ShreddingMethod);
				}
			}
			finally
			{
				File.WriteAllText(path, shipped);
			}
		}
	}
}
