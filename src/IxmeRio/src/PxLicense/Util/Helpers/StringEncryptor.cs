/*
 * Turns strings into Base64 AES ciphertext under a fixed built-in key and back again, so the
 * stored dates are not plain text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Util.Helpers
{
    static class StringEncryptor
    {
        /// <summary>
        /// These 32 UTF-8 bytes make Aes use a 256-bit key.
        /// </summary>
        private static readonly byte[] InternalKey = Encoding.UTF8.GetBytes("IxmeRio-PxLicense-LastExecDate-K");

        public static string EncryptWithInternalKey(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Aes.Create().CreateEncryptor(InternalKey, new byte[16]).TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>
        /// Input that is not Base64, such as "unreadable", throws FormatException before any
        /// decryption happens.
        /// </summary>
        public static string DecryptWithInternalKey(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Aes.Create().CreateDecryptor(InternalKey, new byte[16]).TransformFinalBlock(data, 0, data.Length));
        }
    }
}
