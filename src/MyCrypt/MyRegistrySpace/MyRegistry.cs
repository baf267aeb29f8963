/*
 * Keeps the program's trial state and registration details in the current user's registry, under a
 * vendor subkey and a product subkey beneath Software. The trial flag and the two remaining-use
 * counters are joined into one space-separated string, encrypted with RijndaelED and stored as the
 * single "Info" value; the other fields are stored as plain strings. Start creates the subkeys
 * with initial values when they are missing, Load reads them back and decrypts, and Save writes
 * the current fields back to keys Start created. Any exception in these three methods shows an
 * error box and ends the process.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using RijndaelEncryptionDecryption;
using StringTokenizerSpace;

namespace MyRegistrySpace
{
	internal class MyRegistry
	{
		private bool demo = true;
		private int leftUseEncryption = 0;
		private int leftUseDecryption = 0;
		private string registeredTo = "";
		private string email = "";
		/// <summary>
		/// Filled only by Load; Save never writes Version back.
		/// </summary>
		private string version = "";
		/// <summary>
		/// Holds "2.0.0" until Load replaces it with the stored value.
		/// </summary>
		private string newVersion = "2.0.0";
		private string newVersionLocation = "";

		public bool Demo
		{
			get
			{
				return demo;
			}
			set
			{
				demo = value;
			}
		}

		public int LeftUseEncryption
		{
			get
			{
				return leftUseEncryption;
			}
			set
			{
				leftUseEncryption = value;
			}
		}

		public int LeftUseDecryption
		{
			get
			{
				return leftUseDecryption;
			}
			set
			{
				leftUseDecryption = value;
			}
		}

		public string RegisteredTo
		{
			get
			{
				return registeredTo;
			}
			set
			{
				registeredTo = value;
			}
		}

		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		public string NewVersion
		{
			get
			{
				return newVersion;
			}
			set
			{
				newVersion = value;
			}
		}

		public string NewVersionLocation
		{
			get
			{
				return newVersionLocation;
			}
			set
			{
				newVersionLocation = value;
			}
		}

		
		public void Save()
		{
			try
			{
				//save encrypted information
				string info = demo + " " + leftUseEncryption + " " + leftUseDecryption;
				RijndaelED rijndael = new RijndaelED();
				// The passphrase, salt, hash name, iteration count, vector and key size must match
				// those in Load and Start, or the stored value cannot be read back.
				string _encryptedInfo = rijndael.Encrypt(info,
					"PASSPHRASE_PLACEHOLDER",
					"SALT_PLACEHOLDER",
					"MD5",
					10,
					"IV_PLACEHOLDER16",
					256);

				RegistryKey rk = Registry.CurrentUser;
				// Opened writable; if any subkey is missing, OpenSubKey returns null, the next
				// call throws, and the catch ends the program.
				RegistryKey sk1 = rk.OpenSubKey("Software", true);
				RegistryKey sk2 = sk1.OpenSubKey("ObbeMex", true);
				RegistryKey skey = sk2.OpenSubKey("MyCrypt 2.0", true);

				skey.SetValue("Info", _encryptedInfo);
				skey.SetValue("RegisteredTo", registeredTo);
				skey.SetValue("Email", email);
				skey.SetValue("NewVersion", newVersion);
				skey.SetValue("NewVersionLocation", newVersionLocation);

				skey.Close();
				sk2.Close();
				sk1.Close();
				rk.Close();
			}
			catch
			{
				MessageBox.Show("Can't save the registry information!" +
					"\nThe software will terminate!", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(0);
			}
		}

		public void Load()
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser;
				RegistryKey sk1 = rk.OpenSubKey("Software");
				RegistryKey sk2 = sk1.OpenSubKey("ObbeMex");
				RegistryKey skey = sk2.OpenSubKey("MyCrypt 2.0");

				// GetValue returns null for a missing value, and the string cast passes null
				// through.
				string _encryptedInfo = (string)skey.GetValue("Info");
				registeredTo = (string)skey.GetValue("RegisteredTo");
				email = (string)skey.GetValue("Email");
				version = (string)skey.GetValue("Version");
				newVersion = (string)skey.GetValue("NewVersion");
				newVersionLocation = (string)skey.GetValue("NewVersionLocation");

				// The keys are closed before decrypting, so they are released even when parsing
				// later fails.
				skey.Close();
				sk2.Close();
				sk1.Close();
				rk.Close();

				string _decryptedInfo;
				RijndaelED rijndael = new RijndaelED();
				_decryptedInfo = rijndael.Decrypt(_encryptedInfo,
					"PASSPHRASE_PLACEHOLDER",
					"SALT_PLACEHOLDER",
					"MD5",
					10,
					"IV_PLACEHOLDER16",
					256);

				StringTokenizer infoToken =  new StringTokenizer(_decryptedInfo);
				infoToken.IgnoreWhiteSpace = true;
				// bool.Parse reads "True" or "False"; a missing or malformed token raises an
				// exception that reaches the catch.
				demo = bool.Parse(infoToken.Next().Value);
				leftUseEncryption = int.Parse(infoToken.Next().Value);
				leftUseDecryption = int.Parse(infoToken.Next().Value);
			}
			catch
			{
				MessageBox.Show("Can't load the registry information!" +
					"\nThe software will terminate!", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(0);
			}
		}

		public void Start()
		{
			try
			{
				//create new registry key
				string info = "True 10 10";
				RijndaelED rijndael = new RijndaelED();
				string _encryptedInfo = rijndael.Encrypt(info,
					"PASSPHRASE_PLACEHOLDER",
					"SALT_PLACEHOLDER",
					"MD5",
					10,
					"IV_PLACEHOLDER16",
					256);

				RegistryKey rk = Registry.CurrentUser;
				RegistryKey sk1 = rk.OpenSubKey("Software", true);
				RegistryKey sk2 = sk1.OpenSubKey("ObbeMex", true);
				RegistryKey skey;
				// A missing vendor key is created here; the new key has no subkeys, so the product
				// key is always created below.
				if (sk2 == null)
				{
					sk2 = sk1.CreateSubKey("ObbeMex");
					skey = sk2.OpenSubKey("MyCrypt 2.0");
					if (skey == null)
					{
						skey = sk2.CreateSubKey("MyCrypt 2.0");
						// Name and Version are written only at creation.
						skey.SetValue("Name", "MyCrypt");
						skey.SetValue("Version", "2.0.0");
						skey.SetValue("Info", _encryptedInfo);
						skey.SetValue("RegisteredTo", registeredTo);
						skey.SetValue("Email", email);
						skey.SetValue("NewVersion", newVersion);
						skey.SetValue("NewVersionLocation", newVersionLocation);
					}
				}
				else
				{
					// An existing product key is left untouched, so later starts do not reset the
					// counters.
					skey = sk2.OpenSubKey("MyCrypt 2.0", true);
					if (skey == null)
					{
						skey = sk2.CreateSubKey("MyCrypt 2.0");
						skey.SetValue("Name", "MyCrypt");
						skey.SetValue("Version", "2.0.0");
						skey.SetValue("Info", _encryptedInfo);
						skey.SetValue("RegisteredTo", registeredTo);
						skey.SetValue("Email", email);
						skey.SetValue("NewVersion", newVersion);
						skey.SetValue("NewVersionLocation", newVersionLocation);
					}
				}
				
				// Closes the keys in the reverse order of opening.
				skey.Close();
				sk2.Close();
				sk1.Close();
				rk.Close();
			}
			catch
			{
				MessageBox.Show("Can't create the registry information!" +
					"\nThe software will terminate!", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(0);
			}
		}
	}
}
