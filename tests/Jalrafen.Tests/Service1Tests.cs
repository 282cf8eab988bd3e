/*
 * Exercises Service1 end to end through the generated client: chunked uploads and the file
 * operations on them, every address the client resolves, server time and machine code, mail
 * sending, and database backup and restore. Each async call goes through Server.Call with two
 * lambdas, one that attaches a handler to the completed event and one that starts the call; the
 * test then reads the event's Result. File names and folders carry a new Guid, so tests do not
 * collide with each other or with earlier runs. The database tests read the SQLite file directly
 * to check what backup and restore did.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Transactions;
using Jalrafen.Web.ClientBin;
using Jalrafen.ServiceReference_wcfhs;
using Xunit;

namespace Jalrafen.Tests
{
    /// <summary>
    /// Service1 called through the client's own Service1Client, as the Silverlight pages call it.
    /// </summary>
    public class Service1Tests
    {
        /// <summary>
        /// A new client for each test, since xunit creates a new class instance for every test.
        /// </summary>
        private readonly Service1Client client = Server.Client();

        private string UploadTwoChunks()
        {
            // The Guid in N format is 32 hex digits with no dashes, so every call uploads to a
            // file name never used before.
            string name = "t" + Guid.NewGuid().ToString("N") + ".txt";
            // The first chunk is sent with append false, so it starts the file. The second is sent
            // with append true, so it is added on the end, giving first;second.
            Assert.Null(Server.Upload(client, name, Encoding.UTF8.GetBytes("first;"), false).Error);
            Assert.Null(Server.Upload(client, name, Encoding.UTF8.GetBytes("second"), true).Error);
            return name;
        }

        [Fact]
        public void ActionUpload_SecondChunkIsAppended()
        {
            string name = UploadTwoChunks();
            Assert.Equal("first;second", File.ReadAllText(Path.Combine(Server.UploadFolder, name)));
        }

        [Fact]
        public void ActionUpload_NotAppend_StartsTheFileAgain()
        {
            string name = UploadTwoChunks();
            // Append false on an existing name discards both earlier chunks and leaves only new.
            Assert.Null(Server.Upload(client, name, Encoding.UTF8.GetBytes("new"), false).Error);
            Assert.Equal("new", File.ReadAllText(Path.Combine(Server.UploadFolder, name)));
        }

        [Fact]
        public void IsFileexcist_TrueForUploaded_FalseForNeverUploaded()
        {
            string name = UploadTwoChunks();
            Assert.True(Server.Exists(client, name));
            Assert.False(Server.Exists(client, "never" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void FileDelete_RemovesTheUploadedFile()
        {
            string name = UploadTwoChunks();
            Assert.Equal("file deleted", Server.Delete(client, name));
            Assert.False(File.Exists(Path.Combine(Server.UploadFolder, name)));
            Assert.False(Server.Exists(client, name));
        }

        [Fact]
        public void FileNameClimbingOutOfTheUploadFolder_IsRefused()
        {
            // This is the file that ../x names when taken relative to the TempFileUpload/Upload
            // folder that uploaded pages are served from. Its content is checked again after the
            // three calls.
            string outside = Path.Combine(Server.WebRoot, "TempFileUpload", "x");
            File.WriteAllText(outside, "keep");

            AsyncCompletedEventArgs upload = Server.Upload(client, "../x", Encoding.UTF8.GetBytes("bad"), false);
            // The upload fails with a service fault. Exists answers false, and Delete answers with
            // its error text.
            Assert.IsAssignableFrom<FaultException>(upload.Error);
            Assert.False(Server.Exists(client, "../x"));
            Assert.StartsWith("File delete error:", Server.Delete(client, "../x"));
            Assert.Equal("keep", File.ReadAllText(outside));
        }

        [Fact]
        public void UploadedPage_IsServedAsUploaded_NotRun()
        {
            string name = "lesson" + Guid.NewGuid().ToString("N") + ".aspx";
            // If the server ran this page, the body would read 6 x 7 = 42. Getting the raw source
            // back shows the page is only served as a file.
            string page = "<%@ Page Language=\"C#\" %><p>6 x 7 = <%= 6 * 7 %></p>";
            Assert.Null(Server.Upload(client, name, Encoding.UTF8.GetBytes(page), false).Error);
            Assert.Equal(page, new WebPage("TempFileUpload/Upload/" + name).Open().Html);
        }

        [Fact]
        public void EveryAddressTheClientUses_ReachesTheService()
        {
            // Each address is resolved against the xap's URL. Service1.svc gives
            // ClientBin/Service1.svc, ../Service1.svc gives the Service1.svc beside ClientBin, and
            // ../wcfhs/Service1.svc gives wcfhs/Service1.svc. An Exists call on a never-used name
            // proves the service answers at each one.
            foreach (string address in new[] { "Service1.svc", "../Service1.svc", "WcfHelp/Service1.svc", "../wcfhs/Service1.svc", "../podeztgl/Service1.svc" })
            {
                Service1Client other = Server.Client(new Uri(new Uri(new Uri(Server.Url), "ClientBin/Jalrafen.xap"), address).ToString());
                Assert.False(Server.Exists(other, "never" + Guid.NewGuid().ToString("N")));
            }
        }

        [Fact]
        public void GetServerTime_ReturnsTheServersClock()
        {
            DateTime time = Server.Call<hqfwqsjCompletedEventArgs>(h => client.hqfwqsjCompleted += h, () => client.GetServerTimeAsync()).Result;
            // A minute either way allows for the time the call takes and for small clock
            // differences.
            Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void GetMachineCode_ReturnsTheSameNumberEachTime()
        {
            string code = Server.Call<hqjqmCompletedEventArgs>(h => client.hqjqmCompleted += h, () => client.GetMachineNameAsync()).Result;
            // Parsing as a double requires the code to be numeric and above zero.
            Assert.True(double.Parse(code) > 0);
            Assert.Equal(code, Server.Call<hqjqmCompletedEventArgs>(h => client.hqjqmCompleted += h, () => client.GetMachineNameAsync()).Result);
        }

        [Fact]
        public void Send_DeliversTheMessageToTheSmtpServer()
        {
            // A unique subject lets the message be picked out of the maildir's new folder, where
            // delivered, unread messages land. Single fails if no file, or more than one file,
            // contains the subject.
            string subject = "reset " + Guid.NewGuid().ToString("N");
            bool sent = Server.Call<SendCompletedEventArgs>(h => client.SendCompleted += h,
                () => client.SendAsync("admin@example.org", "teacher@example.org", subject, "<b>密码</b>", "admin", "secret", "127.0.0.1")).Result;

            Assert.True(sent);
            string message = Directory.GetFiles(Path.Combine(Server.Maildir, "new")).Select(File.ReadAllText).Single(m => m.Contains(subject));
            Assert.Contains("teacher@example.org", message);
        }

        [Fact]
        public void Send_UnreachableSmtpHost_ReturnsFalse()
        {
            // The .invalid domain never resolves, so the send must fail and report false.
            bool sent = Server.Call<SendCompletedEventArgs>(h => client.SendCompleted += h,
                () => client.SendAsync("admin@example.org", "teacher@example.org", "s", "b", "admin", "secret", "no-such-host.invalid")).Result;
            Assert.False(sent);
        }

        private string Backup(string database, string folder, string name)
        {
            return Server.Call<sqlbfCompletedEventArgs>(h => client.sqlbfCompleted += h,
                () => client.sqlbfAsync(Server.SqlServer, database, folder, name)).Result;
        }

        private string Restore(string database, string folder, string name)
        {
            return Server.Call<sqlhfCompletedEventArgs>(h => client.sqlhfCompleted += h,
                () => client.RestoreDatabaseAsync(Server.SqlServer, database, folder, name)).Result;
        }

        private static object Sql(string database, string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + database))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void BackupThenRestore_BringsTheDatabaseBack()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Server.SqlData, Guid.NewGuid().ToString("N"))).FullName;
            string database = Path.Combine(Server.SqlData, "welvabex.db");
            // Row count before the backup. It comes back as a boxed long and is compared again
            // after the restore.
            object rows = Sql(database, "SELECT count(*) FROM t_base_xzgk_cjglyxggg");

            Assert.Equal("备份数据库成功！", Backup("welvabex", folder, "b1"));
            // The backup must be a byte-for-byte copy of the database file.
            Assert.Equal(File.ReadAllBytes(database), File.ReadAllBytes(Path.Combine(folder, "b1")));

            // A row added after the backup, which the restore must take away again.
            Sql(database, "INSERT INTO t_base_xzgk_cjglyxggg (Bgbm) VALUES ('added after the backup')");
            Assert.Equal("还原数据库成功！", Restore("welvabex", folder, "b1"));
            Assert.Equal(rows, Sql(database, "SELECT count(*) FROM t_base_xzgk_cjglyxggg"));
        }

        [Fact]
        public void BackupAndRestore_Failures_ReturnTheFailureMessage()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Server.SqlData, Guid.NewGuid().ToString("N"))).FullName;

            // A database that does not exist gives a message ending in the failure text and leaves
            // no backup file behind.
            Assert.EndsWith("备份数据库失败", Backup("nosuchdatabase", folder, "b1"));
            Assert.False(File.Exists(Path.Combine(folder, "b1")));

            Assert.EndsWith("还原数据库失败", Restore("welvabex", folder, "never"));

            File.WriteAllText(Path.Combine(folder, "b2"), "older backup");
            // An existing backup name is refused, and the older file keeps its content.
            Assert.Equal("备份数据库失败，文件名已存在", Backup("welvabex", folder, "b2"));
            Assert.Equal("older backup", File.ReadAllText(Path.Combine(folder, "b2")));
        }
    }

    public class Service1HostFactoryTests
    {
        /// <summary>
        /// Opening the host under Mono must not leave an ambient transaction on the opening thread:
        /// a later page on that thread would enlist its SQLite connection in it and keep the write lock.
        /// </summary>
        [Fact]
        public void OpeningTheHost_LeavesNoAmbientTransaction()
        {
            // Binding to port 0 lets the system pick a free port. The listener is then stopped so
            // the host can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ServiceHostBase host = new Service1HostFactory().CreateServiceHost("", new[] { new Uri("http://127.0.0.1:" + port + "/Service1.svc") });
            host.Open();
            try
            {
                Assert.Null(Transaction.Current);
            }
            finally
            {
                // Abort in the finally block closes the host even when the assertion fails, so no
                // listener stays open for later tests.
                host.Abort();
            }
        }
    }
}
