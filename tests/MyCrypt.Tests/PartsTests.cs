/*
 * Tests the classes that are not windows, one by one: the registry demo record, the Rijndael text
 * cipher, the tokenizer and the folder methods. Each test builds its own input, and only the first
 * writes shared state, the demo record in the registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using MyDirectoryMethodsSpace;
using MyRegistrySpace;
using RijndaelEncryptionDecryption;
using StringTokenizerSpace;
using Xunit;
using static MyCrypt.Tests.FormDriver;

namespace MyCrypt.Tests
{
	public class PartsTests
	{
		[Fact]
		public void DemoRecordKeepsWhatWasSavedAcrossStarts()
		{
			// Registry() starts and loads the record. Saving lowered counters and loading again
			// must give them back, with Demo still true.
			MyRegistry saved = Registry();
			saved.LeftUseEncryption -= 1;
			saved.LeftUseDecryption -= 2;
			saved.Save();

			MyRegistry loaded = Registry();
			Assert.Equal(new object[] { true, saved.LeftUseEncryption, saved.LeftUseDecryption }, new object[] { loaded.Demo, loaded.LeftUseEncryption, loaded.LeftUseDecryption });
		}

		[Fact]
		public void RijndaelGivesTheTextBackOnlyWithItsPassPhrase()
		{
			RijndaelED rijndael = new RijndaelED();
			string cipherText = rijndael.Encrypt("True 10 10", "pass phrase", "salt", "MD5", 10, "IV_PLACEHOLDER16", 256);
			// Base64 output uses only ASCII characters.
			Assert.True(cipherText.All(c => c < 128));
			Assert.Equal("True 10 10", rijndael.Decrypt(cipherText, "pass phrase", "salt", "MD5", 10, "IV_PLACEHOLDER16", 256));
			string other;
			// A wrong phrase may throw on the padding check or decrypt to other text; either way
			// the plain text must not come back.
			try
			{
				other = rijndael.Decrypt(cipherText, "other phrase", "salt", "MD5", 10, "IV_PLACEHOLDER16", 256);
			}
			catch (CryptographicException)
			{
				other = null;
			}
			Assert.NotEqual("True 10 10", other);
		}

		[Fact]
		public void TokenizerGivesEachKindAndSkipsWhiteSpaceWhenAsked()
		{
			StringTokenizer tokenizer = new StringTokenizer("True 10\t2.5 \"a b\"=\u20ac\n");
			string tokens = "";
			for (Token t = tokenizer.Next(); t.Kind != TokenKind.EOF; t = tokenizer.Next())
			{
				tokens += t.Kind + "[" + t.Value + "]";
			}
			// The tab, the space and the quoted string each give their own token, '€' comes out as
			// Unknown, and '\n' ends the line as EOL.
			Assert.Equal("Word[True]WhiteSpace[ ]Number[10]WhiteSpace[\t]Number[2.5]WhiteSpace[ ]QuotedString[\"a b\"]Symbol[=]Unknown[\u20ac]EOL[\n]", tokens);

			tokenizer = new StringTokenizer("True 10 10");
			tokenizer.IgnoreWhiteSpace = true;
			// With whitespace skipped, the three values come back, and the fourth call reaches EOF
			// with empty text.
			Assert.Equal(new string[] { "True", "10", "10", "" }, new string[] { tokenizer.Next().Value, tokenizer.Next().Value, tokenizer.Next().Value, tokenizer.Next().Value });
		}

		[Fact]
		public void DirectoryMethodsTakeTheSubFoldersIn()
		{
			string folder = NewFolder();
			NewFile(Path.Combine(folder, "1.txt"), 3, 1);
			NewFile(Path.Combine(folder, "b", "2.txt"), 5, 2);
			NewFile(Path.Combine(folder, "b", "c", "3.txt"), 7, 3);
			MyDirectoryMethods directoryMethods = new MyDirectoryMethods();
			Assert.Equal(new string[] { "1.txt", "2.txt", "3.txt" }, directoryMethods.GetAllFile(folder).Select(f => f.Name).OrderBy(n => n));
			// Files of 3, 5 and 7 bytes spread over three levels add up to 15.
			Assert.Equal(15, directoryMethods.GetFolderSize(folder));
		}
	}
}
