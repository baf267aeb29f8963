/*
 * Encrypts and decrypts a string with Rijndael in CBC mode. CreateRijndael derives the key from
 * the pass phrase, salt, hash name and iteration count, and takes the IV from the ASCII bytes of
 * initVector. Text goes in as UTF-8 and comes out of Encrypt as Base64, which Decrypt reverses,
 * and both calls need the same six parameters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace RijndaelEncryptionDecryption
{
	/// <summary>
	/// Rijndael encryption of a short text (the demo record, the password of an .ecd file)
	/// with a key derived from a pass phrase; the cipher text is a Base64 string.
	/// </summary>
	public class RijndaelED
	{
		public string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
			using (ICryptoTransform encryptor = CreateRijndael(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateEncryptor())
			{
				// The default PKCS7 padding rounds the output up to whole 16-byte blocks, so 10
				// bytes of text give 16 bytes, or 24 Base64 characters.
				return Convert.ToBase64String(encryptor.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length));
			}
		}

		public string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
			using (ICryptoTransform decryptor = CreateRijndael(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateDecryptor())
			{
				// A wrong pass phrase either makes the padding check throw a
				// CryptographicException or decodes to different text.
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherTextBytes, 0, cipherTextBytes.Length));
			}
		}

		private RijndaelManaged CreateRijndael(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
			RijndaelManaged rijndael = new RijndaelManaged();
			rijndael.Mode = CipherMode.CBC;
			// keySize is in bits, so 256 gives 32 key bytes, and it must be a size Rijndael
			// accepts: 128, 192 or 256.
			rijndael.Key = password.GetBytes(keySize / 8);
			// The IV must be as long as the block, which is 16 bytes for the default 128-bit
			// block, so initVector needs exactly 16 ASCII characters.
			rijndael.IV = Encoding.ASCII.GetBytes(initVector);
			return rijndael;
		}
	}
}
