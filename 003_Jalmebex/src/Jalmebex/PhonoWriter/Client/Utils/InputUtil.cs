using WindowsInput;

namespace Jalmebex.PhonoWriter.Client.Utils
{
    /// <summary>
    /// Saisie simulée au clavier
    /// </summary>
    public static class InputUtil
    {
        private static readonly InputSimulator _simulator = new InputSimulator();

        /// <summary>
        /// Keyboard whose keystrokes and text go to the program that has the focus
        /// </summary>
        public static IKeyboardSimulator Keyboard => _simulator.Keyboard;
    }
}
