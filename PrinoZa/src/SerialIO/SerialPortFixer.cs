using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace PrinoZa.SerialIO
{
    /// <summary>
    /// Clears the abort-on-error flag that some Windows serial drivers leave set, which makes
    /// SerialPort fail after the first line error. Off Windows there is no such flag and nothing is
    /// done. Any failure is ignored, so the port is always left to open.
    /// </summary>
    public static class SerialPortFixer
    {
        private const uint GENERIC_READ_WRITE = 0xC0000000;
        private const uint OPEN_EXISTING = 3;
        private const int DCB_FLAGS_OFFSET = 8;
        private const int ABORT_ON_ERROR_BIT = 14;
        private const int DCB_LENGTH = 28;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern SafeFileHandle CreateFile(string fileName, uint access, uint share, IntPtr security,
            uint creation, uint flags, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetCommState(SafeFileHandle handle, byte[] dcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetCommState(SafeFileHandle handle, byte[] dcb);

        public static void Execute(string portName)
        {
            if ((Environment.OSVersion.Platform != PlatformID.Win32NT) || string.IsNullOrEmpty(portName))
            {
                return;
            }
            try
            {
                using (SafeFileHandle handle = CreateFile(@"\\.\" + portName, GENERIC_READ_WRITE, 0, IntPtr.Zero,
                    OPEN_EXISTING, 0, IntPtr.Zero))
                {
                    if (handle.IsInvalid)
                    {
                        throw new IOException("Cannot open " + portName, new Win32Exception());
                    }
                    byte[] dcb = new byte[DCB_LENGTH];
                    BitConverter.GetBytes(DCB_LENGTH).CopyTo(dcb, 0);
                    if (GetCommState(handle, dcb))
                    {
                        uint flags = BitConverter.ToUInt32(dcb, DCB_FLAGS_OFFSET) & ~(1u << ABORT_ON_ERROR_BIT);
                        BitConverter.GetBytes(flags).CopyTo(dcb, DCB_FLAGS_OFFSET);
                        SetCommState(handle, dcb);
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
