/*
 * Turns a password string into Base64 AES ciphertext for the registry and back, using the same
 * fixed Key and IV for both directions, so Decrypt reverses what Encrypt produced even across
 * runs. Null passes through both methods as null.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZenteVan
{
    /// <summary>
    /// 注册表中密码的 AES 加解密（Base64 文本）
    /// </summary>
    public static class AesEncryptDecrypt
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("ZenteVanGardeBex");
        private static readonly byte[] IV = Encoding.UTF8.GetBytes("GardeBexZenteVan");

        public static string Encrypt(string plainText)
        {
            if (plainText == null) return null;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                // TransformFinalBlock pads the UTF-8 bytes to whole AES blocks, so the Base64
                // output is longer than the input text.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        //读不到注册表值时传入 null，返回 null
        public static string Decrypt(string cipherText)
        {
            if (cipherText == null) return null;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                // Text that is not valid Base64 throws FormatException here; ciphertext not made
                // by Encrypt usually fails padding removal in TransformFinalBlock with a
                // CryptographicException.
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
