/*
 * Checks three kinds of stored data: a Pro JSON file decoded into tanks, pumps, devices and
 * per-pump settings; the encrypted info file, which opens only with its key; and the saved queue
 * of unsent emails and API updates. The queue is sent three times: with no server answering, with
 * only the web API, and with the mail server. Each test gets its own temporary folder, made in the
 * constructor and removed with its contents in Dispose. The queue lives in a file under the
 * app-files folder, so the test counts through fresh UnSentSMTPEmails instances to see what was
 * saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using PrinoZa.Example;
using PrinoZa.FileUtils;
using PrinoZa.ProJson.Decode;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.Models;
using PrinoZa.RalvoRaApi.Services;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// L10, L12 and L13: the Pro JSON file, the encrypted info file and the queue of unsent
    /// emails and API updates.
    /// </summary>
    public class FileDataTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, and a new GUID each time keeps those tests
        /// from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "files" + Guid.NewGuid().ToString("N"));

        public FileDataTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private const string PRO_JSON = @"{
  ""tanks"": [ { ""id"": 1, ""name"": ""Wet well"", ""container"": { ""depth"": 3.5, ""shape"": 1 } } ],
  ""pumps"": [ { ""id"": 1, ""name"": ""Duty"", ""tank_id"": 1 }, { ""id"": 2, ""name"": ""Assist"", ""tank_id"": 1 } ],
  ""devices"": [ { ""id"": 4, ""name"": ""Level"", ""serial"": 77, ""tank_id"": 1 } ],
  ""deragger_settings"": { ""pump_id_1"": { ""low_current"": 2.5, ""high_current"": 30 }, ""pump_id_2"": { ""low_current"": 3 } }
}";

        [Fact]
        public void ProJsonDecodesTanksPumpsDevicesAndPumpSettings()
        {
            string file = Path.Combine(folder, "pro.json");
            File.WriteAllText(file, PRO_JSON);
            ProDatabaseJson db = DecodeJson.DecodeProJson(file);
            Assert.True(db.IsValid);
            Assert.Equal("Wet well", db.TankCollection.Single().Name);
            Assert.Equal(new[] { "Duty", "Assist" }, db.PumpCollection.Select(p => p.Name).ToArray());
            Assert.Equal(77, db.DeviceCollection.Single().Serial);
            // Index 1 reaches the settings given under pump_id_1, where high_current is 30.
            Assert.Equal(30, db.PumpPropertyCollection[1].PropertyCollection["high_current"]);

            // The settings for pump 2 are replaced by settings for pump 3, which has no pump
            // entry, and decoding must then throw.
            File.WriteAllText(file, PRO_JSON.Replace(@"""pump_id_2"": { ""low_current"": 3 }", @"""pump_id_3"": { }"));
            Assert.ThrowsAny<Exception>(() => DecodeJson.DecodeProJson(file));
        }

        [Fact]
        public void InfoFileDecryptsWithItsKeyOnly()
        {
            // The info file is written with this API address and SMTP port, which the decrypted
            // settings must give back.
            WebApiTests.WriteInfoFile("http://127.0.0.1:1/", 2525);
            DeraggerInfo info = DeraggerInfo.DecryptInfoFile(WebApiTests.KEY);
            Assert.Equal("http://127.0.0.1:1/", info.mRalvoRaSettings.mRalvoRaApiUri);
            Assert.Equal("mailer", info.mSmtpCredentials.mUsernameCredentials);
            Assert.Equal("service@example.com", info.mServiceDeptSettings.mEmailRecipientCollection.Single());
            // A wrong key must throw rather than return settings.
            Assert.ThrowsAny<Exception>(() => DeraggerInfo.DecryptInfoFile("wrongkey"));
            // A key that is not 8 characters writes nothing, and says so.
            Assert.ThrowsAny<Exception>(() => info.CreateEncryptedFile("short"));
            // Decrypting again with the right key shows the failed CreateEncryptedFile call left
            // the file readable with its earlier contents.
            Assert.Equal("mailer", DeraggerInfo.DecryptInfoFile(WebApiTests.KEY).mSmtpCredentials.mUsernameCredentials);
        }

        /// <summary>
        /// duringRun, where given, runs on the first report, as a user's action while the run goes on.
        /// </summary>
        private static void Send(UnSentSMTPEmails queue, List<string> reports, Action duringRun = null)
        {
            // Set by the completion callback; sending finishes asynchronously, so the test waits
            // on this event.
            ManualResetEvent done = new ManualResetEvent(false);
            // From a context like the program's UI thread, which runs the reports one at a time, in order.
            using (OrderedSynchronizationContext context = new OrderedSynchronizationContext())
            {
                // Each progress report carries a List<string> in UserState; the reports are
                // gathered in the order they arrive.
                context.Run(() => queue.SendUnsentEmails((s, e) =>
                {
                    reports.AddRange((List<string>)e.UserState);
                    duringRun?.Invoke();
                    // Cleared after its first call, so the action runs only once per send.
                    duringRun = null;
                }, (s, e) => done.Set(), WebApiTests.KEY));
                // The thirty-second limit makes a send that never completes fail here instead of
                // blocking the test run.
                Assert.True(done.WaitOne(30000));
            }
        }

        [Fact]
        public void QueuedEmailsAndUpdatesAreSentOrKept()
        {
            // Both ports are chosen before the info file is written, so the file can name servers
            // that start only later in the test.
            int webPort = StandIn.FreePort();
            int smtpPort = StandIn.FreePort();
            WebApiTests.WriteInfoFile("http://127.0.0.1:" + webPort + "/", smtpPort);
            string attachment = Path.Combine(folder, "report.csv");
            File.WriteAllText(attachment, "a,b\n1,2\n");
            byte[] md5;
            using (MD5 hasher = MD5.Create())
            {
                // The attachment is queued together with the MD5 of its bytes as they are now.
                md5 = hasher.ComputeHash(File.ReadAllBytes(attachment));
            }
            // Removing the saved queue first means the counts below start from what this test
            // adds; File.Delete does nothing when the file is absent.
            File.Delete(Path.Combine(LocalAppFiles.GetDeraggerAppFilesLocation(), "DeraggerUnsentEmails.xml"));

            UnSentSMTPEmails queue = new UnSentSMTPEmails();
            queue.AddToServiceUnsentEmails("Service report", "See attached.", new List<FileAndMD5Hash> { new FileAndMD5Hash(attachment, md5) }, new List<string> { "engineer@example.com" });
            queue.AddToRalvoRaUnsentEmails("Station report", "Levels.", new List<FileAndMD5Hash>(), new List<string>());
            queue.AddToNonActionedAPIUpdates(new Device { IMEI = "555", Name = "Queued station" }, new SlaveModel { SlaveID = "1", Name = "Well" });
            // Service and API emails count together, giving two emails and one API update.
            Assert.Equal(2, queue.GetNumberofUnsentEmails());
            Assert.Equal(1, queue.GetNumberofNonActionedAPIUpdates());

            // Neither server answers: the emails and the API update stay queued.
            List<string> failed = new List<string>();
            // Nothing listens on either port yet, so both kinds of send fail.
            Send(queue, failed);
            Assert.Contains(failed, r => r.StartsWith("Failed to update RalvoRa API : "));
            // Fresh instances read the saved queue, so these counts show what was kept on disk,
            // not in memory.
            Assert.Equal(2, new UnSentSMTPEmails().GetNumberofUnsentEmails());
            Assert.Equal(1, new UnSentSMTPEmails().GetNumberofNonActionedAPIUpdates());

            // The web API starts on the port already written to the info file, with token tok and
            // a data file from the repository's stubs folder.
            using (StandIn web = new StandIn("web-api/web_api.py", "--token tok --data \"" + Path.Combine(StandIn.RepoRoot, "stubs", "web-api", "data.json") + "\"", webPort))
            {
                // No mail server answers: the emails stay queued, the API update goes.
                List<string> reports = new List<string>();
                Send(queue, reports);
                Assert.Contains("RalvoRa API Update Success.", reports);
                Assert.Equal(2, new UnSentSMTPEmails().GetNumberofUnsentEmails());
                Assert.Equal(0, new UnSentSMTPEmails().GetNumberofNonActionedAPIUpdates());
                List<Device> found;
                // Looking the device up by IMEI through DeviceService shows the queued update
                // reached the server.
                new DeviceService("tok", "http://127.0.0.1:" + webPort + "/").Get(new DeviceFilter { IMEI = "555" }, out found);
                Assert.Equal("Queued station", found.Single().Name);
            }

            // The mail server starts on the SMTP port from the info file and takes the mailer
            // login; the test reads the received mail from its folder.
            using (StandIn smtp = new StandIn("smtp-server/smtp_server.py", "--folder {folder}/mail --user mailer --password mailpw", smtpPort))
            {
                // An email queued while the run goes on is kept for the next one.
                Send(queue, new List<string>(), () => queue.AddToRalvoRaUnsentEmails("Late report", "Levels.", new List<FileAndMD5Hash>(), new List<string>()));
                // Sorting by file name gives a fixed order for the checks below.
                string[] mails = Directory.GetFiles(Path.Combine(smtp.Folder, "mail")).OrderBy(f => f).Select(File.ReadAllText).ToArray();
                Assert.Equal(2, mails.Length);
                Assert.Contains("Subject: Service report", mails[0]);
                // The service email goes to its own recipient and also to the service department
                // recipient from the info file.
                Assert.Contains("<engineer@example.com>, <service@example.com>", mails[0]);
                Assert.Contains("filename=report.csv", mails[0]);
                Assert.Contains("<ralvora@example.com>", mails[1]);
            }
            // Only the email added during the run is left in the queue.
            Assert.Equal(1, new UnSentSMTPEmails().GetNumberofUnsentEmails());

            // A queue file cut short is not read as empty and overwritten.
            string queueFile = Path.Combine(LocalAppFiles.GetDeraggerAppFilesLocation(), "DeraggerUnsentEmails.xml");
            string cut = File.ReadAllText(queueFile);
            // Keeping half the text leaves the saved XML unfinished.
            cut = cut.Substring(0, cut.Length / 2);
            File.WriteAllText(queueFile, cut);
            // Adding to a queue whose file cannot be read must throw instead of starting from an
            // empty queue.
            Assert.ThrowsAny<Exception>(() => new UnSentSMTPEmails().AddToServiceUnsentEmails("Another", "Body", new List<FileAndMD5Hash>(), new List<string>()));
            Assert.Equal(cut, File.ReadAllText(queueFile));
        }
    }
}
