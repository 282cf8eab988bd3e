/*
 * Drives the Web Forms pages and the domain service over HTTP with WebPage, then checks the status
 * codes and label texts they answer with. Each class holds its page in an instance field, and
 * xunit builds a new instance for every test, so each test starts with a fresh page, cookie
 * container and session. AnnouncementPageTests also reads and writes the site's SQLite file
 * directly: it sets up and checks the single row keyed by this machine's code, and removes that
 * row after each test.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using Silverlight.Web;
using Xunit;

namespace Jalrafen.Tests
{
    static class Pages
    {
        /// <summary>
        /// The login, authentication and domain service tests all compare against this one
        /// constant, so the expected text is kept in a single place.
        /// </summary>
        public const string NoPropertyNameTable = "The property name table is not part of the source.";
    }

    public class WebForm1Tests
    {
        private readonly WebPage page = new WebPage("WebForm1.aspx").Open();

        [Fact]
        public void Opens()
        {
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("id=\"btn_sfrz\"", page.Html);
        }

        [Fact]
        public void Login_EmptyPassword_IsRefused()
        {
            Assert.Equal("登录密码不能为空！", page.PostBack("TextBox_dlmm", "", "btn_sfrz", "登录").Label("Label_xsgssj"));
        }

        [Fact]
        public void QueryAndDelete_BeforeLogin_AskForLogin()
        {
            Assert.Equal("请登录后再进行查询", page.PostBack("btn_cx", "查询").Label("Label_xsgssj"));
            // A freshly opened page is used for the delete because PostBack takes its hidden
            // fields from the current Html, which the query postback has already replaced. A new
            // WebPage also brings its own cookie container.
            Assert.Equal("请登录后再进行查询", new WebPage("WebForm1.aspx").Open().PostBack("btn_sc", "删除").Label("Label_xsgssj"));
        }

        [Fact]
        public void Login_WithPassword_StopsAtThePropertyNameTable()
        {
            Assert.Equal(Pages.NoPropertyNameTable, page.PostBack("TextBox_dlmm", "abc", "btn_sfrz", "登录").Label("Label_xsgssj"));
        }
    }

    public class NoticeAdminPageTests
    {
        private readonly WebPage page = new WebPage("NoticeAdminPage.aspx").Open();

        [Fact]
        public void Publish_BeforeAuthentication_AsksForIt()
        {
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Equal("请先验证身份", page.PostBack("TextBox1", "标题", "Button1", "发布").Label("Label_xsgssj"));
        }

        [Fact]
        public void Authentication_EmptyPassword_IsRefused()
        {
            Assert.Equal("登陆密码不能为空", page.PostBack("TextBox_dlmm", "", "btn_sfrz", "身份认证").Label("Label_xsgssj"));
        }

        [Fact]
        public void Authentication_WithPassword_StopsAtThePropertyNameTable()
        {
            Assert.Equal(Pages.NoPropertyNameTable, page.PostBack("TextBox_dlmm", "abc", "btn_sfrz", "身份认证").Label("Label_xsgssj"));
        }
    }

    public class AnnouncementPageTests : IDisposable
    {
        /// <summary>
        /// Computed once for the whole class; every row these tests touch is the one whose Bgbm
        /// equals this code.
        /// </summary>
        private static readonly string machineCode = new CryptoHelper().GetMachineCode();

        private static object Sql(string sql, params object[] values)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(Server.WebRoot, "App_Data", "welvabex.db")))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@code", machineCode);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void NoRow_OpensEmpty_AndSavingChangesNothing()
        {
            Sql("DELETE FROM t_base_xzgk_cjglyxggg WHERE Bgbm = @code");
            WebPage page = new WebPage("AnnouncementPage.aspx").Open();
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Null(page.TextBox("TextBox_dlmm"));
            Assert.Equal(HttpStatusCode.OK, page.PostBack("TextBox_dlmm", "neu", "Btn_xggg", "保存").Status);
            // Counts the whole table, not only this machine's row, so the test expects no row at
            // all after the save.
            Assert.Equal(0L, Sql("SELECT count(*) FROM t_base_xzgk_cjglyxggg"));
        }

        [Fact]
        public void WithRow_BeforeAuthentication_ShowsNoPassword_AndSavesNothing()
        {
            string cipher = CryptoHelper.Encrypt("geheim1", CryptoHelper.Password, CryptoHelper.salt);
            // INSERT OR REPLACE lets a key conflict replace the old row instead of raising an
            // error.
            Sql("INSERT OR REPLACE INTO t_base_xzgk_cjglyxggg (Bgbm, XKXM) VALUES (@code, @p0)", cipher);
            WebPage page = new WebPage("AnnouncementPage.aspx").Open();
            Assert.Null(page.TextBox("TextBox_dlmm"));
            Assert.Equal("请先验证身份", page.PostBack("TextBox_dlmm", "neu-2", "Btn_xggg", "保存").Label("Label_xszt"));
            // The stored cipher is still the one inserted above, so the refused save wrote
            // nothing.
            Assert.Equal(cipher, Sql("SELECT XKXM FROM t_base_xzgk_cjglyxggg WHERE Bgbm = @code"));
        }

        /// <summary>Removes the test's row; xunit reports a failure here beside the test's own.</summary>
        public void Dispose()
        {
            // Runs after every test in the class, because xunit disposes each instance it creates.
            Sql("DELETE FROM t_base_xzgk_cjglyxggg WHERE Bgbm = @code");
        }
    }

    public class DomainService1Tests
    {
        [Fact]
        public void Query_ThroughTheHost_StopsAtThePropertyNameTable()
        {
            WebPage query = new WebPage("ClientBin/Silverlight-Web-DomainService1.svc/binary/GetWn_xtgg").Open();
            Assert.Equal(HttpStatusCode.InternalServerError, query.Status);
            Assert.Equal(Pages.NoPropertyNameTable, query.Html);
        }
    }
}
