/*
 * Holds SMTP, service-department, RalvoRa and CaptionData settings and stores them together as one
 * DES-encrypted file in the app-files folder of the active branding. CreateEncryptedFile
 * serializes the whole object with DataContractSerializer through a CryptoStream, and the static
 * DecryptInfoFile reverses that path. Both must therefore be given the same key string while the
 * same branding is active, or the file is not found or does not decode. SetFileAttribute is a
 * separate helper that resets the attributes of everything under a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace PrinoZa.FileUtils
{
    /// <summary>
    /// The settings classes below carry the same attribute, so the whole graph can be written.
    /// DataContractSerializer then stores their fields, including the backing fields of the
    /// auto-properties.
    /// </summary>
    [Serializable]
    public class DeraggerInfo
    {
        /// <summary>
        /// Which of these two names is used depends only on LocalAppFiles.branding, for reading and
        /// writing alike.
        /// </summary>
        private static string DERAGGER_INFO_FILE = "Deragger.Info";
        private static string VELVIRIA_DTC_INFO_FILE = "VelviriaDTC.Info";

        public DeraggerInfo()
        {
        }

        public SmtpCredentials mSmtpCredentials { get; set; }
        public ServiceDepartmentSettings mServiceDeptSettings { get; set; }
        public RalvoRaSettings mRalvoRaSettings { get; set; }
        public CaptionDataSettings mCaptionDataSettings { get; set; }

        /// <summary>
        /// Writes this object, encrypted, to the branding's info file and replaces any earlier
        /// content. Errors from key setup, file access or serialization reach the caller unchanged.
        /// </summary>
        public void CreateEncryptedFile(string encryptionKey)
        {
            try
            {
                // The same ASCII bytes serve as both key and IV. DES takes an 8-byte key and an
                // 8-byte IV, so in practice the key string must be 8 ASCII characters long.
                var key_bytes = Encoding.ASCII.GetBytes(encryptionKey);
                var iv_bytes = Encoding.ASCII.GetBytes(encryptionKey);
                string file_name = string.Empty;

                // The Velviria branding uses its own folder and file name; every other branding
                // shares the Deragger pair.
                if (LocalAppFiles.branding == LocalAppFiles.Branding.VELVIRIA)
                {
                    file_name = Path.Combine(LocalAppFiles.GetVelviriaDTCAppFilesLocation(), VELVIRIA_DTC_INFO_FILE);
                }
                else
                {
                    file_name = Path.Combine(LocalAppFiles.GetDeraggerAppFilesLocation(), DERAGGER_INFO_FILE);
                }
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // A key the cipher refuses throws here, before the file is opened and emptied.
                ICryptoTransform encryptor = des.CreateEncryptor(key_bytes, iv_bytes);
                // FileMode.Create truncates an existing file, which is why the encryptor is built
                // before this point.
                using (FileStream fs = new FileStream(file_name, FileMode.Create, FileAccess.Write))
                {
                    using (CryptoStream cs = new CryptoStream(fs, encryptor, CryptoStreamMode.Write))
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(DeraggerInfo));
                        // Disposing the CryptoStream at the end of the inner using writes the
                        // final padded block. Only after that does the FileStream close.
                        serializer.WriteObject(cs, this);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the object written by CreateEncryptedFile. A missing file, a wrong key or a
        /// damaged file throws to the caller rather than producing a return value.
        /// </summary>
        public static DeraggerInfo DecryptInfoFile(string encryptionKey)
        {
            DeraggerInfo deraggerInfo = null;
            try
            {
                var key_bytes = Encoding.ASCII.GetBytes(encryptionKey);
                var iv_bytes = Encoding.ASCII.GetBytes(encryptionKey);
                string file_name = string.Empty;
                if (LocalAppFiles.branding == LocalAppFiles.Branding.VELVIRIA)
                {
                    file_name = Path.Combine(LocalAppFiles.GetVelviriaDTCAppFilesLocation(), VELVIRIA_DTC_INFO_FILE);
                }
                else
                {
                    file_name = Path.Combine(LocalAppFiles.GetDeraggerAppFilesLocation(), DERAGGER_INFO_FILE);
                }
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // FileMode.Open requires the info file to already exist.
                using (FileStream fs = new FileStream(file_name, FileMode.Open, FileAccess.Read))
                {
                    using (CryptoStream cs = new CryptoStream(fs, des.CreateDecryptor(key_bytes, iv_bytes), CryptoStreamMode.Read))
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(DeraggerInfo));
                        // The settings objects are rebuilt without running their constructors, so
                        // their values come only from the stored fields.
                        deraggerInfo = (DeraggerInfo)serializer.ReadObject(cs);
                    }
                }

            }
            catch
            {
                deraggerInfo = null;
                throw;
            }

            return deraggerInfo;
        }
    }

    /// <summary>
    /// Mail server settings; the port is kept as an int beside the four strings.
    /// </summary>
    [Serializable]
    public class SmtpCredentials
    {
        public string mSMTPServer { get; set; }
        public string mEmailSender { get; set; }
        public string mUsernameCredentials { get; set; }
        public string mPasswordCredentials { get; set; }
        public int mPort { get; set; }
        public SmtpCredentials(string SMTPServer, int port, string EmailSender, string UsernameCredentials, string PasswordCredentials)
        {
            mSMTPServer = SMTPServer;
            mPort = port;
            mEmailSender = EmailSender;
            mUsernameCredentials = UsernameCredentials;
            mPasswordCredentials = PasswordCredentials;
        }
    }

    [Serializable]
    public class ServiceDepartmentSettings
    {
        /// <summary>
        /// Keeps the passed list itself as the property value, without copying it.
        /// </summary>
        public ServiceDepartmentSettings(List<string> emailRecipientCollection)
        {
            mEmailRecipientCollection = emailRecipientCollection;
        }
        public List<string> mEmailRecipientCollection { get; set; }
    }

    [Serializable]
    public class RalvoRaSettings
    {
        public List<string> mEmailRecipientCollection { get; set; }
        /// <summary>
        /// Get-only, so after construction the value can only change through deserialization.
        /// </summary>
        public string mRalvoRaApiUri { get; }
        public string mRalvoRaAuthorizationKey { get; }
        public RalvoRaSettings(List<string> emailRecipientCollection, string ralvoRaApiUri, string ralvoRaAuthorizationKey)
        {
            mEmailRecipientCollection = emailRecipientCollection;
            mRalvoRaApiUri = ralvoRaApiUri;
            mRalvoRaAuthorizationKey = ralvoRaAuthorizationKey;
        }
    }

    [Serializable]
    public class CaptionDataSettings
    {
        public string mCaptionDataApiUri { get; }
        public string mCaptionDataAuthorizationKey { get; }
        public CaptionDataSettings(string captionDataApiUri, string captionDataAuthorizationKey)
        {
            mCaptionDataApiUri = captionDataApiUri;
            mCaptionDataAuthorizationKey = captionDataAuthorizationKey;
        }
    }

    /// <summary>
    /// Clears special attributes such as read-only or hidden on a folder and on everything beneath
    /// it.
    /// </summary>
    public class SetFileAttribute
    {
        /// <summary>
        /// The folder's own attributes are set first, then each file and subfolder found by a
        /// recursive search. Any exception ends the walk silently, so entries not yet reached keep
        /// their old attributes.
        /// </summary>
        public static void Normal(string path)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                dirInfo.Attributes = FileAttributes.Normal;
                foreach (FileSystemInfo fsi in dirInfo.GetFileSystemInfos("*", SearchOption.AllDirectories))
                    fsi.Attributes = FileAttributes.Normal;
            }
            catch (Exception ex)
            {

            }
        }
    }

}
