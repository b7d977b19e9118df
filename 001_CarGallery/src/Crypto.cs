/*
 * Symmetric string encryption with TripleDES. Both methods hash the key string with MD5 to get a
 * 16-byte key, use ECB mode, and convert text with Encoding.Default. A string from Encrypt
 * decrypts only with the same key string.
 */
using System;
using System.Text;
using System.Web;
using System.Security.Cryptography;

namespace CarGallery
{
    public static class Crypto
    {
        // Encrypt a string using dual encryption method. Return a encrypted cipher Text
        public static string Encrypt(string toEncrypt, string key)
        {
            TripleDESCryptoServiceProvider desCryptoProvider;
            MD5CryptoServiceProvider hashMD5Provider;
            byte[] byteBuff;

            try
            {
                desCryptoProvider = new TripleDESCryptoServiceProvider();
                hashMD5Provider = new MD5CryptoServiceProvider();

                // ASCIIEncoding.Default is the inherited Encoding.Default, which is the system
                // code page, so non-ASCII text round-trips only when both sides use the same code
                // page.
                desCryptoProvider.Key = hashMD5Provider.ComputeHash(ASCIIEncoding.Default.GetBytes(key));

                hashMD5Provider = null;

                // ECB needs no IV, so the Base64 output and the key are enough to decrypt.
                desCryptoProvider.Mode = CipherMode.ECB;

                byteBuff = ASCIIEncoding.Default.GetBytes(toEncrypt);
                return Convert.ToBase64String(desCryptoProvider.CreateEncryptor().
                TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch (Exception ex)
            {
                // On failure Encrypt returns this message text instead of ciphertext, while
                // Decrypt throws.
                return "Wrong Input. " + ex.Message;
            }
        }

        // DeCrypt a string using dual encryption method. Return a DeCrypted clear string
        public static string Decrypt(string encrypted, string key)
        {
            TripleDESCryptoServiceProvider desCryptoProvider;
            MD5CryptoServiceProvider hashMD5Provider;
            byte[] byteBuff;
            try
            {
                desCryptoProvider = new TripleDESCryptoServiceProvider();
                hashMD5Provider = new MD5CryptoServiceProvider();
                desCryptoProvider.Key = hashMD5Provider.ComputeHash(ASCIIEncoding.Default.GetBytes(key));

                hashMD5Provider = null;

                desCryptoProvider.Mode = CipherMode.ECB;

                byteBuff = Convert.FromBase64String(encrypted);
                string plaintext = ASCIIEncoding.Default.GetString(desCryptoProvider.CreateDecryptor().
                TransformFinalBlock(byteBuff, 0, byteBuff.Length));
                desCryptoProvider = null;
                return plaintext;
            }
            catch (Exception ex)
            {
                // Any failure, such as input that is not Base64, is rethrown as a
                // CryptographicException with the original exception as the inner exception.
                throw new CryptographicException("Wrong Input. " + ex.Message, ex);
            }
        }
    }
}
