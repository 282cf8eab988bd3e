/*
 * Encrypts and decrypts strings with AES, using a key derived from a password and a salt, and
 * cleans text for use in SQL literals. Encrypt and Decrypt derive the key and IV the same way, so
 * text only round-trips when both are given the same salt and password. Encrypt is static, while
 * Decrypt and ConvertSQL need an instance.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Jalrafen
{
    public class SecurityHelper
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="input">要加密的字符串</param>
        /// <param name="saltValue">加密辅助</param>
        /// <param name="pwdValue">加密初始密码</param>
        /// <returns></returns>
        public static string Encrypt(string input, string saltValue, string pwdValue)
        {
            byte[] plainText = Encoding.UTF8.GetBytes(input);
            byte[] salt = Encoding.UTF8.GetBytes(saltValue);
            AesManaged rm = new AesManaged();
            
            // Rfc2898DeriveBytes rejects a salt shorter than eight bytes, so saltValue must encode
            // to at least that many UTF-8 bytes.
            Rfc2898DeriveBytes aes128 = new Rfc2898DeriveBytes(pwdValue, salt);

            // For AES these choose a 128-bit block and a 256-bit key, which gives a 32-byte Key
            // and a 16-byte IV.
            rm.BlockSize = rm.LegalBlockSizes[0].MaxSize;
            rm.KeySize = rm.LegalKeySizes[0].MaxSize;
            //IV和Key就是通过DeriveBytes.GetBytes来得到的
            rm.Key = aes128.GetBytes(rm.KeySize / 8);
            // The IV is the next 16 bytes of the same derived stream after the Key, so Decrypt
            // must request them in this same order.
            rm.IV = aes128.GetBytes(rm.BlockSize / 8);

            ICryptoTransform encryptor = rm.CreateEncryptor();

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            cs.Write(plainText, 0, plainText.Length);
            // Closing writes the final padded block into ms. With the default PKCS7 padding, a
            // 5-byte input becomes one 16-byte block, which is 24 Base64 characters.
            cs.Close();

            String secText = Convert.ToBase64String(ms.ToArray());
            return secText.ToString();
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="input">要解密的字符串</param>
        /// <param name="saltValue">加密辅助</param>
        /// <param name="pwdValue">加密密码</param>
        /// <returns>返回解密字符串</returns>
        public string Decrypt(string input, string saltValue, string pwdValue)
        {
            // Input that is not valid Base64 throws here; a wrong salt or password usually throws
            // at Close, when the padding check fails.
            byte[] inputByteArray = Convert.FromBase64String(input);
            byte[] salt = Encoding.UTF8.GetBytes(saltValue);
            AesManaged rm = new AesManaged();
            Rfc2898DeriveBytes aes128 = new Rfc2898DeriveBytes(pwdValue, salt);
            rm.BlockSize = rm.LegalBlockSizes[0].MaxSize;
            rm.KeySize = rm.LegalKeySizes[0].MaxSize;

            rm.Key = aes128.GetBytes(rm.KeySize / 8);
            rm.IV = aes128.GetBytes(rm.BlockSize / 8);
            ICryptoTransform decryptor = rm.CreateDecryptor();
            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.Close();

            byte[] output = ms.ToArray();

            string returnValue = Encoding.UTF8.GetString(output, 0, output.Length);
            return returnValue;
        }
        public string ConvertSQL(string inputString)
        {
            // Example: " O'Neil<b> " is trimmed, its quote is doubled and its angle brackets and
            // slash are removed, giving "O''Neilb". A null input throws at Trim.
            inputString = inputString.Trim();
            inputString = inputString.Replace("'", "''");
            inputString = inputString.Replace("<", "");
            inputString = inputString.Replace(">", "");
            inputString = inputString.Replace("/", "");
            inputString = inputString.Replace("\\", "");

            return inputString;
        }
    }
}
