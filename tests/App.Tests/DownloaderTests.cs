/*
 * Tests Downloader against a LocalServer on the loopback address: text fetches that send cookies,
 * form posts, and renaming a downloaded file by its first bytes. Failing calls are checked to
 * return empty text or null instead of throwing.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

public class DownloaderTests
{
    [Fact]
    public void FetchTextReturnsTheBodyAndSendsTheCookies()
    {
        using (var server = new LocalServer(c => LocalServer.Reply(c, Encoding.UTF8.GetBytes("页面 " + c.Request.Headers["Cookie"]))))
        {
            var cookies = new CookieCollection { new Cookie("sid", "42", "/", "127.0.0.1") };
            string text = Downloader.FetchText(server.Url, 5000, cookies, null);
            Assert.StartsWith("页面 ", text);
            Assert.Contains("sid=42", text);
        }
    }

    [Fact]
    public void FetchTextGivesEmptyWhenEveryTryFails()
    {
        // FreePort gives a port nothing listens on, so every attempt fails and the result must be
        // empty text.
        Assert.Equal("", Downloader.FetchText("http://127.0.0.1:" + LocalServer.FreePort() + "/", 1000, null, null));
    }

    [Fact]
    public void PostFormSendsTheParametersUrlEncoded()
    {
        string received = null;
        using (var server = new LocalServer(c =>
        {
            received = new StreamReader(c.Request.InputStream).ReadToEnd();
            LocalServer.Reply(c, Encoding.UTF8.GetBytes("ok"));
        }))
        {
            var parameters = new Dictionary<string, string> { { "a", "1" }, { "b", "2" } };
            using (HttpWebResponse response = Downloader.PostForm(server.Url, parameters, 5000, null, Encoding.UTF8, null))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            }
            Assert.Equal("a=1&b=2", received);
            // The same post with a null encoding returns null instead of a response, and so does
            // the call with an empty URL below.
            Assert.Null(Downloader.PostForm(server.Url, parameters, 5000, null, null, null));
        }
        Assert.Null(Downloader.PostForm("", null, null, null, Encoding.UTF8, null));
    }

    /// <summary>
    /// FF D8 FF starts a JPEG file, so it maps to .jpg; bytes with no recognised signature end up
    /// as .png.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }, ".jpg")]
    [InlineData(new byte[] { 0x01, 0x02, 0x03 }, ".png")]
    public void DownloadedFileIsRenamedByItsLeadingBytes(byte[] body, string expected)
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string src = Path.Combine(dir, "a.tmp");
        // A longer old file is overwritten whole; an old destination gives way, and a file named
        // after the source is not the destination.
        File.WriteAllBytes(src, new byte[10]);
        // An older destination file already exists and must be replaced.
        File.WriteAllText(Path.Combine(dir, "b" + expected + ".tmp"), "old");
        File.WriteAllText(src + expected, "other");
        using (var server = new LocalServer(c => LocalServer.Reply(c, body)))
        {
            Downloader.DownloadFile(server.Url, src);
        }
        Downloader.SaveWithDetectedExtension(src, "b", out string suffix);
        Assert.Equal(expected, suffix);
        Assert.False(File.Exists(src));
        // Four bytes replace the ten-byte original, which shows the file was rewritten whole and
        // the stale destination gave way.
        Assert.Equal(body, File.ReadAllBytes(Path.Combine(dir, "b" + expected + ".tmp")));
        Assert.Equal("other", File.ReadAllText(src + expected));
    }
}
