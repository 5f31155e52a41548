// Stand-in for the product's update and picture-search servers (not served here): starts StandInServer.
// Usage: PhonoWriterServer <port> <latest version> <download file> <pictures folder>
using System;
using System.Threading;

namespace PhonoWriterServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var stopped = new ManualResetEvent(false))
            using (new StandInServer(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
                Console.WriteLine("Serving on http://127.0.0.1:{0}/ (Ctrl+C stops)", args[0]);
                stopped.WaitOne();
            }
        }
    }
}
