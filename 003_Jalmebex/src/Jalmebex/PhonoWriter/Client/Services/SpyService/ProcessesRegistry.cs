using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService
{
    internal class ProcessesRegistry
    {
        /// <summary>
        /// Current process name
        /// </summary>
        private string _process = string.Empty;

        private IEnumerable<Type> _types;

        private Dictionary<string, ISpyProcess> _registry;

        /// <summary>
        /// Falls back to the Default handler when no handler is registered under the current name.
        /// </summary>
        public ISpyProcess Current => _registry.ContainsKey(_process) ? _registry[_process] : _registry["Default"];

        public ProcessesRegistry()
        {
            _types = new List<Type>();
            _registry = new Dictionary<string, ISpyProcess>();

            // Candidate handlers are the types in the Default handler's namespace or below it.
            _types = Assembly.GetExecutingAssembly().GetTypes().Where(
                t => t.Namespace != null && t.Namespace.StartsWith(typeof(Processes.Default).Namespace)
            );

            _registry.Add("Default", new Processes.Default());
            _process = "Default";
        }

        public void Set(string process)
        {
            _process = process;

            if (_registry.ContainsKey(process))
            {
                return;
            }

            try
            {
                // Picks the first type with a ProcessAttribute whose name ends the given process
                // name. First throws when nothing matches, so the name reverts to Default and is
                // not cached.
                Type type = _types.First(
                    s => s.GetCustomAttributes<ProcessAttribute>().Count(
                        c => process.EndsWith(c.Process)
                    ) > 0
                );
                // One instance is kept per process name, so later calls reuse it.
                _registry.Add(process, (ISpyProcess)Activator.CreateInstance(type));
            }
            catch
            {
                _process = "Default";
            }
        }
    }
}
