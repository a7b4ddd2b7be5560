using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using PrinoZa.FileUtils;

namespace PrinoZa.SMTPEmail
{
    /// <summary>
    /// One email sent through the SMTP server of the encrypted info file (DeraggerInfo), which
    /// smtpKey decrypts. Each send throws on failure: a wrong key, no server, a refused message.
    /// </summary>
    public class GALNOZOMailMessage
    {
        private readonly List<string> mRecipients;
        private readonly string mSubject;
        private readonly string mBody;
        private readonly List<FileAndMD5Hash> mAttachments;
        private readonly string mSMTPKey;

        public GALNOZOMailMessage(List<string> recipients, string subject, string body, List<FileAndMD5Hash> attachments, string smtpKey)
        {
            mRecipients = recipients ?? new List<string>();
            mSubject = subject;
            mBody = body;
            mAttachments = attachments ?? new List<FileAndMD5Hash>();
            mSMTPKey = smtpKey;
        }

        /// <summary>
        /// Sends to the given recipients and the info file's service department recipients.
        /// </summary>
        public void SendToServiceEmail()
        {
            DeraggerInfo info = DeraggerInfo.DecryptInfoFile(mSMTPKey);
            Send(info, info.mServiceDeptSettings?.mEmailRecipientCollection);
        }

        /// <summary>
        /// Sends to the given recipients and the info file's RalvoRa recipients.
        /// </summary>
        public void SendToRalvoRaEmail()
        {
            DeraggerInfo info = DeraggerInfo.DecryptInfoFile(mSMTPKey);
            Send(info, info.mRalvoRaSettings?.mEmailRecipientCollection);
        }

        private void Send(DeraggerInfo info, List<string> extraRecipients)
        {
            SmtpCredentials smtp = info.mSmtpCredentials;
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(smtp.mEmailSender);
                foreach (string recipient in mRecipients.Concat(extraRecipients ?? new List<string>()).Distinct())
                {
                    message.To.Add(recipient);
                }
                message.Subject = mSubject;
                message.Body = mBody;
                foreach (FileAndMD5Hash attachment in mAttachments)
                {
                    message.Attachments.Add(new Attachment(attachment.mFileName));
                }
                using (SmtpClient client = new SmtpClient(smtp.mSMTPServer, smtp.mPort))
                {
                    client.Credentials = new NetworkCredential(smtp.mUsernameCredentials, smtp.mPasswordCredentials);
                    client.Send(message);
                }
            }
        }
    }
}
