using System;
using System.IO;
using System.Text;

namespace Jalmebex.PhonoWriter.Core.Services.Log
{
    /// <summary>
    /// Writes the lines of every <see cref="Log"/> to one file, kept within a size limit.
    /// </summary>
    public class LogService : IDisposable
    {
        private readonly object _lock = new object();
        private readonly long _sizeLimit;
        private FileStream _stream;

        /// <summary>
        /// Kinds of lines written; DEBUG lines only when logs are activated.
        /// </summary>
        public LogModes Mode { get; set; } = LogModes.STANDARD;

        /// <summary>
        /// Opens the log file, creating its folder if missing, and appends to it.
        /// </summary>
        /// <param name="file">Log file</param>
        /// <param name="sizeLimit">Size limit of the file, in megabytes</param>
        public LogService(string file, int sizeLimit)
        {
            _sizeLimit = sizeLimit * 1024L * 1024L;

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            _stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
            _stream.Seek(0, SeekOrigin.End);
        }

        /// <summary>
        /// Writes one line if the mode lets it through. Lines come from several threads, hence the
        /// lock; a line that would pass the size limit starts the file anew.
        /// </summary>
        internal void Write(LogModes mode, string name, string format, object[] args)
        {
            if ((Mode & mode) == 0)
                return;

            // A message without arguments is written as is, so braces in it are no format error.
            var message = args.Length == 0 ? format : string.Format(format, args);
            var line = Encoding.UTF8.GetBytes($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{mode}] {name} - {message}{Environment.NewLine}");

            lock (_lock)
            {
                // Lines logged after Dispose are dropped.
                if (_stream == null)
                    return;

                if (_stream.Length + line.Length > _sizeLimit)
                    _stream.SetLength(0);

                _stream.Write(line, 0, line.Length);
                _stream.Flush();
            }
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public void Dispose()
        {
            lock (_lock)
            {
                _stream?.Dispose();
                _stream = null;
            }
        }
    }
}
