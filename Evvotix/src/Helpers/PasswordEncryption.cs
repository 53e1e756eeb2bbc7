using System;
using System.Security.Cryptography;
using System.Text;
using Evvotix.Constant;

namespace Evvotix.Helpers
{
    /// <summary>
    /// Turns a password into the text the service stores and compares (TripleDES, keyed by the
    /// HashPassworfKey of the app configuration; with useHashing the key is its MD5 digest). The
    /// same password and key always give the same text.
    /// </summary>
    public static class PasswordEncryption
    {
        public static string Encrypt(this string toEncrypt, bool useHashing)
        {
            using (var des = CreateAlgorithm(useHashing))
            {
                var bytes = Encoding.UTF8.GetBytes(toEncrypt);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string Decrypt(this string cipherString, bool useHashing)
        {
            using (var des = CreateAlgorithm(useHashing))
            {
                var bytes = Convert.FromBase64String(cipherString);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static TripleDES CreateAlgorithm(bool useHashing)
        {
            var key = Encoding.UTF8.GetBytes(ConfigurationConstant.HashPassworfKey);
            var des = TripleDES.Create();
            des.Key = useHashing ? MD5.HashData(key) : key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
    }
}
