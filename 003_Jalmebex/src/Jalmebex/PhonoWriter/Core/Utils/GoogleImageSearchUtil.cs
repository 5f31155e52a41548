using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Jalmebex.PhonoWriter.Core.Utils
{
    /// <summary>
    /// Search of pictures for a word on the picture-search server.
    /// </summary>
    public static class GoogleImageSearchUtil
    {
        /// <summary>
        /// Address of the picture-search server (the client's PictureSearchServer setting)
        /// </summary>
        public static string PictureSearchServer { get; set; } = "https://www.phonowriter.example/pictures";

        /// <summary>
        /// Asks the server for the pictures of the word
        /// </summary>
        /// <param name="word">Word</param>
        /// <returns>URLs of the pictures found, one a line in the server's answer</returns>
        public static List<string> Search(string word)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(PictureSearchServer + "/search?q=" + Uri.EscapeDataString(word))
                    .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }
    }
}
