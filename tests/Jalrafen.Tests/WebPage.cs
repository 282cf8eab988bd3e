using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Jalrafen.Tests
{
    /// <summary>
    /// A browser for the server's Web Forms pages: opens a page and posts it back with the page's
    /// own hidden fields (__VIEWSTATE, __EVENTVALIDATION...), keeping the session cookie.
    /// </summary>
    public class WebPage
    {
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly string url;

        public WebPage(string page)
        {
            url = new Uri(new Uri(Server.Url), page).ToString();
        }

        public HttpStatusCode Status { get; private set; }
        public string Html { get; private set; }

        public WebPage Open()
        {
            return Send(null);
        }

        /// <summary>Posts the current page back with its hidden fields and the given fields (a button's name and text among them).</summary>
        public WebPage PostBack(params string[] namesAndValues)
        {
            Dictionary<string, string> fields = Regex.Matches(Html, "<input[^>]*name=\"(__[A-Z]+)\"[^>]*value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                fields[namesAndValues[i]] = namesAndValues[i + 1];
            }
            return Send(string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value))));
        }

        /// <summary>The text of a Label.</summary>
        public string Label(string id)
        {
            Match m = Regex.Match(Html, "<span id=\"" + id + "\">(.*?)</span>", RegexOptions.Singleline);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>The value of a TextBox (null when it has none).</summary>
        public string TextBox(string id)
        {
            Match m = Regex.Match(Html, "<input[^>]*id=\"" + id + "\"[^>]*>");
            Match value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
            return value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : null;
        }

        private WebPage Send(string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                request.GetRequestStream().Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Status = response.StatusCode;
                Html = reader.ReadToEnd();
            }
            return this;
        }
    }
}
