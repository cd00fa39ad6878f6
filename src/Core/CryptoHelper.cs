/*
 * Encrypts and decrypts with Triple DES under a key and IV fixed at construction. The string
 * overloads wrap the byte overloads, encoding text as UTF-8 and ciphertext as Base64, so
 * Decrypt(string) only accepts output shaped like that of Encrypt(string).
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alderex.Core
{
    public class CryptoHelper : ICryptoHelper
    {
        private readonly byte[] key;
        private readonly byte[] iv;
        /// <summary>
        /// One provider serves both directions, and each call builds a fresh encryptor or decryptor
        /// from the stored key and IV.
        /// </summary>
        private readonly TripleDESCryptoServiceProvider cryptoService = new TripleDESCryptoServiceProvider();
        private readonly Encoding encoding = Encoding.UTF8;

        public CryptoHelper(byte[] key, byte[] iv)
        {
            this.key = key;
            this.iv = iv;
        }

        public byte[] Encrypt(byte[] input)
        {
            return Transform(input, this.cryptoService.CreateEncryptor(this.key, this.iv));
        }

        public byte[] Decrypt(byte[] input)
        {
            return Transform(input, this.cryptoService.CreateDecryptor(this.key, this.iv));
        }

        public string Encrypt(string text)
        {
            var input = this.encoding.GetBytes(text);
            var output = this.Encrypt(input);
            return System.Convert.ToBase64String(output);
        }

        public string Decrypt(string text)
        {
            // A string that is not valid Base64 makes FromBase64String throw before any decryption
            // starts.
            var input = System.Convert.FromBase64String(text);
            var output = this.Decrypt(input);
            return this.encoding.GetString(output);
        }

        private static byte[] Transform(byte[] input, ICryptoTransform cryptoTransform)
        {
            using (var stream = new MemoryStream())
            using (var cryptoStream = new CryptoStream(stream, cryptoTransform, CryptoStreamMode.Write))
            {
                cryptoStream.Write(input, 0, input.Length);
                // FlushFinalBlock writes the last padded block; without it the output would lack
                // its final block and could not be decrypted.
                cryptoStream.FlushFinalBlock();

                stream.Position = 0;
                var result = stream.ToArray();

                stream.Close();
                cryptoStream.Close();

                return result;
            }
        }
    }
}
