/*
 * Adds the web, file and queue commands to the shared command table in Program.cs. Most handlers
 * pass positional operands to a PrinoZa service and print the numeric HTTP status and the returned
 * items. Their exit code is 0 only when the main response reports success. The info commands write
 * the encrypted settings file with a key and read it back with the same key. The queue commands
 * add entries to the unsent queue, and queue-send sends it under OrderedSynchronizationContext and
 * waits for completion before counting again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using PrinoZa.FileUtils;
using PrinoZa.MQTT.DataContract;
using PrinoZa.MQTT.Services;
using PrinoZa.ProJson.Decode;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.Models;
using PrinoZa.RalvoRaApi.Services;
using PrinoZa.RalvoRaApi.UpdateStation;

namespace PrinoZa.Example
{
    /// <summary>
    /// The web API clients, the Pro JSON file, the file utilities, the encrypted info file and the
    /// queue of unsent emails and API updates.
    /// </summary>
    public static partial class Program
    {
        private static void AddWebCommands()
        {
            Add("pumps", "pumps BASEURL USER PASSWORD   the pumps, sorted by organization", Pumps);
            Add("tanks", "tanks BASEURL USER PASSWORD   the tanks", Tanks);
            Add("devices", "devices BASEURL TOKEN   RalvoRa devices, device types and categories", Devices);
            Add("slave", "slave BASEURL TOKEN DEVICEID SLAVEID   one RalvoRa slave", GetSlave);
            Add("info-create", "info-create KEY RALVORA_URL TOKEN SMTP_HOST SMTP_PORT SENDER USER PASSWORD RECIPIENT   write the encrypted info file", InfoCreate);
            Add("info", "info KEY   show the decrypted info file", InfoShow);
            Add("station", "station KEY IMEI NAME SLAVEID SLAVENAME   create or update a station on the RalvoRa API of the info file", Station);
            Add("projson", "projson FILE   decode a Pro JSON database file", ProJson);
            Add("queue", "queue email|ralvora SUBJECT BODY [ATTACHMENT] | queue update IMEI NAME SLAVEID SLAVENAME   add to the unsent queue", Queue);
            Add("queue-send", "queue-send KEY   send the queue, keep what fails, show the count left", QueueSend);
            Add("copydir", "copydir SOURCE TARGET   copy a folder with its subfolders", args => { CopyDir.Copy(args[0], args[1]); return 0; });
            Add("names", "names PATH   an unused and a non-locked file name for PATH, and PATH sanitised", Names);
            Add("folders", "folders   the app-files folders", Folders);
        }

        private static int Pumps(string[] args)
        {
            List<Pump> pumps;
            // The constructor receives the operands as args[1], args[2], args[0], i.e. USER,
            // PASSWORD, then BASEURL, not in the order of the usage text. The status code is
            // printed before any pumps.
            var response = new PumpService(args[1], args[2], args[0]).Get(out pumps);
            Console.WriteLine((int)response.StatusCode);
            pumps.ForEach(p => Console.WriteLine(string.Join(", ", p.serialNumber, p.name, p.organization, p.location)));
            return response.IsSuccessStatusCode ? 0 : 1;
        }

        private static int Tanks(string[] args)
        {
            List<Tank> tanks;
            // Same operand order as for pumps: USER, PASSWORD, then BASEURL.
            var response = new TankService(args[1], args[2], args[0]).Get(out tanks);
            Console.WriteLine((int)response.StatusCode);
            tanks.ForEach(t => Console.WriteLine(string.Join(", ", t.id, t.name, t.organization, "pumps " + string.Join(" ", t.pumpList))));
            return response.IsSuccessStatusCode ? 0 : 1;
        }

        private static int Devices(string[] args)
        {
            // The service gets TOKEN first, then BASEURL. One instance serves all three queries
            // below.
            DeviceService service = new DeviceService(args[1], args[0]);
            List<Device> devices;
            var response = service.Get(out devices);
            Console.WriteLine((int)response.StatusCode);
            devices.ForEach(d => Console.WriteLine(string.Join(", ", d.ID, d.IMEI, d.Name, "slaves " + d.SlaveIdentifiers)));
            // The status of the device-type and category queries is not checked; the exit code
            // depends only on the device list response.
            Console.WriteLine("Device types: " + string.Join(", ", service.GetDeviceTypes().Select(t => t.Name)));
            Console.WriteLine("Categories: " + string.Join(", ", service.GetCategories().Select(c => c.Name)));
            return response.IsSuccessStatusCode ? 0 : 1;
        }

        private static int GetSlave(string[] args)
        {
            Slave slave;
            // DEVICEID must parse as an int, or a FormatException ends in "Failed:". SLAVEID is
            // passed on as text.
            var response = new SlaveService(args[1], args[0]).Get(int.Parse(args[2]), args[3], out slave);
            Console.WriteLine((int)response.StatusCode);
            // The slave is printed only when one came back, but the status code is always shown.
            if (slave != null)
            {
                Console.WriteLine(string.Join(", ", slave.DeviceID, slave.SlaveID, slave.Name, slave.LevelMax));
            }
            return response.IsSuccessStatusCode ? 0 : 1;
        }

        private static int InfoCreate(string[] args)
        {
            // CreateDirectory does nothing when the folder already exists, so repeating
            // info-create is harmless at this step.
            Directory.CreateDirectory(LocalAppFiles.GetDeraggerAppFilesLocation());
            new DeraggerInfo
            {
                // RECIPIENT (args[8]) feeds both the RalvoRa list and the service department list.
                // args[1] and args[2] are the RalvoRa URL and token. args[3]–args[7] are the SMTP
                // host, port (int.Parse), sender, user and password. KEY (args[0]) is given to
                // CreateEncryptedFile.
                mRalvoRaSettings = new RalvoRaSettings(new List<string> { args[8] }, args[1], args[2]),
                mSmtpCredentials = new SmtpCredentials(args[3], int.Parse(args[4]), args[5], args[6], args[7]),
                mServiceDeptSettings = new ServiceDepartmentSettings(new List<string> { args[8] })
            }.CreateEncryptedFile(args[0]);
            // Reading the file straight back with the same KEY shows that what was written
            // decrypts; args[0] is the key for both.
            return InfoShow(args);
        }

        private static int InfoShow(string[] args)
        {
            DeraggerInfo info = DeraggerInfo.DecryptInfoFile(args[0]);
            // The null-conditional operators print an empty field for a missing section instead of
            // throwing.
            Console.WriteLine("RalvoRa: " + info.mRalvoRaSettings?.mRalvoRaApiUri);
            Console.WriteLine("SMTP:    " + info.mSmtpCredentials?.mSMTPServer + ":" + info.mSmtpCredentials?.mPort + " from " + info.mSmtpCredentials?.mEmailSender);
            Console.WriteLine("Service: " + string.Join(", ", info.mServiceDeptSettings?.mEmailRecipientCollection ?? new List<string>()));
            return 0;
        }

        private static int Station(string[] args)
        {
            Dictionary<string, string[]> errors;
            // Only KEY is passed to UpdateStation; the IMEI, name and slave fields come from the
            // operands. errors may be null, which the loop below allows for.
            var response = new UpdateStation(args[0]).Update(new Device { IMEI = args[1], Name = args[2] }, new SlaveModel { SlaveID = args[3], Name = args[4] }, out errors);
            Console.WriteLine((int)response.StatusCode);
            foreach (var error in errors ?? new Dictionary<string, string[]>())
            {
                Console.WriteLine(error.Key + ": " + string.Join(" ", error.Value));
            }
            return response.IsSuccessStatusCode ? 0 : 1;
        }

        private static int ProJson(string[] args)
        {
            ProDatabaseJson db = DecodeJson.DecodeProJson(args[0]);
            Console.WriteLine("Valid:   " + db.IsValid);
            Console.WriteLine("Tanks:   " + string.Join(", ", db.TankCollection.Select(t => t.Name)));
            Console.WriteLine("Pumps:   " + string.Join(", ", db.PumpCollection.Select(p => p.Name)));
            Console.WriteLine("Devices: " + string.Join(", ", db.DeviceCollection.Select(d => d.Name)));
            foreach (var pump in db.PumpPropertyCollection)
            {
                Console.WriteLine("Pump " + pump.Key + ": " + string.Join(", ", pump.Value.PropertyCollection.Select(p => p.Key + "=" + p.Value)));
            }
            // The collections are listed even for an invalid file; only the exit code reflects
            // IsValid.
            return db.IsValid ? 0 : 1;
        }

        private static int Queue(string[] args)
        {
            Directory.CreateDirectory(LocalAppFiles.GetDeraggerAppFilesLocation());
            UnSentSMTPEmails queue = new UnSentSMTPEmails();
            // "update" queues an API update. "email" queues a service email, and any other first
            // word, not only "ralvora", goes to the RalvoRa email queue.
            if (args[0] == "update")
            {
                queue.AddToNonActionedAPIUpdates(new Device { IMEI = args[1], Name = args[2] }, new SlaveModel { SlaveID = args[3], Name = args[4] });
            }
            else
            {
                List<FileAndMD5Hash> attachments = new List<FileAndMD5Hash>();
                // An attachment is added only when a fourth operand is given. It is stored with
                // its absolute path and the MD5 of its whole content, read into memory at once.
                if (args.Length > 3)
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        attachments.Add(new FileAndMD5Hash(Path.GetFullPath(args[3]), md5.ComputeHash(File.ReadAllBytes(args[3]))));
                    }
                }
                if (args[0] == "email")
                {
                    queue.AddToServiceUnsentEmails(args[1], args[2], attachments, new List<string>());
                }
                else
                {
                    queue.AddToRalvoRaUnsentEmails(args[1], args[2], attachments, new List<string>());
                }
            }
            Console.WriteLine("Queued emails: " + queue.GetNumberofUnsentEmails() + ", API updates: " + queue.GetNumberofNonActionedAPIUpdates());
            return 0;
        }

        private static int QueueSend(string[] args)
        {
            UnSentSMTPEmails queue = new UnSentSMTPEmails();
            // done lets this thread block until the completion handler runs on the context's
            // thread. failed is written there before Set and read here after WaitOne, so the event
            // orders the two.
            ManualResetEvent done = new ManualResetEvent(false);
            bool failed = false;
            // As from the program's UI thread: the reports and the completion come one at a time, in order.
            using (OrderedSynchronizationContext context = new OrderedSynchronizationContext())
            {
                // SendUnsentEmails is started inside Run, so the work it starts sees this context
                // as current and posts its progress reports and completion to it. Each report's
                // UserState is cast to List<string> and printed as one line.
                context.Run(() => queue.SendUnsentEmails((s, e) => Console.WriteLine(string.Join(" ", (List<string>)e.UserState)),
                    (s, e) => { if (e.Error != null) { Console.WriteLine("Failed: " + e.Error.Message); failed = true; } done.Set(); }, args[0]));
                // The wait stays inside the using block. Disposing first would call
                // CompleteAdding, after which a later Post would make BlockingCollection.Add
                // throw. If no completion ever arrives, this waits forever.
                done.WaitOne();
            }
            // A new instance is created, so the counts printed come from a fresh load after
            // sending rather than from the instance that did the sending.
            queue = new UnSentSMTPEmails();
            Console.WriteLine("Queued emails: " + queue.GetNumberofUnsentEmails() + ", API updates: " + queue.GetNumberofNonActionedAPIUpdates());
            return failed ? 1 : 0;
        }

        private static int Names(string[] args)
        {
            // All three names are derived from the same PATH operand, each by its own
            // FileNamingCheck method.
            Console.WriteLine("Unused:     " + FileNamingCheck.GetUnusedFileName(args[0]));
            Console.WriteLine("Not locked: " + FileNamingCheck.GetNonLockedFileName(args[0]));
            Console.WriteLine("Sanitised:  " + FileNamingCheck.SanitizePathName(args[0]));
            return 0;
        }

        private static int Folders(string[] args)
        {
            Console.WriteLine("RIO:      " + LocalAppFiles.GetRIOAppFilesLocation());
            Console.WriteLine("Deragger: " + LocalAppFiles.GetDeraggerAppFilesLocation());
            Console.WriteLine("Archive:  " + LocalAppFiles.GetLoggerArchiveFolder());
            return 0;
        }
    }
}
