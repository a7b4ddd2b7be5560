using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace PrinoZa.MD5Utils
{
    /// <summary>
    /// MD5 checks of files.
    /// </summary>
    public static class GALNOZO_MD5
    {
        /// <summary>
        /// True when the file's MD5 equals md5. A missing or unreadable file gives false.
        /// </summary>
        public static bool CheckFileHash(byte[] md5, string fileName)
        {
            try
            {
                using (MD5 hasher = MD5.Create())
                using (FileStream stream = File.OpenRead(fileName))
                {
                    return (md5 != null) && hasher.ComputeHash(stream).SequenceEqual(md5);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
