// Stand-in for the product's update server and picture-search server (not served here): a small HTTP
// server on 127.0.0.1 that answers the latest version and its download, and picture searches over the
// picture files of a local folder. The client reaches it through its UpdateServer and PictureSearchServer
// settings (http://127.0.0.1:<port>/update and http://127.0.0.1:<port>/pictures).
//   GET /update/version           the latest version, as text
//   GET /update/download          the download file (its name in Content-Disposition)
//   GET /pictures/search?q=<word> URLs of the picture files whose name holds the word, one a line
//   GET /pictures/files/<name>    a picture file of the folder
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace PhonoWriterServer
{
    public sealed class StandInServer : IDisposable
    {
        private const string FILES = "/pictures/files/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _address;
        private readonly string _version;
        private readonly string _downloadFile;
        private readonly string _picturesFolder;

        /// <summary>
        /// Starts serving on http://127.0.0.1:port/
        /// </summary>
        /// <param name="port">Local port</param>
        /// <param name="version">Latest version, e.g. 1.2.0.0</param>
        /// <param name="downloadFile">File served as the download of that version</param>
        /// <param name="picturesFolder">Folder of the pictures that a search looks through</param>
        public StandInServer(int port, string version, string downloadFile, string picturesFolder)
        {
            _address = "http://127.0.0.1:" + port + "/";
            _version = version;
            _downloadFile = downloadFile;
            _picturesFolder = picturesFolder;

            _listener.Prefixes.Add(_address);
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;

                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                // A request that fails (client gone, file missing) must not end the loop that serves the next ones
                try
                {
                    Answer(context);
                }
                catch (Exception)
                {
                    context.Response.Abort();
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            HttpListenerResponse response = context.Response;
            byte[] body = Array.Empty<byte>();

            if (path == "/update/version")
            {
                body = Encoding.UTF8.GetBytes(_version);
            }
            else if (path == "/update/download")
            {
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(_downloadFile) + "\"");
                body = File.ReadAllBytes(_downloadFile);
            }
            else if (path == "/pictures/search")
            {
                body = Encoding.UTF8.GetBytes(string.Join("\n", Search(context.Request.QueryString["q"])));
            }
            else if (path.StartsWith(FILES) && File.Exists(Path.Combine(_picturesFolder, Path.GetFileName(path))))
            {
                body = File.ReadAllBytes(Path.Combine(_picturesFolder, Path.GetFileName(path)));
            }
            else
            {
                response.StatusCode = 404;
            }

            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        /// <summary>
        /// URLs of the files whose name, cut at every character that is no letter or digit, holds the word
        /// </summary>
        private string[] Search(string word)
        {
            return Directory.GetFiles(_picturesFolder)
                .Where(file => Regex.Split(Path.GetFileNameWithoutExtension(file), @"[^\p{L}\p{N}]+").Contains(word, StringComparer.OrdinalIgnoreCase))
                .OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => _address + FILES.Substring(1) + Uri.EscapeDataString(Path.GetFileName(file)))
                .ToArray();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
