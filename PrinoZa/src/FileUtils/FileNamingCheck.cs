using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrinoZa.FileUtils
{
    public class FileNamingCheck
    {
        //
        // Summary:
        //     Check if the file is in use.
        //
        // Parameters:
        //   file:
        //     passes a FileInfo.
        //
        // Returns:
        //     A bool indicating if the file is being locked.
        private static bool IsFileinUse(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                if (!File.Exists(file.FullName))
                {
                    return false;
                }

                // Try to open the file.
                // ***Use FileAccess.ReadWrite - if someone (or some process) has the file open for reading, the call will throw an exception.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // The file is unavailable because it is:
                // 1. Still being written to
                // 2. Being processed by another thread
                // 3. Read-only, or its access is refused
                return true; // (Locked)
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // The file is not locked.
            return false;
        }

        //
        // Summary:
        //     Returns a file name that is NOT in use.
        //
        // Returns:
        //     A possibly adjusted file path indicating a file that is not in use.
        public static string GetNonLockedFileName(string intendedFileName)
        {
            string fileName = intendedFileName;
            try
            {
                {
                    string fileExtension = System.IO.Path.GetExtension(fileName);
                    string filenameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    string filepath = System.IO.Path.GetDirectoryName(fileName);
                    bool fileIsLocked = true;
                    int countTimesAttempted = 0;
                    do
                    {
                        fileIsLocked = IsFileinUse(new FileInfo(fileName));
                        if (fileIsLocked)    // If the file is in use then try a new file name on. 
                        {
                            fileName = System.IO.Path.Combine(filepath, filenameWithoutExtension + "{" + countTimesAttempted + "}" + fileExtension);
                            countTimesAttempted++;
                        }
                        //fileName is now appended with {n} and will be checked again. This repeats until the appended integer is no longer in use.
                    } while (fileIsLocked);
                }
            }
            catch (Exception ex)
            {
            }

            return fileName;
        }


        //
        // Summary:
        //     Returns a filename for a file that does not exist.
        //
        // Returns:
        //     A possibly adjusted file path indicating a file that does not exist at the time the function is called.
        public static string GetUnusedFileName(string intendedFileName)
        {
            string fileName = intendedFileName;
            try
            {
                {
                    string fileExtension = System.IO.Path.GetExtension(fileName);
                    string filenameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    string filepath = System.IO.Path.GetDirectoryName(fileName);
                    int countTimesAttempted = 0;
                    while (true)
                    {
                        if (!File.Exists(fileName))
                        {
                            break;
                        }
                        fileName = System.IO.Path.Combine(filepath, filenameWithoutExtension + "{" + countTimesAttempted + "}" + fileExtension);
                        countTimesAttempted++;
                        //fileName is now appended with {n} and will be checked again. This repeats until the appended integer is no longer in use.
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return fileName;
        }

        //
        // Summary:
        //     Returns a string that is usable as a file name by sanitizing the input parameter.
        //
        // Returns:
        //     A possibly adjusted file name gotten from the intended file name.
        public static string SanitizeFileName(string fileName, char replacementChar = '_')
        {
            HashSet<char> filenameCharBlackList = new HashSet<char>(System.IO.Path.GetInvalidFileNameChars());
            char[] filenameAsCharArray = fileName.ToCharArray();
            for (int i = 0, count = filenameAsCharArray.Length; i < count; i++)
            {
                if (filenameCharBlackList.Contains(filenameAsCharArray[i]))
                {
                    filenameAsCharArray[i] = replacementChar;
                }
            }
            return new string(filenameAsCharArray);
        }


        //
        // Summary:
        //     Returns a string that is usable as a directory name by sanitizing the input parameter.
        //
        // Returns:
        //     A possibly adjusted directory name gotten from the intended directory name.
        public static string SanitizePathName(string pathName, char replacementChar = '_')
        {
            HashSet<char> pathnameCharBlackList = new HashSet<char>(System.IO.Path.GetInvalidPathChars());
            char[] pathnameAsCharArray = pathName.ToCharArray();
            for (int i = 0, count = pathnameAsCharArray.Length; i < count; i++)
            {
                if (pathnameCharBlackList.Contains(pathnameAsCharArray[i]))
                {
                    pathnameAsCharArray[i] = replacementChar;
                }
            }
            return new string(pathnameAsCharArray);
        }
    }
}
