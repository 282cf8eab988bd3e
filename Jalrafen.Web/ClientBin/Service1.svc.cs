/*
 * Exposes a WCF service whose operations write, test and delete files under the application's
 * TempFileUpload\Upload folder, send HTML mail over SMTP, back up and restore SQL Server
 * databases, and return a hashed machine code and the server clock. All three file operations pass
 * the client's name through ResolveUploadPath, which keeps the result inside that one folder. Most
 * operations turn failures into false or a message string, while ActionUpload lets exceptions
 * reach the caller.
 */
using System;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Security.Cryptography;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Web.Security;
using System.Data.SqlClient;
using System.Management;

namespace Jalrafen.Web.ClientBin
{
    /// <summary>
    /// AspNetCompatibility Allowed lets the service run with or without ASP.NET compatibility mode;
    /// paths come from HostingEnvironment, which does not need an HttpContext.
    /// </summary>
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Service1
    {
        /// <summary>
        /// With isAppend false the file is created or truncated, and with true the bytes go to its
        /// end (Append also creates a missing file), so a file sent over several calls starts with
        /// false and continues with true.
        /// </summary>
        [OperationContract]
        public void ActionUpload(string fileName, byte[] fileData, bool isAppend)
        {
            string directoryPath = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + "TempFileUpload\\Upload\\";

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }


            FileMode mode = isAppend ? FileMode.Append : FileMode.Create;
            // An ArgumentException from ResolveUploadPath is not caught here, so a rejected name
            // reaches the client as a fault and nothing is written.
            using (FileStream stream = new FileStream(ResolveUploadPath(directoryPath, fileName), mode, FileAccess.Write))
            {

                stream.Write(fileData, 0, fileData.Length);
            }
        }

