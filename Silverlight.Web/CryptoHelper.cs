/*
 * Supplies page helpers: a WMI-based machine code computed as in Service1, a filter that strips
 * SQL-like tokens from text, and AES encryption and decryption keyed from a password and salt
 * through PBKDF2. Encrypt and Decrypt derive key and IV identically, so text round-trips only when
 * both receive the same salt and password strings in the same argument positions.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Management;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

namespace Silverlight.Web { 
	public class CryptoHelper
	{
        /// <summary>
        /// Shared by every caller; AnnouncementPage passes these two to Encrypt and Decrypt, so
        /// changing either leaves values already stored unreadable.
        /// </summary>
        public static string Password = "YOUR_SECRET_KEY";
        public static string salt="YOUR_SALT";
        /// <summary>
        /// 获取服务器强唯一标识码
        /// </summary>
        /// <returns></returns>
        public string GetMachineCode()
        {
            string cpuInfo = "";
            string macInfo;
            macInfo = "";
            string smbiosuuid = "";

            #region 获取cpu序列号
            //获取CPU序列号代码  
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_Processor");  
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();  
                foreach (ManagementObject managementObject in managementObjectCollection)  
                {
                    cpuInfo = managementObject.Properties["ProcessorId"].Value.ToString().Trim();
                    break; 
                }
            }
            catch
            {
                cpuInfo = "";
            }
            #endregion

            #region 获取MAC地址
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = true");
                foreach (ManagementObject mo in mos.Get())
                {
                    {
                        macInfo = mo["MacAddress"].ToString().Trim();
                        break;
                    }
                }
            }
            catch
            {
                macInfo = "";
            }
            #endregion

            #region 获取主板序列号
            
            //获取主板序列号
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
                foreach (ManagementObject mo in mos.Get())
                {
                   smbiosuuid = mo["MacAddress"].ToString().Trim();
                    break;
                }
            }
            catch
            {
                smbiosuuid = "";
            }

            #endregion
            
            string sx = macInfo + cpuInfo + smbiosuuid;
            double suanfa = sx.GetHashCode();
            suanfa = suanfa * 2063 + 98763025330;
            suanfa = Math.Abs(suanfa);
            return suanfa.ToString();
        }

          /// <summary>
        ///  替代 
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public  string ConvertSQL(string inputString)
        {
         inputString = inputString.Trim();
         inputString = inputString.Replace("'","''");
         inputString = inputString.Replace("*", "");
         inputString = inputString.Replace("=", "");
         inputString = inputString.Replace("--", "");
         inputString = System.Text.RegularExpressions.Regex.Replace(inputString, @"\band\b", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
         return inputString;       
        }


        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="input">需要加密的内容</param>
        /// <param name="saltValue">盐值</param>
        /// <param name="pwdValue">私钥</param>
        /// <returns></returns>
        public static string Encrypt(string input, string saltValue, string pwdValue)
        {
            byte[] byteInput = Encoding.UTF8.GetBytes(input);
            byte[] byteSalt = Encoding.UTF8.GetBytes(saltValue);
            System.Security.Cryptography.AesManaged algorithm = new

            System.Security.Cryptography.AesManaged();
            // Rfc2898DeriveBytes uses its default iteration count with SHA-1 and throws
            // ArgumentException when the salt is shorter than 8 bytes.
            System.Security.Cryptography.Rfc2898DeriveBytes rdb = new System.Security.Cryptography.Rfc2898DeriveBytes(pwdValue, byteSalt);
            // For AesManaged these limits are a 128-bit block and a 256-bit key; the key takes the
            // first 32 derived bytes and the IV the next 16, so Decrypt must request them in the
            // same order.
            algorithm.BlockSize = algorithm.LegalBlockSizes[0].MaxSize;
            algorithm.KeySize = algorithm.LegalKeySizes[0].MaxSize;
            algorithm.Key = rdb.GetBytes(algorithm.KeySize / 8);
            algorithm.IV = rdb.GetBytes(algorithm.BlockSize / 8);
            System.Security.Cryptography.ICryptoTransform encryptor = algorithm.CreateEncryptor();
            System.IO.MemoryStream encryptStream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(encryptStream, encryptor,
            System.Security.Cryptography.CryptoStreamMode.Write);
            cryptoStream.Write(byteInput, 0, byteInput.Length);
            // Close flushes the final block with PKCS7 padding, so output grows to the next
            // multiple of 16: 5 input bytes give 16 bytes, 24 Base64 characters. ToArray still
            // works on the closed MemoryStream.
            cryptoStream.Close();
            return Convert.ToBase64String(encryptStream.ToArray());
        } 

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="input">需要解密的字符串</param>
        /// <param name="saltValue">盐值</param>
        /// <param name="pwdValue">私钥</param>
        /// <returns></returns>
        public string Decrypt(string input, string saltValue, string pwdValue)
        {
            // Text that is not valid Base64 throws FormatException; a wrong key or salt usually
            // surfaces as a CryptographicException about padding when Close runs.
            byte[] ciphertext = Convert.FromBase64String(input);
            byte[] saltBytes = Encoding.UTF8.GetBytes(saltValue);
            System.Security.Cryptography.AesManaged algorithm = new

            System.Security.Cryptography.AesManaged();
            System.Security.Cryptography.Rfc2898DeriveBytes rdb = new System.Security.Cryptography.Rfc2898DeriveBytes(pwdValue, saltBytes);
            algorithm.BlockSize = algorithm.LegalBlockSizes[0].MaxSize;
            algorithm.KeySize = algorithm.LegalKeySizes[0].MaxSize;
            algorithm.Key = rdb.GetBytes(algorithm.KeySize / 8);
            algorithm.IV = rdb.GetBytes(algorithm.BlockSize / 8);
            System.Security.Cryptography.ICryptoTransform decryptor = algorithm.CreateDecryptor();
            System.IO.MemoryStream decryptStream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(decryptStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Write);
            cryptoStream.Write(ciphertext, 0, ciphertext.Length);
            cryptoStream.Close();
            byte[] dtrbyte = decryptStream.ToArray();
            return System.Text.Encoding.UTF8.GetString(dtrbyte, 0, dtrbyte.Length);
        }

    }
}
