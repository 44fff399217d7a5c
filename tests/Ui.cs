using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BIS_C_WinCE_App.Tests
{
    /// <summary>
    /// Drives the forms on the test's own thread: private controls, pumping, modal boxes.
    /// </summary>
    internal static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Pumps this thread's messages until the condition holds or 20 s have passed.</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 20000)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Clicks a button whose worker thread disables the panel, and pumps until the thread has
        /// enabled the panel again.
        /// </summary>
        public static void ClickAndWait(object form, string button, string panel)
        {
            Panel pnl = Get<Panel>(form, panel);
            bool done = false;
            EventHandler enabledChanged = delegate { done = pnl.Enabled; };
            pnl.EnabledChanged += enabledChanged;
            Get<Button>(form, button).PerformClick();
            Assert.True(WaitFor(() => done));
            pnl.EnabledChanged -= enabledChanged;
        }

        /// <summary>
        /// Runs the action while a timer answers each modal window it opens: message boxes are
        /// closed and their texts returned, any other dialog goes to the given handler, or without
        /// one is cancelled and its title returned.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> dialog = null)
        {
            List<string> texts = new List<string>();
            List<Form> seen = new List<Form>();
            FieldInfo boxText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (!form.Modal || !form.Visible || seen.Contains(form))
                        continue;
                    seen.Add(form);
                    if (form.GetType() == boxText.DeclaringType)
                    {
                        texts.Add((string)boxText.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (dialog != null)
                        dialog(form);
                    else
                    {
                        texts.Add(form.Text);
                        form.DialogResult = DialogResult.Cancel;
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
            return texts;
        }
    }
}
