/*
 * Turns strings into Base64 AES ciphertext and back with a key held in the class. Decrypt reverses
 * Encrypt only when both use the same key, ECB mode and PKCS7 padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZALRIREN.Framework.BaseControls
{
    static class AesHelper
    {
        private static string _key = "REPLACE_WITH_32_CHARACTER_KEY___";

        internal static string Encrypt(string encryptStr)
        {
            // The UTF-8 bytes of _key become the key, so their count must be a valid AES key size
            // of 16, 24 or 32 bytes.
            var key = Encoding.UTF8.GetBytes(_key);
            var encryptBytes = Encoding.UTF8.GetBytes(encryptStr);
            var aes = new RijndaelManaged
            {
                Key = key,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            var encryptor = aes.CreateEncryptor();
            byte[] results = encryptor.TransformFinalBlock(encryptBytes, 0, encryptBytes.Length);
            return Convert.ToBase64String(results, 0, results.Length);
        }

        internal static string Decrypt(string encryptStr)
        {
            var key = Encoding.UTF8.GetBytes(_key);
            // Non-Base64 input throws FormatException here, and wrong padding for this key makes
            // TransformFinalBlock throw CryptographicException.
            var toEncryptArray = Convert.FromBase64String(encryptStr);
            var aes = new RijndaelManaged
            {
                Key = key,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            var encryptor = aes.CreateDecryptor();
            byte[] results = encryptor.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Encoding.UTF8.GetString(results);
        }
    }
}
