using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ZenteVan.Tests
{
    /// <summary>
    /// Mono's MessageBox is a modal form: this watcher answers every message box the add-in shows (recording its
    /// text) and hands any other open form to the test's handler, so a run never hangs on a dialog.
    /// </summary>
    public static class Dialogs
    {
        public static readonly List<string> Messages = new List<string>();
        /// <summary>Called once for each other form that opens; a test drives it and closes it.</summary>
        public static Action<Form> OnForm;
        public static DialogResult Answer = DialogResult.OK;
        static readonly HashSet<Form> seen = new HashSet<Form>();
        static readonly FieldInfo textField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        static Dialogs()
        {
            new Thread(Watch) { IsBackground = true }.Start();
        }

        public static void Reset()
        {
            lock (Messages) Messages.Clear();
            OnForm = null;
            Answer = DialogResult.OK;
        }

        public static string[] Texts { get { lock (Messages) return Messages.ToArray(); } }

        /// <summary>Waits until a message containing the text was shown.</summary>
        public static bool WaitFor(string part, int ms = 10000)
        {
            for (int i = 0; i < ms / 50; i++)
            {
                if (Texts.Any(t => t.Contains(part))) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        static void Watch()
        {
            while (true)
            {
                Thread.Sleep(50);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch { continue; }
                foreach (Form f in forms)
                {
                    if (seen.Contains(f) || !f.IsHandleCreated || !f.Visible) continue;
                    seen.Add(f);
                    // Mono would finalize it at unload after its owner's fonts, which throws on the finalizer thread.
                    GC.SuppressFinalize(f);
                    if (textField.DeclaringType.IsInstanceOfType(f))
                    {
                        lock (Messages) Messages.Add((string)textField.GetValue(f));
                        DialogResult answer = Answer;
                        f.BeginInvoke((Action)(() => { f.DialogResult = answer; f.Close(); }));
                    }
                    else
                    {
                        Action<Form> handler = OnForm;
                        if (handler != null) ThreadPool.QueueUserWorkItem(_ => handler(f));
                        else f.BeginInvoke((Action)(() => f.Close()));
                    }
                }
            }
        }
    }
}
