/*
 * Performs HTTP and HTTPS GET and POST requests with HttpWebRequest, saves a response body to a
 * file, and renames a file using an image type guessed from its first two bytes. FetchText and
 * DownloadFile each make up to three attempts and swallow every error, so failure shows only as an
 * empty string or an unwritten file, while PostForm returns null instead of throwing. Every https
 * request sets the process-wide ServicePointManager certificate callback and security protocol,
 * which also apply to any other connection the process opens. SaveWithDetectedExtension uses
 * GetImageFormat to choose the suffix and RenameWithExtension to move the file.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// 联网相关操作
/// </summary>
public sealed class Downloader
{
    /// <summary>
    /// Sent as the User-Agent header on every GET, and on a POST whose caller passes no user agent
    /// of its own.
    /// </summary>
    private static readonly string strUA = "Mozilla/5.0 (Windows NT 10.0; WOW64)" +
     " AppleWebKit/537.36 (KHTML, like Gecko) Chrome/86.0.4240.111 Safari/537.36";
    /// <summary>
    /// 从指定的url拉取网页内容
    /// </summary>
    /// <param name="url">指定的url</param>
    /// <param name="timeoutMilliseconds">联网超时时间，单位毫秒</param>
    /// <param name="cookies">访问时附加的cookies</param>
    /// <param name="proxy">访问时使用的代理</param>
    /// <returns>从指定的url拉取回的网页内容</returns>
    public static string FetchText(string url, int timeoutMilliseconds, CookieCollection cookies, WebProxy proxy)
    {
        string result = string.Empty;
        // Up to three attempts: a successful read returns from inside the loop, and any exception
        // moves straight on to the next attempt with no delay.
        for (int count = 0; count < 3; count++)
        {
            try
            {
                HttpWebRequest httpWebRequest = null;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    // Assigning the callback replaces any other one set in the process, so from
                    // here on every TLS connection is accepted only when its certificate has no
                    // policy errors.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Downloader.ValidateServerCertificate);
                    httpWebRequest = (WebRequest.Create(url) as HttpWebRequest);
                    httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                    // Overwrites the process-wide protocol list, so only TLS 1.2 is offered for
                    // this and every later connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else
                {
                    httpWebRequest = (WebRequest.Create(url) as HttpWebRequest);
                    httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                }
                // The cookies go into a fresh container used by this request only, so cookies the
                // server sets back are not returned to the caller.
                if (cookies != null)
                {
                    httpWebRequest.CookieContainer = new CookieContainer();
                    httpWebRequest.CookieContainer.Add(cookies);
                }
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "text/html;charset=UTF-8";
                // Each attempt gets the full timeout, so with 5000 ms a server that never answers
                // costs about 15 seconds before the empty string comes back.
                httpWebRequest.Timeout = timeoutMilliseconds;
                httpWebRequest.UserAgent = Downloader.strUA;
                httpWebRequest.KeepAlive = false;
                // Setting Proxy to null makes the request connect directly instead of through the
                // system default proxy.
                if (proxy != null)
                {
                    httpWebRequest.Proxy = proxy;
                }
                else
                {
                    httpWebRequest.Proxy = null;
                }
                // GetResponse throws WebException for error status codes as well as network
                // failures, so only a successful response reaches the reading code.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    Stream responseStream = httpWebResponse.GetResponseStream();
                    StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                    result = streamReader.ReadToEnd();
                    streamReader.Close();
                    responseStream.Close();
                    return result;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An error status still carries a response, which holds the connection until closed.
                ex.Response.Close();
                continue;
            }
            catch (Exception)
            {
                continue;
            }
        }
        // Reached only after three exceptions; result holds whatever was last read, normally still
        // string.Empty.
        return result;
    }

    /// <summary>
    /// Sends a form POST and returns the open response, which the caller owns and must close. It
    /// returns null if anything throws, including the two argument checks below, because they sit
    /// inside the method's own try.
    /// </summary>
    public static HttpWebResponse PostForm(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
    {
        try
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            if (requestEncoding == null)
            {
                throw new ArgumentNullException("requestEncoding");
            }
            HttpWebRequest httpWebRequest = null;
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Downloader.ValidateServerCertificate);
                httpWebRequest = (WebRequest.Create(url) as HttpWebRequest);
                httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            else
            {
                httpWebRequest = (WebRequest.Create(url) as HttpWebRequest);
            }
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            httpWebRequest.KeepAlive = false;
            httpWebRequest.Proxy = null;
            if (!string.IsNullOrEmpty(userAgent))
            {
                httpWebRequest.UserAgent = userAgent;
            }
            else
            {
                httpWebRequest.UserAgent = Downloader.strUA;
            }
            if (timeout != null)
            {
                httpWebRequest.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                httpWebRequest.CookieContainer = new CookieContainer();
                httpWebRequest.CookieContainer.Add(cookies);
            }
            // Joins key=value pairs with '&' in the dictionary's enumeration order, inserting keys
            // and values as given; {"a":"1","b":"2"} becomes "a=1&b=2". With no parameters no body
            // is written.
            if (parameters != null && parameters.Count != 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                int num = 0;
                foreach (string text in parameters.Keys)
                {
                    if (num > 0)
                    {
                        stringBuilder.AppendFormat("&{0}={1}", text, parameters[text]);
                    }
                    else
                    {
                        stringBuilder.AppendFormat("{0}={1}", text, parameters[text]);
                    }
                    num++;
                }
                byte[] bytes = requestEncoding.GetBytes(stringBuilder.ToString());
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }
            }
            // Not disposed here: the response holds the connection until the caller closes it.
            return httpWebRequest.GetResponse() as HttpWebResponse;
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Accepts a certificate only when SslPolicyErrors is None, so a name mismatch, an untrusted
    /// chain or a missing certificate all fail the handshake.
    /// </summary>
    public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        return errors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Saves strUrl to strFilePath with up to three attempts, a fixed 12-second timeout and no
    /// proxy; failure is neither returned nor thrown, so callers must check the file themselves.
    /// </summary>
    public static void DownloadFile(string strUrl, string strFilePath)
    {
        for (int count = 0; count < 3; count++)
        {
            try
            {
                HttpWebRequest httpWebRequest = null;
                if (strUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Downloader.ValidateServerCertificate);
                    httpWebRequest = (WebRequest.Create(strUrl) as HttpWebRequest);
                    httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else
                {
                    httpWebRequest = (WebRequest.Create(strUrl) as HttpWebRequest);
                }
                //设置请求头
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Method = "GET";
                httpWebRequest.Timeout = 12000;
                httpWebRequest.UserAgent = Downloader.strUA;
                httpWebRequest.Proxy = null;
                try
                {
                    using (WebResponse webResponse = httpWebRequest.GetResponse())
                    {
                        using (Stream responseStream = webResponse.GetResponseStream())
                        {
                            // FileMode.Create truncates an existing file, so an attempt that fails
                            // after this point leaves an empty or partial file until a later
                            // attempt overwrites it.
                            using (FileStream fileStream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
                            {
                                // Copies in 512-byte chunks until Read returns 0 at the end of the
                                // stream; a 1300-byte body takes writes of 512, 512 and 276 bytes
                                // when each Read fills the buffer.
                                byte[] buffer = new byte[512];
                                int read;
                                while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    fileStream.Write(buffer, 0, read);
                                }
                            }
                        }
                    }
                    break;
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Moves srcFilePath, within its own folder, to desFilePath plus the guessed suffix plus the
    /// original extension: "C:\tmp\a.dat" with desFilePath "pic" and a .jpg match becomes
    /// "C:\tmp\pic.jpg.dat".
    /// </summary>
    public static void SaveWithDetectedExtension(string srcFilePath, string desFilePath, out string suffix)
    {
        // Opened outside the try, so a missing or locked source file throws to the caller instead
        // of falling back to ".png".
        FileStream fileStream = new FileStream(srcFilePath, FileMode.Open);
        try
        {
            if (Downloader.GetImageFormat(fileStream, out suffix) == null)
            {
                return;
            }
        }
        catch (Exception)
        {
            suffix = ".png";
        }
        finally
        {
            // On Windows File.Move cannot move a file that this process still holds open, so the
            // stream is closed before the move.
            fileStream.Dispose();
        }
        // This is the same path RenameWithExtension builds; deleting an existing file there keeps
        // File.Move from failing because the destination exists.
        string destination = Path.Combine(Path.GetDirectoryName(srcFilePath), desFilePath + suffix + Path.GetExtension(srcFilePath));
        if (File.Exists(destination))
        {
            File.Delete(destination);
        }
        desFilePath = desFilePath + suffix;
        Downloader.RenameWithExtension(srcFilePath, desFilePath);
    }

    /// <summary>
    /// Appends srcFilePath's extension to desFilePath, so "C:\tmp\a.dat" with "pic.jpg" becomes
    /// "C:\tmp\pic.jpg.dat". Any failure is swallowed and the source stays where it was.
    /// </summary>
    public static void RenameWithExtension(string srcFilePath, string desFilePath)
    {
        try
        {
            string extension = Path.GetExtension(srcFilePath);
            string destinationFileName = desFilePath + extension;
            // A bare name stays in srcFilePath's folder; a destination with a directory moves there.
            File.Move(srcFilePath, Path.Combine(Path.GetDirectoryName(srcFilePath), destinationFileName));
        }
        catch (Exception)
        {
        }
    }


    /// <summary>
    /// Joins the decimal values of the first two bytes as text, so bytes 71 and 73 give "7173",
    /// which maps to .gif. The read advances fs by two bytes. Any pair not listed, including a file
    /// shorter than two bytes (which leaves "00"), falls through to .png.
    /// </summary>
    private static System.Drawing.Imaging.ImageFormat GetImageFormat(FileStream fs, out string strSuffix)
    {
        byte[] array = new byte[2];
        fs.Read(array, 0, array.Length);
        string text = array[0].ToString() + array[1].ToString();
        if (text != null)
        {
            if (text == "255216")
            {
                strSuffix = ".jpg";
                return System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            if (text == "7173")
            {
                strSuffix = ".gif";
                return System.Drawing.Imaging.ImageFormat.Gif;
            }
            if (text == "6677")
            {
                strSuffix = ".bmp";
                return System.Drawing.Imaging.ImageFormat.Bmp;
            }
            if (text == "13780")
            {
                strSuffix = ".png";
                return System.Drawing.Imaging.ImageFormat.Png;
            }
            if (text == "7790")
            {
                strSuffix = ".png";
                return System.Drawing.Imaging.ImageFormat.Png;
            }
        }
        strSuffix = ".png";
        return System.Drawing.Imaging.ImageFormat.Png;
    }

    /// <summary>
    /// Chooses the suffix from an already decoded Image's RawFormat rather than from file bytes,
    /// and returns null with an empty suffix for any format other than the four listed.
    /// </summary>
    private static System.Drawing.Imaging.ImageFormat GetImageFormat(System.Drawing.Image theImage, out string strSuffix)
    {
        if (theImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
        {
            strSuffix = ".jpg";
            return System.Drawing.Imaging.ImageFormat.Jpeg;
        }
        if (theImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
        {
            strSuffix = ".gif";
            return System.Drawing.Imaging.ImageFormat.Gif;
        }
        else if (theImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
        {
            strSuffix = ".png";
            return System.Drawing.Imaging.ImageFormat.Png;
        }
        else if (theImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
        {
            strSuffix = ".bmp";
            return System.Drawing.Imaging.ImageFormat.Bmp;
        }
        strSuffix = string.Empty;
        return null;
    }
}
