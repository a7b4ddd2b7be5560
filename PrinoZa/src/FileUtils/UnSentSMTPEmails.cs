/*
 * Keeps a file-backed queue of emails and RalvoRa API updates that could not go out, and retries
 * them on a BackgroundWorker. The class serialises itself with XmlSerializer to one file whose
 * folder and name follow LocalAppFiles.branding. Every read reopens that file, and every write
 * replaces it whole. The Add methods reload all three lists, append one item and rewrite.
 * SendUnsentEmails starts a run whose DoWork tries each item and collects failures in the
 * mStillUnsent lists, and the completion handler then rewrites the file with only those failures.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System;
using System.IO;
using System.Net.Http;
using PrinoZa.SMTPEmail;
using PrinoZa.MD5Utils;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.Models;
using PrinoZa.RalvoRaApi.UpdateStation;
using System.Linq;

namespace PrinoZa.FileUtils
{
    /// <summary>
    /// Pairs an attachment path with the MD5 hash recorded for it. DoWork re-checks the file
    /// through GALNOZO_MD5.CheckFileHash before sending and leaves the attachment out if the check
    /// fails. The parameterless constructor lets XmlSerializer rebuild it from the queue file.
    /// </summary>
    [Serializable]
    public  class FileAndMD5Hash
    {
        public string mFileName { get; set; }
        public byte[] mMD5Hash { get; set; }


        public FileAndMD5Hash()
        {

        }

        public FileAndMD5Hash( string fileName, byte[] MD5Hash )
        {
            this.mFileName = fileName;
            this.mMD5Hash = MD5Hash;
        }
    }

    /// <summary>
    /// XmlSerializer writes only public read/write properties, so the six public lists go into the
    /// file, the three mStillUnsent lists included. The worker, handlers, file name and mSMTPKey
    /// stay in memory only, and reads take just the three main lists.
    /// </summary>
    [Serializable]
    public class UnSentSMTPEmails
    {
        [XmlIgnore()]
        private static string DERAGGER_UNSENT_FILE = "DeraggerUnsentEmails.xml";
        [XmlIgnore()]
        private static string DTC_UNSENT_FILE = "DTCUnsentEmails.xml";

        /// <summary>
        /// One worker per instance. Its IsBusy flag is what tells the Add methods that a send run
        /// is active.
        /// </summary>
        private BackgroundWorker mSendServerSMTPMailBGW;
        /// <summary>
        /// Caller handlers from the last SendUnsentEmails call. They are kept so they can be
        /// unsubscribed before the next run's handlers are attached, which stops them stacking up.
        /// </summary>
        private RunWorkerCompletedEventHandler mRunWorkerCompletedEventHandler;
        private ProgressChangedEventHandler mProgressChangedEventHandler;

        public List<UnsentServiceEmail> mServiceFileCollection { get; set; }
        public List<UnsentRalvoRaEmail> mRalvoRaCollection { get; set; }
        public List<NonActionedAquaAPIUpdate> mAquaAPICollection { get; set; }
        private string mUnsentSMTPEmailsFileName { get; set; }

        /// <summary>
        /// Set by SendUnsentEmails and handed to every GALNOZOMailMessage and to UpdateStation
        /// during a run; it is never written to the file.
        /// </summary>
        private string mSMTPKey { get; set; }
        /// <summary>
        /// Filled during a run with the items that failed; the completion handler copies them into
        /// the main lists before writing.
        /// </summary>
        public List<UnsentServiceEmail> mStillUnsentServiceFileCollection { get; set; }
        public List<UnsentRalvoRaEmail> mStillUnsentRalvoRaCollection { get; set; }
        public List<NonActionedAquaAPIUpdate> mStillUnsentAquaAPICollection { get; set; }



        /// <summary>
        /// XmlSerializer calls this constructor for every deserialisation too, so each read builds
        /// a spare instance with its own worker. VELVIRIA branding gives DTC_UNSENT_FILE under the
        /// DTC app folder; any other value gives DERAGGER_UNSENT_FILE under the Deragger app
        /// folder.
        /// </summary>
        public UnSentSMTPEmails()
        {
            string docLocation = string.Empty;

            if (LocalAppFiles.branding == LocalAppFiles.Branding.VELVIRIA)
            {
                docLocation = LocalAppFiles.GetVelviriaDTCAppFilesLocation();
                mUnsentSMTPEmailsFileName = Path.Combine(docLocation, DTC_UNSENT_FILE);
            }
            else
            {
                docLocation = LocalAppFiles.GetDeraggerAppFilesLocation();
                mUnsentSMTPEmailsFileName = Path.Combine(docLocation, DERAGGER_UNSENT_FILE);
            }
            mServiceFileCollection = new List<UnsentServiceEmail>();
            mRalvoRaCollection = new List<UnsentRalvoRaEmail>();
            mAquaAPICollection = new List<NonActionedAquaAPIUpdate>();
            mStillUnsentServiceFileCollection = new List<UnsentServiceEmail>();
            mStillUnsentRalvoRaCollection = new List<UnsentRalvoRaEmail>();
            mStillUnsentAquaAPICollection =new List<NonActionedAquaAPIUpdate>();

            mSendServerSMTPMailBGW = new BackgroundWorker();
            mSendServerSMTPMailBGW.WorkerReportsProgress = true;
            // These internal handlers stay attached for the instance's whole life; caller handlers
            // are added and removed around them on each run.
            mSendServerSMTPMailBGW.RunWorkerCompleted += SendServerSMTPMailBGW_RunWorkerCompleted;
            mSendServerSMTPMailBGW.DoWork += SendServerSMTPMailBGW_DoWork;
        }

        /// <summary>
        /// Each reader reopens and deserialises the whole file and keeps one list. A missing file
        /// reads as an empty list; an unreadable one throws, so no rewrite drops what it holds.
        /// </summary>
        private List<UnsentServiceEmail> GetUnsentServiceEmails()
        {
            List<UnsentServiceEmail> serviceEmails = new List<UnsentServiceEmail>();
            try
            {
                if (File.Exists(mUnsentSMTPEmailsFileName))
                {
                    using (TextReader reader = new StreamReader(mUnsentSMTPEmailsFileName))
                    {
                        XmlSerializer deserializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                        // A file that exists but is empty or malformed throws here rather than
                        // reading as an empty list.
                        serviceEmails = (deserializer.Deserialize(reader) as UnSentSMTPEmails).mServiceFileCollection;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return serviceEmails;
        }

        private List<UnsentRalvoRaEmail> GetUnsentRalvoRaEmails()
        {
            List<UnsentRalvoRaEmail> ralvoRaEmails = new List<UnsentRalvoRaEmail>();
            try
            {
                if (File.Exists(mUnsentSMTPEmailsFileName))
                {
                    using (TextReader reader = new StreamReader(mUnsentSMTPEmailsFileName))
                    {
                        XmlSerializer deserializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                        ralvoRaEmails = (deserializer.Deserialize(reader) as UnSentSMTPEmails).mRalvoRaCollection;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ralvoRaEmails;
        }

        private List<NonActionedAquaAPIUpdate> GetNonActionedAquaAPIUpdates()
        {
            List<NonActionedAquaAPIUpdate> apiUpdates = new List<NonActionedAquaAPIUpdate>();
            try
            {
                if (File.Exists(mUnsentSMTPEmailsFileName))
                {
                    using (TextReader reader = new StreamReader(mUnsentSMTPEmailsFileName))
                    {
                        XmlSerializer deserializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                        apiUpdates = (deserializer.Deserialize(reader) as UnSentSMTPEmails).mAquaAPICollection;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return apiUpdates;
        }

        /// <summary>
        /// Counts queued service and RalvoRa emails, but not API updates, by reading the file
        /// twice. Any read error is swallowed and gives 0, so 0 can also mean the file could not be
        /// read.
        /// </summary>
        public int GetNumberofUnsentEmails()
        {
            int nRet = 0;
            try
            {
                List<UnsentServiceEmail> serviceEmails = GetUnsentServiceEmails();
                List<UnsentRalvoRaEmail> ralvoRaEmails = GetUnsentRalvoRaEmails();
                nRet = serviceEmails.Count() + ralvoRaEmails.Count();
            }
            catch (Exception)
            {

            }

            return nRet;
        }

        /// <summary>
        /// Same rule for API updates: 0 means either none are queued or the file could not be read.
        /// </summary>
        public int GetNumberofNonActionedAPIUpdates()
        {
            int nRet = 0;
            try
            {
                List<NonActionedAquaAPIUpdate> apiUpdates = GetNonActionedAquaAPIUpdates();
                nRet = apiUpdates.Count();
            }
            catch (Exception)
            {

            }

            return nRet;
        }

        /// <summary>
        /// Reloads all three lists from disk before appending, so entries already on file are kept,
        /// then rewrites the whole file. Write errors, such as a missing folder, propagate to the
        /// caller. During a send run the entry waits for the run's own rewrite.
        /// </summary>
        public void AddToServiceUnsentEmails(string msgSubject, string msgBody, List<FileAndMD5Hash> fileCollection, List<string> emailRecipients)
        {

            // The entry keeps the caller's subject, body and list references, and stamps its
            // creation time.
            UnsentServiceEmail serviceEmail = new UnsentServiceEmail(msgSubject, msgBody, fileCollection, emailRecipients);
            if (mSendServerSMTPMailBGW.IsBusy)
            {
                // A send run is in progress: its completion rewrites the file with what is still
                // unsent, this item included.
                mStillUnsentServiceFileCollection.Add(serviceEmail);
                return;
            }

            // The lists are replaced with freshly read ones so the rewrite keeps what is already
            // on file. A read error throws before the file is opened for writing, so the file is
            // untouched and the new item is not saved.
            mServiceFileCollection.Clear();
            mServiceFileCollection = GetUnsentServiceEmails();
            mRalvoRaCollection.Clear();
            mRalvoRaCollection = GetUnsentRalvoRaEmails();
            mAquaAPICollection.Clear();
            mAquaAPICollection = GetNonActionedAquaAPIUpdates();

            mServiceFileCollection.Add(serviceEmail);
            // StreamWriter without append truncates the file, so all three lists must be complete
            // in memory at this point.
            using (TextWriter writer = new StreamWriter(mUnsentSMTPEmailsFileName))
            {

                XmlSerializer serializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                serializer.Serialize(writer, this);
                writer.Flush();
            }
        }

        /// <summary>
        /// Same load-append-rewrite sequence as AddToServiceUnsentEmails, for the RalvoRa list.
        /// </summary>
        public void AddToRalvoRaUnsentEmails(string msgSubject, string msgBody, List<FileAndMD5Hash> fileCollection, List<string> emailRecipients)
        {

            UnsentRalvoRaEmail ralvoRaEmail = new UnsentRalvoRaEmail(msgSubject, msgBody, fileCollection, emailRecipients);
            if (mSendServerSMTPMailBGW.IsBusy)
            {
                // A send run is in progress: its completion rewrites the file with what is still
                // unsent, this item included.
                mStillUnsentRalvoRaCollection.Add(ralvoRaEmail);
                return;
            }
            // Service and API lists are reloaded too, because the rewrite below writes every list.
            mServiceFileCollection.Clear();
            mServiceFileCollection = GetUnsentServiceEmails();
            mRalvoRaCollection.Clear();
            mRalvoRaCollection = GetUnsentRalvoRaEmails();
            mAquaAPICollection.Clear();
            mAquaAPICollection = GetNonActionedAquaAPIUpdates();
            mRalvoRaCollection.Add(ralvoRaEmail);
            using (TextWriter writer = new StreamWriter(mUnsentSMTPEmailsFileName))
            {

                XmlSerializer serializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                serializer.Serialize(writer, this);
                writer.Flush();
            }
        }

        /// <summary>
        /// Queues a Device and SlaveModel pair for a later RalvoRa API update. It uses the same
        /// busy check and load-append-rewrite sequence as the email Add methods, and both objects
        /// go into the XML with the rest of the queue.
        /// </summary>
        public void AddToNonActionedAPIUpdates(Device aquaDevice, SlaveModel aquaSlave)
        {
            NonActionedAquaAPIUpdate updateIssue = new NonActionedAquaAPIUpdate(aquaDevice, aquaSlave);
            if (mSendServerSMTPMailBGW.IsBusy)
            {
                // A send run is in progress: its completion rewrites the file with what is still
                // unsent, this item included.
                mStillUnsentAquaAPICollection.Add(updateIssue);
                return;
            }
            mServiceFileCollection.Clear();
            mServiceFileCollection = GetUnsentServiceEmails();
            mRalvoRaCollection.Clear();
            mRalvoRaCollection = GetUnsentRalvoRaEmails();
            mAquaAPICollection.Clear();
            mAquaAPICollection = GetNonActionedAquaAPIUpdates();
            mAquaAPICollection.Add(updateIssue);
            using (TextWriter writer = new StreamWriter(mUnsentSMTPEmailsFileName))
            {

                XmlSerializer serializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                serializer.Serialize(writer, this);
                writer.Flush();
            }
        }

        /// <summary>
        /// Starts a send run only if none is active. Otherwise the call is ignored, and its
        /// handlers and key are not stored.
        /// </summary>
        public void SendUnsentEmails(ProgressChangedEventHandler progressChanged, RunWorkerCompletedEventHandler workerCompleted, string smtpKey)
        {

            if (mSendServerSMTPMailBGW.IsBusy == false)
            {
                // Removing the previous run's handlers first makes each handler attached at most
                // once; on the first call they are null and removal does nothing.
                mSendServerSMTPMailBGW.ProgressChanged -= this.mProgressChangedEventHandler;
                mSendServerSMTPMailBGW.RunWorkerCompleted -= this.mRunWorkerCompletedEventHandler;
                mRunWorkerCompletedEventHandler = workerCompleted;
                mProgressChangedEventHandler = progressChanged;

                // Stored before RunWorkerAsync because DoWork reads it on the worker thread.
                mSMTPKey = smtpKey;
                mSendServerSMTPMailBGW.ProgressChanged += this.mProgressChangedEventHandler;
                mSendServerSMTPMailBGW.RunWorkerCompleted += this.mRunWorkerCompletedEventHandler;
                mSendServerSMTPMailBGW.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread and reloads the three lists so the run sends what is on disk.
        /// A read error ends the run with e.Error set, and the file is left as it was. Each
        /// progress report carries a two-string List&lt;string&gt; as user state. Usually the
        /// status comes first and the subject or item second, but the bad-hash report puts the
        /// subject first.
        /// </summary>
        private void SendServerSMTPMailBGW_DoWork(object sender, DoWorkEventArgs e)
        {
            mServiceFileCollection.Clear();
            mServiceFileCollection = GetUnsentServiceEmails();
            mRalvoRaCollection.Clear();
            mRalvoRaCollection = GetUnsentRalvoRaEmails();
            mAquaAPICollection.Clear();
            mAquaAPICollection = GetNonActionedAquaAPIUpdates();

            // The still-unsent lists start empty on each run; only items that fail below are added
            // back.
            mStillUnsentServiceFileCollection.Clear();
            mStillUnsentRalvoRaCollection.Clear();
            mStillUnsentAquaAPICollection.Clear();

            foreach (UnsentServiceEmail serviceFile in mServiceFileCollection)
            {
                List<FileAndMD5Hash> fileCollection = new List<FileAndMD5Hash>();
                foreach (FileAndMD5Hash hashedFile in serviceFile.mAttachmentCollection)
                {
                    try
                    {
                        // A hash mismatch, or an exception while checking, leaves that attachment
                        // out and appends a note to the body. The email is still sent with the
                        // remaining attachments. Because the body is changed in place, an email
                        // that then fails to send is requeued with these notes, and a later run
                        // can append them again.
                        if (GALNOZO_MD5.CheckFileHash(hashedFile.mMD5Hash, hashedFile.mFileName) == true)
                        {
                            fileCollection.Add(hashedFile);
                        }
                        else
                        {
                            List<string> reportList = new List<string>();
                            reportList.Add(serviceFile.mMessageSubject);
                            reportList.Add("Attachment \" " + Path.GetFileName(hashedFile.mFileName) + "\" not added. Bad md5 hash.");
                            mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                            serviceFile.mMessageBody += Environment.NewLine + Environment.NewLine + "Failed to add attachment " + hashedFile.mFileName + Environment.NewLine +
                                "Invalid md5 hash code";
                        }
                    }
                    catch (Exception exc)
                    {
                        List<string> reportList = new List<string>();
                        reportList.Add("Failed to send email : " + exc.Message);

                        reportList.Add(serviceFile.mMessageSubject);
                        mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                        serviceFile.mMessageBody += Environment.NewLine + Environment.NewLine + "Failed to add attachment \"" + Path.GetFileName(hashedFile.mFileName) + "\"" +
                            Environment.NewLine + Environment.NewLine + exc.Message;
                    }

                }
                try
                {

                    GALNOZOMailMessage mail = new GALNOZOMailMessage(serviceFile.mEmailRecipients, serviceFile.mMessageSubject, serviceFile.mMessageBody, fileCollection, mSMTPKey);
                    mail.SendToServiceEmail();
                    List<string> reportList = new List<string>();
                    reportList.Add("Mail sent successfully.");
                    reportList.Add(serviceFile.mMessageSubject);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                }
                catch (Exception exc)
                {
                    List<string> reportList = new List<string>();
                    // Messages are compared in upper case, so "Bad Data" in any casing, or the
                    // key-size text, is reported as a passcode problem; anything else shows the
                    // raw message. In every case the email is kept for the next run.
                    if (exc.Message.ToUpper().Contains("BAD DATA"))
                    {
                        reportList.Add("Failed to send email check passcode !");
                    }
                    else if (exc.Message.ToUpper().Contains("SPECIFIED KEY IS NOT VALID SIZE"))
                    {
                        reportList.Add("Failed to send email check passcode !");
                    }
                    else
                    {
                        reportList.Add("Failed to send email : " + exc.Message);

                    }
                    reportList.Add(serviceFile.mMessageSubject);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                    mStillUnsentServiceFileCollection.Add(serviceFile);
                }
            }

            // Same attachment check and retry rule as the service loop, but sent with
            // SendToRalvoRaEmail.
            foreach (UnsentRalvoRaEmail serviceFile in mRalvoRaCollection)
            {
                List<FileAndMD5Hash> fileCollection = new List<FileAndMD5Hash>();
                foreach (FileAndMD5Hash hashedFile in serviceFile.mAttachmentCollection)
                {
                    try
                    {
                        if (GALNOZO_MD5.CheckFileHash(hashedFile.mMD5Hash, hashedFile.mFileName) == true)
                        {
                            fileCollection.Add(hashedFile);
                        }
                        else
                        {
                            List<string> reportList = new List<string>();
                            reportList.Add(serviceFile.mMessageSubject);
                            reportList.Add("Attachment \" " + Path.GetFileName(hashedFile.mFileName) + "\" not added. Bad md5 hash.");
                            mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                            serviceFile.mMessageBody += Environment.NewLine + Environment.NewLine + "Failed to add attachment " + hashedFile.mFileName + Environment.NewLine +
                                "Invalid md5 hash code";
                        }
                    }
                    catch (Exception exc)
                    {
                        List<string> reportList = new List<string>();
                        reportList.Add("Failed to send email : " + exc.Message);

                        reportList.Add(serviceFile.mMessageSubject);
                        mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                        serviceFile.mMessageBody += Environment.NewLine + Environment.NewLine + "Failed to add attachment \"" + Path.GetFileName(hashedFile.mFileName) + "\"" +
                            Environment.NewLine + Environment.NewLine + exc.Message;
                    }
                }
                try
                {

                    GALNOZOMailMessage mail = new GALNOZOMailMessage(serviceFile.mEmailRecipients, serviceFile.mMessageSubject, serviceFile.mMessageBody, fileCollection, mSMTPKey);
                    mail.SendToRalvoRaEmail();
                    List<string> reportList = new List<string>();
                    reportList.Add("Mail sent successfully.");
                    reportList.Add(serviceFile.mMessageSubject);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                }
                catch (Exception exc)
                {
                    List<string> reportList = new List<string>();
                    if (exc.Message.ToUpper().Contains("BAD DATA"))
                    {
                        reportList.Add("Failed to send email check passcode !");
                    }
                    else if (exc.Message.ToUpper().Contains("SPECIFIED KEY IS NOT VALID SIZE"))
                    {
                        reportList.Add("Failed to send email check passcode !");
                    }
                    else
                    {
                        reportList.Add("Failed to send email : " + exc.Message);

                    }
                    reportList.Add(serviceFile.mMessageSubject);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                    mStillUnsentRalvoRaCollection.Add(serviceFile);
                }
            }

            // As with the mail sends, an update that throws (no network) is reported and stays
            // queued for the next run.
            UpdateStation upStation = new UpdateStation(mSMTPKey);
            // Filled by Update through its out parameter, and read only when the status code is
            // not a success.
            Dictionary<string, string[]> dict = null;
            foreach (NonActionedAquaAPIUpdate unsentAPI in mAquaAPICollection)
            {
                HttpResponseMessage statResult;
                try
                {
                    statResult = upStation.Update(unsentAPI.mAquaDevice, unsentAPI.mAquaSlave, out dict);
                }
                catch (Exception exc)
                {
                    List<string> reportList = new List<string>();
                    reportList.Add("Failed to update RalvoRa API : " + exc.Message);
                    reportList.Add(unsentAPI.mAquaDevice.Name + " Slave : " + unsentAPI.mAquaSlave.Name);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                    mStillUnsentAquaAPICollection.Add(unsentAPI);
                    continue;
                }
                if (statResult.IsSuccessStatusCode == false)
                {
                    List<string> reportList = new List<string>();
                    reportList.Add("Failed to update RalvoRa API: ");
                    reportList.Add(unsentAPI.mAquaDevice.Name + " Slave : " + unsentAPI.mAquaSlave.Name);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                    // Each string in each value of dict goes out as its own "API error" progress
                    // report.
                    foreach(KeyValuePair<string, string[]> keyValuePair in dict)
                    {
                        foreach(string s in keyValuePair.Value)
                        {
                            reportList = new List<string>();
                            reportList.Add("API error : ");
                            reportList.Add(s);
                            mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                        }
                    }
                    // The failed update is requeued as a new object holding the same device and
                    // slave.
                    NonActionedAquaAPIUpdate failedToUpdate = new NonActionedAquaAPIUpdate(unsentAPI.mAquaDevice, unsentAPI.mAquaSlave);
                    mStillUnsentAquaAPICollection.Add(failedToUpdate);
                }
                else
                {
                    // Successful updates are not added to any list, so the completion rewrite
                    // removes them from the file.
                    List<string> reportList = new List<string>();
                    reportList.Add("RalvoRa API Update Success.");
                    reportList.Add("Updated : " + unsentAPI.mAquaDevice.Name + " Slave : " + unsentAPI.mAquaSlave.Name);
                    mSendServerSMTPMailBGW.ReportProgress(0, reportList);
                }
            }
        }

        /// <summary>
        /// Subscribed in the constructor, so it runs before the caller's completed handler.
        /// Removing that handler here does not stop it being called for this run, because the
        /// invocation list is already fixed. The file is rewritten to hold only the still-unsent
        /// items, unless the run failed (e.Error), as when the file could not be read.
        /// </summary>
        private void SendServerSMTPMailBGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            mSendServerSMTPMailBGW.ProgressChanged -= this.mProgressChangedEventHandler;
            mSendServerSMTPMailBGW.RunWorkerCompleted -= this.mRunWorkerCompletedEventHandler;
            if (e.Error != null)
            {
                return;
            }

            // The still-unsent items are copied into the main lists rather than swapped in, so
            // both sets hold the same items when written. Later reads take only the main lists.
            mServiceFileCollection.Clear();
            mServiceFileCollection.AddRange(mStillUnsentServiceFileCollection);
            mRalvoRaCollection.Clear();
            mRalvoRaCollection.AddRange(mStillUnsentRalvoRaCollection);
            mAquaAPICollection.Clear();
            mAquaAPICollection.AddRange(mStillUnsentAquaAPICollection);
            // Overwrites the queue file, so an item sent in this run disappears from it here.
            using (TextWriter writer = new StreamWriter(mUnsentSMTPEmailsFileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UnSentSMTPEmails));
                serializer.Serialize(writer, this);
                writer.Flush();
            }

        }
    }



    /// <summary>
    /// Queued email sent via SendToServiceEmail; the parameterless constructor is for
    /// XmlSerializer. The other constructor keeps the caller's attachment and recipient lists by
    /// reference, stamps mDateTimeCreated with local time and starts mDateTimeSent at
    /// DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class UnsentServiceEmail
    {

        public UnsentServiceEmail()
        {
        }
        public UnsentServiceEmail(string messageSubject, string messageBody, List<FileAndMD5Hash> attachmentCollection, List<string> emailRecipients)
        {
            this.mMessageSubject = messageSubject;
            this.mMessageBody = messageBody;
            this.mAttachmentCollection = attachmentCollection;
            this.mDateTimeCreated = DateTime.Now;
            this.mDateTimeSent = DateTime.MinValue;
            this.mEmailRecipients = emailRecipients;
        }
        public List<FileAndMD5Hash> mAttachmentCollection { get; set; }
        public List<string> mEmailRecipients { get; set; }


        public DateTime mDateTimeCreated { get; set; }
        public DateTime mDateTimeSent { get; set; }
        public string mMessageSubject { get; set; }
        public string mMessageBody { get; set; }
    }

    /// <summary>
    /// Same shape as UnsentServiceEmail, but kept in its own list so it is sent through
    /// SendToRalvoRaEmail.
    /// </summary>
    [Serializable]
    public class UnsentRalvoRaEmail
    {
        public UnsentRalvoRaEmail()
        {
        }
        /// <summary>
        /// Same field assignment and time stamping as the UnsentServiceEmail constructor.
        /// </summary>
        public UnsentRalvoRaEmail(string messageSubject, string messageBody, List<FileAndMD5Hash> attachmentCollection, List<string> emailRecipients)
        {
            this.mMessageSubject = messageSubject;
            this.mMessageBody = messageBody;
            this.mAttachmentCollection = attachmentCollection;
            this.mDateTimeCreated = DateTime.Now;
            this.mDateTimeSent = DateTime.MinValue;
            this.mEmailRecipients = emailRecipients;
        }
        public List<FileAndMD5Hash> mAttachmentCollection { get; set; }
        public List<string> mEmailRecipients { get; set; }


        public DateTime mDateTimeCreated { get; set; }
        public DateTime mDateTimeSent { get; set; }
        public string mMessageSubject { get; set; }
        public string mMessageBody { get; set; }
    }

    /// <summary>
    /// Queued RalvoRa API update holding the device and slave that UpdateStation.Update is retried
    /// with. When a retry returns a failing status, a new instance with the same pair is queued in
    /// its place.
    /// </summary>
    [Serializable]
    public class NonActionedAquaAPIUpdate
    {
        public NonActionedAquaAPIUpdate()
        {

        }
        public NonActionedAquaAPIUpdate(Device aquaDevice, SlaveModel aquaSlave)
        {
            mAquaDevice = aquaDevice;
            mAquaSlave = aquaSlave;
        }
        public Device mAquaDevice { get; set; }
        public SlaveModel mAquaSlave { get; set; }

    }
}
