using System;
using System.Security.Cryptography;
using System.Text;

namespace DSA
{
    public static class HashHelper
    {
        /// <summary>
        /// Hex string of the SHA-256 of the text's UTF-8 bytes.
        /// </summary>
        public static string GetHashString(string text)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
