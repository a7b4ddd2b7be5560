using System.Reflection;
using System.Windows.Forms;

namespace PrinoZa.ThreadSafe
{
    /// <summary>
    /// Sets control properties from any thread: a call off the control's UI thread is passed to
    /// that thread and waited for.
    /// </summary>
    public static class ThreadSafe
    {
        private delegate void SetControlPropertyCallback(Control control, string propertyName, object propertyValue);

        /// <summary>
        /// Sets the named public property of the control. An unknown property name throws.
        /// </summary>
        public static void SetControlProperty(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyCallback(SetControlProperty), control, propertyName, propertyValue);
            }
            else
            {
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }
    }
}
