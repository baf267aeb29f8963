/*
 * Drives the main window through FormDriver as a user would: it encrypts files and folders into an
 * .ecd, decrypts them back, and checks the messages shown, the files written and the demo
 * counters. Encrypt and Decrypt each start a fresh window and return the dialogs that appeared as
 * "caption: text" strings. The tests share the registry demo record and create temporary folders,
 * and the assembly turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using MySettingsSpace;
using MyRegistrySpace;
using Xunit;
using static MyCrypt.Tests.FormDriver;

namespace MyCrypt.Tests
{
	public class EncryptionDecryptionTests
	{
		/// <summary>
		/// In a round trip the decrypted items land in a folder named after the .ecd file (secret),
		/// with the inner tree of docs kept as it was.
		/// </summary>
		[Fact]
		public void FilesAndFoldersComeBackFromTheEcdGivenAsTheArgument()
		{
			string folder = NewFolder();
			string file = NewFile(Path.Combine(folder, "a.bin"), 20000, 1);
			NewFile(Path.Combine(folder, "docs", "x.txt"), 30, 2);
			NewFile(Path.Combine(folder, "docs", "sub", "y.bin"), 9000, 3);
			string key = NewFile(Path.Combine(folder, "key.txt"), 100, 4);
			string ecd = Path.Combine(folder, "secret.ecd");
			string toFolder = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
			// Taken before any use, so the counters can be compared after one encryption and one
			// decryption.
			MyRegistry before = Registry();

			Assert.Equal(new string[] { "Info: Encryption Done!" }, Encrypt(new string[] { file, Path.Combine(folder, "docs") }, key, ecd, "pass word"));
			Assert.Equal(new string[] { "Info: Decryption Done!" }, Decrypt(ecd, key, toFolder, "pass word"));

			foreach (string name in new string[] { "a.bin", "docs/x.txt", "docs/sub/y.bin" })
			{
				Assert.Equal(File.ReadAllBytes(Path.Combine(folder, name)), File.ReadAllBytes(Path.Combine(toFolder, "secret", name)));
			}
			// Only the two given items sit at the top of the output, which shows that the key file
			// in the same folder was not packed.
			Assert.Equal(new string[] { "a.bin", "docs" }, Directory.GetFileSystemEntries(Path.Combine(toFolder, "secret")).Select(Path.GetFileName).OrderBy(n => n));
			MyRegistry after = Registry();
			// Each successful run spends exactly one use of its own kind; for example, counts of 7
			// and 5 before become 6 and 4 after.
			Assert.Equal(new int[] { before.LeftUseEncryption - 1, before.LeftUseDecryption - 1 }, new int[] { after.LeftUseEncryption, after.LeftUseDecryption });

			// an archive whose entry names climb out of the folder (a key of zeros leaves its bytes as they are)
			string zeroKey = Path.Combine(folder, "zero.key");
			File.WriteAllBytes(zeroKey, new byte[16]);
			// The .ecd is built by hand: a raw nine-byte prefix, followed by a zip archive written
			// on the same stream.
			using (FileStream ecdStream = File.Create(Path.Combine(folder, "up.ecd")))
			{
				ecdStream.Write(new byte[] { 2, 0, 0, 1, 0, 0, 0, 0, 0 }, 0, 9);
				using (ZipOutputStream zip = new ZipOutputStream(ecdStream))
				{
					foreach (string name in new string[] { "../up.txt", "in.txt" })
					{
						zip.PutNextEntry(new ZipEntry(name));
						zip.Write(new byte[] { 1, 2, 3 }, 0, 3);
					}
				}
			}
			// This hand-built file is decrypted with an empty password, and success is still
			// reported.
			Assert.Equal(new string[] { "Info: Decryption Done!" }, Decrypt(Path.Combine(folder, "up.ecd"), zeroKey, toFolder, ""));
			// The plain entry is written under out/up, while the entry whose name climbs out is
			// not written into out, where its '..' would lead.
			Assert.Equal(new bool[] { true, false }, new bool[] { File.Exists(Path.Combine(toFolder, "up", "in.txt")), File.Exists(Path.Combine(toFolder, "up.txt")) });
		}

		/// <summary>
		/// Each failed attempt shows one warning and writes nothing. The checks go from a missing
		/// password, to a wrong one, to the right password with another key file.
		/// </summary>
		[Fact]
		public void WrongKeyFileOrPasswordDecryptsNothing()
		{
			string folder = NewFolder();
			string file = NewFile(Path.Combine(folder, "a.bin"), 500, 1);
			string key = NewFile(Path.Combine(folder, "key.bin"), 50, 2);
			string otherKey = NewFile(Path.Combine(folder, "other.bin"), 50, 3);
			string ecd = Path.Combine(folder, "a.ecd");
			string toFolder = Path.Combine(folder, "out");
			Encrypt(new string[] { file }, key, ecd, "right");

			// A file encrypted with a password refuses an empty one before trying to decrypt.
			Assert.Equal(new string[] { "Warning: Password required to decrypt the file!" }, Decrypt(ecd, key, toFolder, ""));
			Assert.Equal(new string[] { "Warning: Wrong password!" }, Decrypt(ecd, key, toFolder, "wrong"));
			// After the two password failures, not even the output folder exists.
			Assert.False(Directory.Exists(toFolder));
			Assert.Equal(new string[] { "Warning: You did not use the correct key file!" }, Decrypt(ecd, otherKey, toFolder, "right"));
			Assert.False(Directory.Exists(Path.Combine(toFolder, "a")));

			// an empty key file is refused on both tabs, and no use is spent
			string emptyKey = NewFile(Path.Combine(folder, "empty.key"), 0, 4);
			// Snapshot used to show that refused runs spend no use.
			MyRegistry before = Registry();
			Assert.Equal(new string[] { "Warning: The key file is empty!" }, Encrypt(new string[] { file }, emptyKey, Path.Combine(folder, "b.ecd"), ""));
			Assert.Equal(new string[] { "Warning: The key file is empty!" }, Decrypt(ecd, emptyKey, toFolder, "right"));
			Assert.False(File.Exists(Path.Combine(folder, "b.ecd")) || Directory.Exists(Path.Combine(toFolder, "a")));
			MyRegistry after = Registry();
			Assert.Equal(new int[] { before.LeftUseEncryption, before.LeftUseDecryption }, new int[] { after.LeftUseEncryption, after.LeftUseDecryption });
		}

		/// <summary>
		/// CheckPassword returns the password when it is usable and an empty string when both boxes
		/// are empty. Otherwise it shows a message box and returns null.
		/// </summary>
		[Fact]
		public void CheckPasswordKeepsItsRules()
		{
			using (mainForm form = Start())
			{
				Func<string, string, string> check = (password, confirm) =>
				{
					Get<TextBox>(form, "passwordTextBox").Text = password;
					Get<TextBox>(form, "passwordConfirmTextBox").Text = confirm;
					string result = null;
					List<string> shown = Answering(() => result = (string)Call(form, "CheckPassword"));
					// Joins the result, or "null", with the messages shown, so check("", "") gives
					// "" + " " + "" = " ".
					return (result ?? "null") + " " + string.Join("", shown);
				};
				Assert.Equal(" ", check("", ""));
				Assert.Equal("abc ", check("abc", "abc"));
				// Two characters are too short and 26 are too long, while three pass. The mismatch
				// case uses a length that would otherwise pass.
				Assert.Equal("null Password Error: The password is too short!\nMinimum 3 character!", check("ab", "ab"));
				Assert.Equal("null Password Error: The password is too long!\nMaximum 25 character!", check(new string('a', 26), new string('a', 26)));
				Assert.Equal("null Password Error: The password confirmation is not correct!", check("abc", "abd"));
			}
		}

		/// <summary>
		/// Methods 1 and 2 overwrite every byte with the character '0' or '1', and method 3 with
		/// bytes below 127, all keeping the file length. The last pass sets DeleteAllAfterWipe and
		/// checks that the file and the folder are gone.
		/// </summary>
		[Fact]
		public void WipeOverwritesTheSourcesWithEachMethodAndCanDeleteThem()
		{
			string folder = NewFolder();
			string key = NewFile(Path.Combine(folder, "key.bin"), 64, 1);
			foreach (int method in new int[] { 1, 2, 3, 0 })
			{
				// Fresh sources are made on each pass, with seeds that differ by method, so every
				// pass wipes new data.
				string[] sources = { NewFile(Path.Combine(folder, "a.bin"), 10000, method), NewFile(Path.Combine(folder, "docs", "b.bin"), 300, method + 10) };
				byte[][] originals = sources.Select(File.ReadAllBytes).ToArray();
				// The options callback runs after the password is typed and before Encrypt is
				// pressed, so these settings apply to this run.
				Encrypt(new string[] { sources[0], Path.Combine(folder, "docs") }, key, Path.Combine(folder, "w.ecd"), "", form =>
				{
					Get<CheckBox>(form, "wipeCheckBox").Checked = true;
					MySettings settings = Get<MySettings>(form, "mySettings");
					settings.ShreddingMethod = method;
					settings.DeleteAllAfterWipe = method == 0;
				});
				if (method == 0)
				{
					Assert.False(File.Exists(sources[0]) || Directory.Exists(Path.Combine(folder, "docs")));
					continue;
				}
				for (int i = 0; i < sources.Length; i++)
				{
					byte[] data = File.ReadAllBytes(sources[i]);
					Assert.Equal(originals[i].Length, data.Length);
					Assert.NotEqual(originals[i], data);
					// Worked case: with method 2, every byte read back must equal the byte value
					// of the character '1'.
					Assert.True(data.All(b => method == 1 ? b == '0' : method == 2 ? b == '1' : b < 127));
				}
			}

			// a source that can't be read (open in another program) stops the encryption before anything is wiped
			string busy = NewFile(Path.Combine(folder, "busy.bin"), 300, 5);
			byte[] original = File.ReadAllBytes(busy);
			// The FileShare.None lock is held while Encrypt runs, so packing cannot read the file.
			using (new FileStream(busy, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				List<string> shown = Encrypt(new string[] { busy }, key, Path.Combine(folder, "busy.ecd"), "", form => Get<CheckBox>(form, "wipeCheckBox").Checked = true);
				Assert.StartsWith("Error: Packing failed!", Assert.Single(shown));
			}
			// After the failure neither the .ecd nor a temp.zip is left in the folder, and the
			// locked file's bytes are unchanged.
			Assert.Equal(new bool[] { false, false }, new bool[] { File.Exists(Path.Combine(folder, "busy.ecd")), File.Exists(Path.Combine(folder, "temp.zip")) });
			Assert.Equal(original, File.ReadAllBytes(busy));
		}

		/// <summary>
		/// One "Overwrite" dialog answers for both existing files: Yes to All replaces them with
		/// the decrypted bytes, and No to All keeps "old".
		/// </summary>
		[Fact]
		public void OverwritePromptYesToAllAndNoToAll()
		{
			string folder = NewFolder();
			string one = NewFile(Path.Combine(folder, "f", "1.txt"), 40, 1);
			string two = NewFile(Path.Combine(folder, "f", "2.txt"), 40, 2);
			string key = NewFile(Path.Combine(folder, "key.bin"), 64, 3);
			string ecd = Path.Combine(folder, "o.ecd");
			string toFolder = Path.Combine(folder, "out");
			Encrypt(new string[] { Path.Combine(folder, "f") }, key, ecd, "");

			foreach (string answer in new string[] { "Yes to All", "No to All" })
			{
				foreach (string name in new string[] { "1.txt", "2.txt" })
				{
					// The clashing files are written again on each pass, so No to All is checked
					// against fresh "old" files after Yes to All has replaced them.
					Directory.CreateDirectory(Path.Combine(toFolder, "o", "f"));
					File.WriteAllText(Path.Combine(toFolder, "o", "f", name), "old");
				}
				List<string> shown = Decrypt(ecd, key, toFolder, "", dialog =>
				{
					// The answer callback receives the dialog that is not a message box and clicks
					// the button with the chosen caption.
					dialog.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
				});
				// A single "Overwrite" entry for two clashing files shows that the answer held for
				// the remaining file.
				Assert.Equal(new string[] { "Overwrite", "Info: Decryption Done!" }, shown);
				foreach (string source in new string[] { one, two })
				{
					byte[] written = File.ReadAllBytes(Path.Combine(toFolder, "o", "f", Path.GetFileName(source)));
					Assert.Equal(answer == "Yes to All" ? File.ReadAllBytes(source) : System.Text.Encoding.ASCII.GetBytes("old"), written);
				}
			}
		}

		/// <summary>
		/// Dropping a file and a folder fills the list. Info reports on every selected row at once,
		/// and Remove takes only the selected rows away.
		/// </summary>
		[Fact]
		public void ListTakesDroppedItemsAndInfoAndRemoveActOnTheSelectedRows()
		{
			string folder = NewFolder();
			string file = NewFile(Path.Combine(folder, "a.bin"), 1234, 1);
			string docs = Path.GetDirectoryName(NewFile(Path.Combine(folder, "docs", "sub", "b.bin"), 66, 2));
			// Going two levels up from b.bin gives the docs folder, so its size must include the
			// file in docs/sub.
			docs = Path.GetDirectoryName(docs);
			using (mainForm form = Start())
			{
				Drop(form, "listView1_DragDrop", file, docs);
				ListView list = Get<ListView>(form, "listView1");
				foreach (ListViewItem item in list.Items) item.Selected = true;
				string info = null;
				Answering(() => Press(form, "infoToolStripMenuItem"), dialog =>
				{
					info = Get<TextBox>(dialog, "infoTextBox").Text;
					dialog.Close();
				});
				Assert.Contains("Properties of " + file + "\r\nName: a.bin\r\nLocation: " + folder + "\r\nSize: 1234 Byte", info);
				// The folder line gives 66 bytes, the size of its one file nested in sub.
				Assert.Contains("Properties of " + docs + "\r\nName: docs\r\nLocation: " + folder + "\r\nSize: 66 Byte", info);

				// Items[1] is the dropped folder. With it deselected, Remove takes away only
				// a.bin, and the count and size labels follow.
				list.Items[1].Selected = false;
				Press(form, "removeButton");
				Assert.Equal(new string[] { "docs", "1", "66 Byte" }, new string[] { list.Items[0].Text, Get<Label>(form, "numberOfItemsLabel").Text, Get<Label>(form, "sumSizeLabel").Text });
			}
		}
	}
}
