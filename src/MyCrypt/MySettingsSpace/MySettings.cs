/*
 * Holds seven program options in memory and moves them to and from a text file of Name=Value
 * lines. The file path is fixed when the object is built. Load reads the file and sets only the
 * fields whose names it knows, and Save rewrites the whole file from the fields. Until Load runs,
 * every option is 0 or false.
 */
using System;
using System.IO;

namespace MySettingsSpace
{
	/// <summary>
	/// The settings of the program, kept in a text file of "Name=Value" lines (app.set).
	/// </summary>
	public class MySettings
	{
		/// <summary>
		/// Load and Save both use this path, and it is not checked when it is set, so a bad path
		/// only fails at the first Load or Save.
		/// </summary>
		private string settingsFilePath;
		private int shreddingMethod;
		private int numberOfWrites;
		private bool deleteAllAfterWipe;
		private bool checkForNewVersion;
		private bool cleanEncryptionPanelCheckBox;
		private bool cleanDecryptionPanelCheckBox;
		private bool deleteECDFileAfterDecryption;

		public MySettings(string settingsFilePath)
		{
			this.settingsFilePath = settingsFilePath;
		}

		public int ShreddingMethod
		{
			get
			{
				return shreddingMethod;
			}
			set
			{
				shreddingMethod = value;
			}
		}

		public int NumberOfWrites
		{
			get
			{
				return numberOfWrites;
			}
			set
			{
				numberOfWrites = value;
			}
		}

		public bool DeleteAllAfterWipe
		{
			get
			{
				return deleteAllAfterWipe;
			}
			set
			{
				deleteAllAfterWipe = value;
			}
		}

		public bool CheckForNewVersion
		{
			get
			{
				return checkForNewVersion;
			}
			set
			{
				checkForNewVersion = value;
			}
		}

		public bool CleanEncryptionPanelCheckBox
		{
			get
			{
				return cleanEncryptionPanelCheckBox;
			}
			set
			{
				cleanEncryptionPanelCheckBox = value;
			}
		}

		public bool CleanDecryptionPanelCheckBox
		{
			get
			{
				return cleanDecryptionPanelCheckBox;
			}
			set
			{
				cleanDecryptionPanelCheckBox = value;
			}
		}

		public bool DeleteECDFileAfterDecryption
		{
			get
			{
				return deleteECDFileAfterDecryption;
			}
			set
			{
				deleteECDFileAfterDecryption = value;
			}
		}

		/// <summary>
		/// Each line is split at '=' and its first part is matched by name. Unknown names and empty
		/// lines are skipped, and a field whose name is missing from the file keeps its earlier
		/// value. A value that is not a number or True/False makes int.Parse or bool.Parse throw,
		/// which stops the load part way through.
		/// </summary>
		public void Load()
		{
			foreach (string line in File.ReadAllLines(settingsFilePath))
			{
				string[] setting = line.Split('=');
				// A known name with no '=' after it leaves setting with a single element, so
				// setting[1] throws.
				switch (setting[0])
				{
					case "ShreddingMethod":
						shreddingMethod = int.Parse(setting[1]);
						break;
					case "NumberOfWrites":
						numberOfWrites = int.Parse(setting[1]);
						break;
					case "DeleteAllAfterWipe":
						deleteAllAfterWipe = bool.Parse(setting[1]);
						break;
					case "CheckForNewVersion":
						checkForNewVersion = bool.Parse(setting[1]);
						break;
					case "CleanEncryptionPanelCheckBox":
						cleanEncryptionPanelCheckBox = bool.Parse(setting[1]);
						break;
					case "CleanDecryptionPanelCheckBox":
						cleanDecryptionPanelCheckBox = bool.Parse(setting[1]);
						break;
					case "DeleteECDFileAfterDecryption":
						deleteECDFileAfterDecryption = bool.Parse(setting[1]);
						break;
				}
			}
		}

		/// <summary>
		/// Writes all seven lines in a fixed order and replaces the file. Booleans come out as True
		/// or False, which bool.Parse reads back, so Save followed by Load gives the same values.
		/// </summary>
		public void Save()
		{
			File.WriteAllLines(settingsFilePath, new string[] {
				"ShreddingMethod=" + shreddingMethod,
				"NumberOfWrites=" + numberOfWrites,
				"DeleteAllAfterWipe=" + deleteAllAfterWipe,
				"CheckForNewVersion=" + checkForNewVersion,
				"CleanEncryptionPanelCheckBox=" + cleanEncryptionPanelCheckBox,
				"CleanDecryptionPanelCheckBox=" + cleanDecryptionPanelCheckBox,
				"DeleteECDFileAfterDecryption=" + deleteECDFileAfterDecryption });
		}
	}
}
