/*
 * Maps wclBluetooth integer result codes to readable messages used in exception text. The table is
 * a static dictionary built once and grouped by error family. GetErrorText looks a code up there
 * and returns its message, or for an unlisted code the code as eight hex digits.
 */
using System.Linq;
using System.Collections.Generic;

namespace PrinoZa.BluetoothLE
{
    public class WCLErrorIds
    {
        #region Attribute Collection
        /// <summary>
        /// Keys must be unique, because a duplicate key in this collection initializer would throw
        /// when the class is first used. Entries within a group need not be in order. Code 0 maps
        /// to a success message, though the shown callers only translate non-zero codes.
        /// </summary>
        static Dictionary<int, string> WCLErrorCollection = new Dictionary<int, string>()
        {
            // struct wclMessagingErrors WCL_E_MESSAGING_* 
            {65536 , "One or more arguments passed into the method or function are invalid." },
            {73730 , "The message broadcaster can not initialize the hardware monitoring thread." },
            {73731 , "The message broadcaster can not start the hardware monitoring thread." },
            {73735 , "The message broadcaster was not created." },
            {73728 , "A message receiver has already been subscribed." },
            {73729 , "A message receiver has not been subscribed." },
            {73736 , "There is the error with the references counter." },
            {73737 , "The messaging subsystem is already running." },
            {73732 , "The message broadcaster can not create the hardware monitoring object." },
            {73734 , "The message broadcaster can not create a mutex synchronization object." },
            {73733 , "The message broadcaster can not register for hardware changes notifications." },

            // struct wclMessageReceiverErrors WCL_E_MESSAGE_RECEIVER_* 
            { 69632, "A message receiver has already been closed or not opened." },
            { 69634, "A message receiver was not opened yet."},
            { 69633, "A message receiver has already been opened."},
            { 69638, "A thread synchronization object has not been created."},
            { 69637, "A message receiver can not create a thread synchronization object."},
            { 69636, "A message receiver can not register for threads synchronization."},
            { 69635, "A message receiver can not synchronize threads and notify a \"main\" thread about new received message."},

            // struct wclGeneralErrors   
            { 65537, "Out of system memory." },
            { 0, "Operation completed with success." },

            // struct wclThreadErrors WCL_E_THREAD_*      
            { 86023, "Thread user initialization failed." },
            { 86021, "Unable to register thread message." },
            { 86019, "The thread is not running." },
            { 86016, "The thread is already running." },
            { 86020, "Unable to post signal to the thread." },
            { 86022, "Unable to create thread window." },

            // struct wclWinRTControlErrors             
            { 77832, "An asynchronous operation cancelled." },
            { 77833, "An asynchronous operation completed with error." },
            { 77831, "Failed to read asynchronous operation status." },
            { 77834, "Unable to detach raw buffer." },
            { 77827, "WinRT initialization failed." },
            { 77829, "Unable to active instance of the required class." },
            { 77830, "Unable to create interface of the required class." },
            { 77824, "Unable to create synchronization mutex for WinRT control." },
            { 77828, "Unable to create string." },
            { 77825, "unable to load WinRT core DLL." },
            { 77826, "unable to load WinRT string DLL." },
            { 81922, "WinUSB subsystem was not loaded." },

            // struct wclWinUSBErrors 
            { 81920, "Unable create WinSUB subsystem synchronization mutex." },
            { 81921, "WinUSB subsystem is not available on your system." },
            { 81923, "Unknown or unexpected WinUSB error."}
        };
        #endregion // Attribute Collection

        #region Public Functions 
        /// <summary>
        /// Never returns null, and an unknown code yields a fallback string instead of throwing.
        /// </summary>
        public static string GetErrorText(int wclErrorId)
        {
            // The fallback formats the code as eight uppercase hex digits, so 1234 gives "Error:
            // 0x000004D2". A negative code shows its two's complement bits, for example -1 gives
            // "Error: 0xFFFFFFFF".
            string errorReport = string.Format("Error: 0x{0}", wclErrorId.ToString("X8"));
            // Keys.Contains here is the LINQ extension on the key collection, and it gives the
            // same answer as ContainsKey.
            if (WCLErrorCollection.Keys.Contains(wclErrorId) == true)
            {
                errorReport = WCLErrorCollection[wclErrorId];
            }
            return errorReport;
        }
        #endregion // Public Functions 
    }
}
