using System;
using System.Security.Cryptography;
using System.Text;

namespace GarlaLix.Classes
{
    public static class Encryption
    {
        /// <summary>
        /// AES of the text with a key and IV drawn from the key text, so the same text and key give the same result.
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            using (var md5 = MD5.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                var bytes = Encoding.UTF8.GetBytes(text);
                using (var encryptor = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
        }
    }
}
