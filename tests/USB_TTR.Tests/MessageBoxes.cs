/*
 * Runs the action on the calling thread while a thread-pool timer fires every 100 ms, starting
 * after 100 ms. On each tick it scans the open forms for message boxes and posts, to each box's
 * own thread, a call that records the box's text and closes it with the given answer. The texts
 * list is written from those posted calls, so each add takes a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace USB_TTR.Tests
{
    // Answers the message boxes that a form shows while a test drives it, on whatever thread,
    // and keeps their texts; waits, pumping the test's thread, until `until` holds.
    static class MessageBoxes
    {
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Func<List<string>, bool> until = null)
        {
            List<string> shown = new List<string>();
            System.Threading.Timer timer = new System.Threading.Timer(delegate
            {
                Form[] forms;
                // OpenForms can change while another thread enumerates it. That tick is then
                // skipped and the next tick tries again.
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { return; }
                // Boxes are found by the runtime's message box type name, and their text is read
                // from its private msgbox_text field.
                foreach (Form box in forms.Where(f => f.GetType().Name == "MessageBoxForm"))
                    box.BeginInvoke((Action)delegate
                    {
                        // A later tick may post a second call for the same box before the first
                        // one closes it. This check keeps each box to one entry.
                        if (box.IsDisposed || box.DialogResult != DialogResult.None) return;
                        lock (shown) shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    });
            }, null, 100, 100);
            try
            {
                action();
                // The wait is capped at 15 seconds, so a condition that never holds cannot stall
                // the test run.
                DateTime end = DateTime.Now.AddSeconds(15);
                while (until != null && !until(shown) && DateTime.Now < end)
                {
                    // Pumps the test thread's messages so that forms owned by it, and the calls
                    // posted to them, can run while waiting.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                // Disposing the timer stops it answering boxes that belong to later tests.
                timer.Dispose();
            }
            return shown;
        }
    }
}
