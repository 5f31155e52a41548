namespace Jalmebex.PhonoWriter.Core.Services.Log
{
    /// <summary>
    /// Named logger writing through a <see cref="LogService"/>.
    /// </summary>
    public class Log
    {
        private readonly LogService _service;
        private readonly string _name;

        /// <param name="service">Service writing the lines</param>
        /// <param name="name">Name shown on each line, usually the calling class</param>
        public Log(LogService service, string name)
        {
            _service = service;
            _name = name;
        }

        public void Debug(string format, params object[] args)
        {
            _service.Write(LogModes.DEBUG, _name, format, args);
        }

        public void Info(string format, params object[] args)
        {
            _service.Write(LogModes.INFO, _name, format, args);
        }

        public void Error(string format, params object[] args)
        {
            _service.Write(LogModes.ERROR, _name, format, args);
        }

        public void Fatal(string format, params object[] args)
        {
            _service.Write(LogModes.FATAL, _name, format, args);
        }
    }
}
