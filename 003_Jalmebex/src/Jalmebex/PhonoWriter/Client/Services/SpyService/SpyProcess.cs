using System;
using System.Collections.Generic;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService
{
    /// <summary>
    /// Base for handlers; reads the ProcessAttribute entries declared on the concrete subclass.
    /// </summary>
    internal class SpyProcess
    {
        /// <summary>
        /// Gets the App
        /// </summary>
        public App App => (App)App.Current;

        /// <summary>
        /// Gets the class names
        /// </summary>
        public List<string> ClassNames { get; private set; }

        /// <summary>
        /// Gets the process list
        /// </summary>
        public List<string> Processes { get; private set; }

        public SpyProcess()
        {
            ClassNames = new List<string>();
            Processes = new List<string>();

            // Because of Inherited = false, only attributes placed directly on the runtime class
            // count.
            var attributes = (ProcessAttribute[]) Attribute.GetCustomAttributes(GetType(), typeof(ProcessAttribute));
            foreach (ProcessAttribute attr in attributes)
            {
                // Each attribute adds one process name and merges its class names, e.g. two
                // attributes give two Processes.
                ClassNames.AddRange(attr.ClassNames);
                Processes.Add(attr.Process);
            }
        }
    }

    /// <summary>
    /// AllowMultiple lets one handler serve several processes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    internal class ProcessAttribute : Attribute
    {
        /// <summary>
        /// Class names
        /// </summary>
        private string[] _classNames;

        /// <summary>
        /// Gets the class names
        /// </summary>
        public string[] ClassNames => _classNames;

        /// <summary>
        /// Process
        /// </summary>
        private string _process;

        /// <summary>
        /// Gets the process name
        /// </summary>
        public string Process => _process;

        /// <summary>
        /// Without class names, an empty array is passed so AddRange adds nothing.
        /// </summary>
        public ProcessAttribute(string process) : this(process, new string[] {})
        { }

        public ProcessAttribute(string process, string[] classNames)
        {
            _process = process;
            _classNames = classNames;
        }
    }
}
