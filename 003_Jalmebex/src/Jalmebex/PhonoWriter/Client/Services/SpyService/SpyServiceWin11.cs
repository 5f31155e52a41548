using Jalmebex.PhonoWriter.Client.Utils;
using WindowsInput;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService
{
    /// <summary>
    /// Spy service of Windows 11. Its newer text fields take keys and typed characters on
    /// separate paths: sent in one burst, the characters of a replacement can overtake its backspaces. The
    /// replacement is therefore sent one keystroke at a time, each given a moment to reach the field.
    /// </summary>
    public class SpyServiceWin11 : SpyService
    {
        /// <summary>
        /// Pause after each keystroke of a replacement (ms)
        /// </summary>
        private const int KeyDelay = 10;

        internal override void Send(int erase, string text)
        {
            for (var i = 0; i < erase; i++)
            {
                InputUtil.Keyboard.KeyPress(VirtualKeyCode.BACK);
                Wait(() => false, KeyDelay);
            }
            foreach (var character in text)
            {
                InputUtil.Keyboard.TextEntry(character.ToString());
                Wait(() => false, KeyDelay);
            }
        }
    }
}
