/*
 * Holds the helpers every test class uses, and runs the assembly's tests one at a time because
 * they share one site and database. Browser is one cookie-keeping session. It remembers the last
 * page's path and HTML so that Post can send the WebForms hidden fields back, and RowOf can find
 * grid rows in that HTML. Db opens a new MySQL connection for each call, using the CarGallery01
 * connection string, to add and remove test rows and to read single values.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CarGallery.Tests
{
    // A browser session on the started site: it keeps its cookies and posts a page's form back
    // with the hidden fields the page rendered.
    public class Browser
    {
        /// <summary>
        /// The site's port comes from the PORT environment variable, or 8080 when it is unset.
        /// </summary>
        public static readonly string Site = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/";

        /// <summary>
        /// Each Browser has its own CookieContainer, so two instances are two separate sessions.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site) };

        /// <summary>
        /// Page is the path and query of the last request, without the leading "/". Post sends its
        /// form back to it.
        /// </summary>
        public string Page;
        public string Html;

        public string Get(string page)
        {
            return read(client.GetAsync(page).Result);
        }

        public HttpStatusCode Status(string path)
        {
            return client.GetAsync(path).Result.StatusCode;
        }

        public byte[] Bytes(string path)
        {
            return client.GetByteArrayAsync(path).Result;
        }

        // Posts the current page back with its hidden fields and the given fields; a file is given
        // as a field whose value is a byte[] and whose name ends with "|fileName".
        public string Post(Dictionary<string, object> fields)
        {
            var form = new Dictionary<string, object>();
            // Html must come from an earlier Get or Post. Only tags that start exactly with <input
            // type="hidden" are picked up.
            foreach (Match input in Regex.Matches(Html, "<input type=\"hidden\"[^>]*>"))
            {
                form[attribute(input.Value, "name")] = attribute(input.Value, "value");
            }
            foreach (var field in fields)
            {
                // Given fields overwrite hidden fields of the same name.
                form[field.Key] = field.Value;
            }
            var content = new MultipartFormDataContent();
            foreach (var field in form)
            {
                byte[] file = field.Value as byte[];
                if (file != null)
                {
                    string[] nameAndFile = field.Key.Split('|');
                    // The part before "|" is the form field name and the part after it is the
                    // uploaded file name.
                    content.Add(new ByteArrayContent(file), nameAndFile[0], nameAndFile[1]);
                }
                else
                {
                    // Values that are not byte[] are sent as their ToString text.
                    content.Add(new StringContent(field.Value.ToString()), field.Key);
                }
            }
            return read(client.PostAsync(Page, content).Result);
        }

        public string Login(string username, string password)
        {
            Get("Login.aspx");
            return Post(new Dictionary<string, object> { { "ctl00$cphMain$txtUsername", username }, { "ctl00$cphMain$txtPassword", password }, { "ctl00$cphMain$btnLogin", "Login" } });
        }

        // The name prefix of the grid row whose HiddenField hid holds id.
        public string RowOf(string id)
        {
            // The id is regex-escaped and must equal the whole value attribute.
            foreach (Match input in Regex.Matches(Html, "<input type=\"hidden\"[^>]*value=\"" + Regex.Escape(id) + "\"[^>]*>"))
            {
                string name = attribute(input.Value, "name");
                // Dropping "hid" keeps the trailing "$". For example, "x$ctl02$hid" gives
                // "x$ctl02$", to which tests append names such as "btnDelete".
                if (name.EndsWith("$hid")) return name.Substring(0, name.Length - 3);
            }
            // "" means no row holds the id. Tests use that to check that a row is not listed.
            return "";
        }

        static string attribute(string tag, string name)
        {
            // A missing attribute gives "", because Groups[1].Value is empty when nothing matches.
            // Entities such as &amp; are decoded.
            return WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        string read(HttpResponseMessage response)
        {
            // RequestMessage is the last request after any redirects, which is how tests see that
            // they were sent to Login.aspx or Default.aspx.
            Page = response.RequestMessage.RequestUri.PathAndQuery.TrimStart('/');
            Html = response.Content.ReadAsStringAsync().Result;
            // A failed status fails the test, with the page and its body in the message.
            Assert.True(response.IsSuccessStatusCode, Page + ": " + Html);
            return Html;
        }
    }

    // The test's own rows in the site's database.
    public static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["CarGallery01"].ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }

        public static string AddPost(string title, bool slide, bool comment)
        {
            string id = "test" + Guid.NewGuid().ToString("N");
            // The description has a CRLF and markup, and the image is the id plus ".jpg".
            // PublicPagesTests builds its expected HTML and paths from both.
            Scalar("INSERT INTO tbl_posts VALUES (@p0, 'admin', @p1, @p2, @p3, 0, NOW(), @p4, @p5)", id, title, "first line\r\n<b>second</b>", id + ".jpg", slide, comment);
            return id;
        }

        public static string AddComment(string postId, string confirmed)
        {
            string id = "test" + Guid.NewGuid().ToString("N");
            // @p0 is used twice, so the comment's message text equals its id. confirmed is "admin"
            // for a shown comment and "" for one that waits.
            Scalar("INSERT INTO tbl_comments VALUES (@p0, @p1, 'Sam', 'sam@example.com', @p0, NOW(), '127.0.0.1', @p2)", id, postId, confirmed);
            return id;
        }

        public static void DeletePost(string id)
        {
            // The post's comments are deleted before the post itself.
            Scalar("DELETE FROM tbl_comments WHERE post_id = @p0", id);
            Scalar("DELETE FROM tbl_posts WHERE id = @p0", id);
        }
    }
}
