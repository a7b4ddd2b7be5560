using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PrinoZa.Tests
{
    /// <summary>
    /// Runs Windows Forms code on its own STA thread (under Xvfb in the test command) and reads
    /// the form's private fields.
    /// </summary>
    public static class FormTestHelper
    {
        public static void RunOnUiThread(Action action)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("UI thread failed: " + failure.Message, failure);
            }
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>
        /// Runs action while a timer closes every other window that opens (message boxes), and
        /// returns the texts those windows showed.
        /// </summary>
        public static System.Collections.Generic.List<string> ClosingDialogs(Form main, Action action)
        {
            var texts = new System.Collections.Generic.List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                    {
                        texts.Add(form.Text + " " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// Lets the form's queued work run for the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
