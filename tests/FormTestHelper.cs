using System;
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
