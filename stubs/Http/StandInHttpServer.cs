// Stand-in for the web servers the client downloads from (the market's file servers and the
// digital-content service's captcha image): a small HttpListener on 127.0.0.1, started on
// demand, listening on the port of the DigitalContentVerifyImageUrl setting. GET /files/<name>
// serves stubs/data/files/<name>; GET on the captcha URL's path answers a PNG with a fresh
// four-digit code and the header "Set-Cookie: mmvcagentid=<id>; path=/", and writes "<id> <code>"
// to StandIn/Digital/captcha.txt of the data folder, where a test or a try can read the code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL;

namespace Zalsato.StandIn
{
    /// <summary>
    /// The file and captcha server on 127.0.0.1.
    /// </summary>
    public static class StandInHttpServer
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<string, string> Captchas = new Dictionary<string, string>();
        private static readonly Random Random = new Random();
        private static HttpListener _listener;
        private static Uri _captchaUrl;

        /// <summary>
        /// The address of a file of stubs/data/files.
        /// </summary>
        public static string FileUrl(string name)
        {
            return "http://127.0.0.1:" + EnsureStarted().Port + "/files/" + Uri.EscapeDataString(name);
        }

        /// <summary>
        /// The code of a captcha the server sent; each code can be asked for once.
        /// </summary>
        public static string TakeCaptcha(string id)
        {
            lock (Lock)
            {
                string code;
                if (id == null || !Captchas.TryGetValue(id, out code))
                {
                    return null;
                }
                Captchas.Remove(id);
                return code;
            }
        }

        /// <summary>
        /// Starts listening on the captcha URL's port (again when the setting changed); returns
        /// the captcha URL.
        /// </summary>
        public static Uri EnsureStarted()
        {
            lock (Lock)
            {
                Uri url = new Uri(MMApplicationModel.Instance.ConfigData.DigitalContentVerifyImageUrl);
                if (!url.IsLoopback)
                {
                    throw new InvalidOperationException("The stand-in serves on 127.0.0.1 only, not " + url);
                }
                if (_listener != null && _captchaUrl.Port == url.Port)
                {
                    _captchaUrl = url;
                    return url;
                }
                if (_listener != null)
                {
                    _listener.Close();
                }
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + url.Port + "/");
                listener.Start();
                _listener = listener;
                _captchaUrl = url;
                Thread thread = new Thread(() => Serve(listener)) { IsBackground = true, Name = "StandInHttpServer" };
                thread.Start();
                return url;
            }
        }

        private static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (path == _captchaUrl.AbsolutePath)
            {
                SendCaptcha(context.Response);
                return;
            }
            string name = path.StartsWith("/files/") ? Uri.UnescapeDataString(path.Substring(7)) : null;
            string file = name == null || name.IndexOfAny(new[] { '/', '\\' }) >= 0 ? null
                : Path.Combine(Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs"), "data"), "files"), name);
            if (file == null || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] content = File.ReadAllBytes(file);
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = content.Length;
            context.Response.OutputStream.Write(content, 0, content.Length);
        }

        private static void SendCaptcha(HttpListenerResponse response)
        {
            string id;
            string code;
            lock (Lock)
            {
                id = Guid.NewGuid().ToString("N").Substring(0, 12);
                code = Random.Next(1000, 10000).ToString();
                Captchas[id] = code;
            }
            string folder = Path.Combine(Path.Combine(ZalsatoGlobalModel.Instance.CurrentDirectory, "StandIn"), "Digital");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "captcha.txt"), id + " " + code + Environment.NewLine);
            using (Bitmap image = new Bitmap(60, 24))
            using (Graphics graphics = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericMonospace, 12f))
            using (MemoryStream png = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(code, font, Brushes.DarkBlue, 4, 3);
                image.Save(png, ImageFormat.Png);
                response.ContentType = "image/png";
                response.Headers.Add("Set-Cookie", "mmvcagentid=" + id + "; path=/");
                response.ContentLength64 = png.Length;
                png.WriteTo(response.OutputStream);
            }
        }
    }
}
