using System;

namespace Jalmebex.PhonoWriter.Core.Services.Log {
    /// <summary>
    /// Represent causes of logs used mostly to activate debugging.
    /// </summary>
    [Flags]
    public enum LogModes {
        /// <summary>
        /// Under [Flags], zero holds no bits, so HasFlag(NONE) is true for every value.
        /// </summary>
        NONE = 0,
        DEBUG = 1,
        INFO = 2,
        WARN = 4,
        ERROR = 8,
        FATAL = 16,
        STANDARD = INFO | WARN | ERROR | FATAL,
        ALL = DEBUG | INFO | WARN | ERROR | FATAL
    }
}
