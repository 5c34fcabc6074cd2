using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CbManager7.Tests
{
    /// <summary>
    /// Runs test code on one long-lived UI thread with a message loop, and answers the modal
    /// dialogs and message boxes that the code under test opens.
    /// </summary>
    public static class Ui
    {
        private static readonly Control invoker;
        private static readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>Texts of the message boxes shown since the last Reset.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Answer for a message box (OK where it has no Yes/No).</summary>
        public static DialogResult MessageAnswer = DialogResult.Yes;

        /// <summary>Called once for each other modal form that opens.</summary>
        public static Action<Form> OnDialog;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Control c = null;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            var thread = new Thread(() =>
            {
                // Mono's painting can throw now and then; that must not end the UI thread.
                Application.ThreadException += (s, e) => Console.WriteLine("UI thread: " + e.Exception);
                c = new Control();
                c.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            invoker = c;
        }

        public static void Reset()
        {
            Messages.Clear();
            MessageAnswer = DialogResult.Yes;
            OnDialog = null;
        }

        public static void Do(Action action)
        {
            Exception error = null;
            invoker.Invoke(new Action(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null)
                throw new Exception("on the UI thread: " + error.Message, error);
        }

        public static T Get<T>(Func<T> func)
        {
            T result = default(T);
            Do(() => result = func());
            return result;
        }

        private static void Answer()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || seen.Contains(f))
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    seen.Add(f);
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                    Messages.Add((text ?? f.Text).ToString());
                    var buttons = f.Controls.OfType<Button>().ToList();
                    // Mono's message box buttons close the box from their own Click handlers, run on
                    // the box's own thread (a menu item may show one from a worker thread).
                    var pick = buttons.FirstOrDefault(b => b.DialogResult == MessageAnswer)
                        ?? buttons.FirstOrDefault(b => b.Text.Replace("&", "") == MessageAnswer.ToString())
                        ?? buttons.First();
                    f.BeginInvoke(new Action(pick.PerformClick));
                }
                else if (f.Modal && OnDialog != null)
                {
                    seen.Add(f);
                    OnDialog(f);
                }
            }
        }

        /// <summary>A private field of an object, e.g. a control of Form1.</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
        }

        /// <summary>Calls a private method (an event handler) of an object.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            var m = o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Clicks a menu item or button field of a form, through its attached handlers.</summary>
        public static void Click(object form, string item)
        {
            Field<ToolStripItem>(form, item).PerformClick();
        }
    }
}
