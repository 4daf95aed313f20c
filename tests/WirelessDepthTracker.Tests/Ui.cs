using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WirelessDepthTracker.Tests
{
    // ========================================================================================================================
    /// <summary>
    /// Drives the program's forms the way a user does, all on one UI thread: clicks menu items and buttons,
    /// answers the modal dialogs that open (each is a Form in Application.OpenForms under Mono) and pumps
    /// events until a result shows or a bounded wait runs out. A modal dialog with no answer registered
    /// is closed with Cancel, and every dialog's text is kept in <c>Seen</c>.
    /// </summary>
    // ========================================================================================================================
    static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private static readonly HashSet<Form> handled = new HashSet<Form>();
        public static readonly List<string> Seen = new List<string>();

        static Ui()
        {
            Thread uiThread = new Thread(() =>
            {
                foreach (Action a in work.GetConsumingEnumerable())
                {
                    a();
                }
            });
            Control.CheckForIllegalCrossThreadCalls = true;
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
        }

        /// <summary>
        /// Runs a test body on the UI thread and rethrows what it threw; a culture such as "de-DE" is set for the body
        /// and the threads it starts.
        /// </summary>
        public static void Run(Action body, string culture = null)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                answers.Clear();
                handled.Clear();
                Seen.Clear();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => answerDialogs();
                timer.Start();
                CultureInfo before = CultureInfo.CurrentCulture;
                try
                {
                    if (culture != null)
                    {
                        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(culture);
                    }
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    CultureInfo.CurrentCulture = before;
                    CultureInfo.DefaultThreadCurrentCulture = null;
                    timer.Dispose();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        f.Dispose();
                    }
                    done.Set();
                }
            });
            if (!done.Wait(120000))
            {
                throw new TimeoutException("UI test did not finish");
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>The message of a MessageBox, or the caption of any other form.</summary>
        public static string TextOf(Form f)
        {
            FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return msg != null ? (string)msg.GetValue(f) : f.Text;
        }

        /// <summary>Answers the next modal dialog whose text holds <paramref name="contains"/>.</summary>
        public static void Answer(string contains, DialogResult result)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => TextOf(f).Contains(contains), f => f.DialogResult = result));
        }

        /// <summary>Runs <paramref name="act"/> on the next modal form of type T.</summary>
        public static void On<T>(Action<T> act) where T : Form
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
        }

        private static void answerDialogs()
        {
            // The program reuses its dialogs, so a form that has closed may be answered again.
            handled.RemoveWhere(f => f.IsDisposed || !f.Visible);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || f.IsDisposed || handled.Contains(f))
                {
                    continue;
                }
                handled.Add(f);
                Seen.Add(TextOf(f));
                int i = answers.FindIndex(a => a.Key(f));
                if (i < 0)
                {
                    f.DialogResult = DialogResult.Cancel;
                    continue;
                }
                Action<Form> act = answers[i].Value;
                answers.RemoveAt(i);
                act(f);
            }
        }

        public static bool SeenText(string contains)
        {
            return Seen.Any(s => s.Contains(contains));
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps events until the condition holds; fails after the bounded wait.</summary>
        public static void WaitFor(Func<bool> condition, string what, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A private field of a form, such as a control the designer declared.</summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Clicks a menu item or button that a form holds in a field.</summary>
        public static void Click(object owner, string field)
        {
            object item = Get<object>(owner, field);
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }
    }
}
