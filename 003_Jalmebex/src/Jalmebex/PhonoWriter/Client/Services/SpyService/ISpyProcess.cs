/*
 * Declares what a spy process offers: lists of window class names and process names, switching
 * itself on or off, and handlers that take the MouseKeyHook and Windows Forms keyboard and mouse
 * event args. It also captures text by click, double-click, selection or previous word, and writes
 * a prediction back through Replace for a given fetch type.
 */
using Gma.System.MouseKeyHook;
using Jalmebex.PhonoWriter.Client.Classes;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService {
    /// <summary>
    /// Represent interactions with the spy process
    /// </summary>
    interface ISpyProcess {
        List<string> ClassNames { get; }
        List<string> Processes { get; }
        void Activate();
        string Click();
        void Deactivate();
        string DoubleClick();
        string GetPreviousWord();
        void KeyDown(KeyEventArgs e);
        string KeyPress(KeyPressEventArgs e);
        string KeyUp(KeyEventArgs e);
        void MouseDown(MouseEventExtArgs e);
        void MouseMove(MouseEventExtArgs e);
        void MouseUp(MouseEventExtArgs e);
        void Replace(FetchTypeEnum fetchType, string text, string prediction);
        string Selection();
    }
}
