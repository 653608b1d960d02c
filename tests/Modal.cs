using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Answers the modal windows that a call opens, as a user would: a message box is read and
    /// closed, a file dialog gets the file name typed in and opened, and any other window is
    /// handed to <c>other</c> on each tick until it returns true.
    /// </summary>
    internal static class Modal
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        internal static List<string> Run(Action action, string file = null, Func<Form, bool> other = null)
        {
            List<string> said = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", Hidden);
                    FieldInfo owner = form.GetType().GetField("owner", Hidden);
                    if (text != null)
                    {
                        said.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else if (owner != null && owner.GetValue(form) is FileDialog dialog)
                    {
                        answered.Add(form);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(dialog)).PerformClick();
                    }
                    else if (other != null && other(form))
                    {
                        answered.Add(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return said;
        }

        /// <summary>Keeps the message loop running until the condition holds (10 s at most).</summary>
        internal static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done());
        }
    }
}
