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
        WARN = 3,
        ERROR = 4,
        FATAL = 5,
        STANDARD = INFO | WARN | ERROR,
        ALL = DEBUG | INFO | WARN | ERROR | FATAL
    }
}