        /// <summary>
        /// Returns the absolute path of fileName inside directoryPath or throws. "..\\x.txt"
        /// normalizes to the TempFileUpload folder, and a rooted name such as "C:\\x.txt" makes
        /// Path.Combine drop the base, so both fail the prefix test.
        /// </summary>
        private static string ResolveUploadPath(string directoryPath, string fileName)
        {
            string basePath = Path.GetFullPath(directoryPath);
            // The trailing separator makes the prefix test stop at a folder boundary; without it a
            // sibling such as Upload2 would still match.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name.", "fileName");
            }
            return fullPath;
        }

        /// <summary>
        /// 发送email
        /// </summary>
        /// <param name="from">指定发件人</param>
        /// <param name="to">指定收件人</param>
        /// <param name="subject">主题</param>
        /// <param name="body">正文</param>
        /// <param name="userName">发件人Email的账号</param>
        /// <param name="password">发件人Email的密码</param>
        /// <param name="smtpHost"></param>
        /// <returns></returns>
        [OperationContract]
        public bool Send(string from, string to, string subject, string body, string userName, string password, string smtpHost)
        {
            // Any exception, including a FormatException from a malformed address or an
            // SmtpException from the server, yields false with no cause reported.
            try
            {
                MailMessage mailMessage = new MailMessage(new MailAddress(from), new MailAddress(to));
                mailMessage.Subject = subject;
                mailMessage.Body = body;
                mailMessage.IsBodyHtml = true;

                // Only the host is set, so port and SSL come from SmtpClient defaults or the
                // application's mail settings.
                SmtpClient smtpClient = new SmtpClient(smtpHost)
                {
                    Credentials = new NetworkCredential(userName, password),

                };

                smtpClient.Send(mailMessage);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        [OperationContract]
        public string FileDelete(string fileName)
        {
            try
            {
                // File.Delete raises no error for a missing file, so "file deleted" also comes
                // back for a name that never existed; a rejected name returns the full exception
                // text.
                File.Delete(ResolveUploadPath(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + "TempFileUpload\\Upload\\", fileName));
                return ("file deleted");
            }
            catch (System.Exception exp)
            {
                return ("File delete error:" + exp.ToString());
            }
        }
        [OperationContract]
        public bool IsFileexcist(string fileName)
        {
            // A name ResolveUploadPath rejects is caught and reported as false, the same answer as
            // for a missing file.
            try
            {
                if (File.Exists(ResolveUploadPath(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + "TempFileUpload\\Upload\\", fileName)) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="ljzf">连接字符</param>
        /// <param name="xzsjk">备份的数据库</param>
        /// <param name="bflj">备份路径</param>
        /// <param name="wjm">文件名</param>
        /// <returns></returns>
        [OperationContract(Name = "sqlbf")]
        public string BackupDatabase(string ljzf, string xzsjk, string bflj, string wjm)
        {
            // BACKUP accepts variables for both the database name and the disk path, so neither is
            // spliced into the SQL text.
            string sql = "BACKUP DATABASE @xzsjk TO DISK = @bfwj";
            SqlConnection con = new SqlConnection(ljzf);
            try
            {
                con.Open();
                // The path is bflj + "/" + wjm, e.g. "D:\\bak" and "a.bak" give "D:\\bak/a.bak";
                // an existing file returns a failure message before any backup runs.
                if (File.Exists(bflj + "/" + wjm))
                {
                    return ("备份数据库失败，文件名已存在");
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand(sql, con);
                    myCommand.Parameters.AddWithValue("@xzsjk", xzsjk);
                    myCommand.Parameters.AddWithValue("@bfwj", bflj + "/" + wjm);
                    myCommand.ExecuteNonQuery();
                    return ("备份数据库成功！");
                }



            }
            catch (System.Exception exp)
            {
                return (exp.Message + "备份数据库失败");

            }
            finally
            {
                // Runs on every path, including the early return and a failed Open.
                con.Close();
            }


        }
        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="ljzf">连接字符</param>
        /// <param name="xzsjk">还原的数据库</param>
        /// <param name="bflj">备份路径</param>
        /// <param name="wjm">文件名</param>
        /// <returns></returns>
        [OperationContract(Name = "sqlhf")]
        public string RestoreDatabase(string ljzf, string xzsjk, string bflj, string wjm)
        {
            // Unlike the backup there is no file check; any error SQL Server raises, such as the
            // database being in use, comes back as its message followed by the failure text.
            string sql = "RESTORE DATABASE @xzsjk FROM DISK = @bfwj";
            SqlConnection con = new SqlConnection(ljzf);
            try
            {
                con.Open();
                SqlCommand myCommand = new SqlCommand(sql, con);
                myCommand.Parameters.AddWithValue("@xzsjk", xzsjk);
                myCommand.Parameters.AddWithValue("@bfwj", bflj + "/" + wjm);
                myCommand.ExecuteNonQuery();
                return ("还原数据库成功！");
            }
            catch (System.Exception exp)
            {
                return (exp.Message + "还原数据库失败");
            }
            finally
            {
                con.Close();
            }

        }

        /// <summary>
        /// Joins WMI values in the order MAC, CPU, BIOS (each empty if its query throws), hashes
        /// them with string.GetHashCode and maps h to |h * 2063 + 98763025330|; h = -5 gives
        /// 98763015015. The code repeats between calls only while GetHashCode returns the same
        /// value for the same text.
        /// </summary>
        [OperationContract(Name = "hqjqm")]
        public string GetMachineCode()
        {
            string cpuInfo = "";
            string macInfo;
            macInfo = "";
            string uuid = "";

            #region 获取cpu序列号
            //获取CPU序列号代码  
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    // Only the first instance counts; the break stops later processors from
                    // overwriting it.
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
                    uuid = mo["MacAddress"].ToString().Trim();
                    break;
                }
            }
            catch
            {
                uuid = "";
            }

            #endregion

            string sx = macInfo + cpuInfo + uuid;
            double suanfa = sx.GetHashCode();
            suanfa = suanfa * 2063 + 98763025330;
            // The sum is negative when h is -47873498 or lower; the largest magnitude, about
            // 4.3e12, stays far below 2^53, so the double holds every result exactly.
            suanfa = Math.Abs(suanfa);
            return suanfa.ToString();
        }
        [OperationContract(Name = "hqfwqsj")]
        public DateTime GetServerTime()
        {
            // The server's local time, not UTC.
            return DateTime.Now;
        }
        
    }
}
