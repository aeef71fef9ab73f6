/*
 * Turns Base64 text back into a UTF-8 string by deriving a key from the pass phrase and salt, then
 * running CBC decryption through a chain of streams.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AlbeVik
{
    /// <summary>
    /// Decrypts the stored proxy settings: Base64 text, AES (Rijndael) in CBC mode, with the key
    /// derived from the pass phrase and salt.
    /// </summary>
    class Crypt
    {
        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // ASCII gives one byte per character, so the default 128-bit block size needs a
            // 16-character vector or CreateDecryptor throws.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            // keySize is in bits, so 256 yields 32 key bytes.
            byte[] keyBytes = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations).GetBytes(keySize / 8);
            using (RijndaelManaged symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC })
            using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
            using (CryptoStream cryptoStream = new CryptoStream(new MemoryStream(cipherTextBytes), decryptor, CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                // Nothing is caught here, so bad Base64, a wrong key or corrupted data throws to
                // the caller.
                return reader.ReadToEnd();
            }
        }
    }
}
