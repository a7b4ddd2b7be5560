using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using PrinoZa.FileUtils;
using PrinoZa.MQTT.DataContract;
using PrinoZa.MQTT.Services;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.DataContract.Requests;
using PrinoZa.RalvoRaApi.Models;
using PrinoZa.RalvoRaApi.Services;
using PrinoZa.RalvoRaApi.UpdateStation;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// L8 and L9: the pumps and tanks API and the RalvoRa API, against the web stand-in.
    /// </summary>
    public class WebApiTests : IDisposable
    {
        /// <summary>
        /// The same key encrypts the info file in WriteInfoFile and is given to UpdateStation to
        /// read it, so the two must match.
        /// </summary>
        public const string KEY = "K3y!8chr";
        private readonly int port = StandIn.FreePort();
        private readonly StandIn web;
        private readonly string baseUrl;

        public WebApiTests()
        {
            // The data path is quoted so a repository root that contains spaces stays a single
            // argument.
            web = new StandIn("web-api/web_api.py", "--data \"" + Path.Combine(StandIn.RepoRoot, "stubs", "web-api", "data.json") + "\" --user ops --password secret --token tok", port);
            // The trailing slash is kept for DeviceService and SlaveService and trimmed off for
            // PumpService and TankService.
            baseUrl = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose()
        {
            web.Dispose();
        }

        /// <summary>
        /// The encrypted info file that UpdateStation and the mail queue read.
        /// </summary>
        public static void WriteInfoFile(string ralvoRaUri, int smtpPort)
        {
            // The folder is created first so that writing the encrypted file has somewhere to go.
            Directory.CreateDirectory(LocalAppFiles.GetDeraggerAppFilesLocation());
            new DeraggerInfo
            {
                mSmtpCredentials = new SmtpCredentials("127.0.0.1", smtpPort, "tool@example.com", "mailer", "mailpw"),
                mServiceDeptSettings = new ServiceDepartmentSettings(new List<string> { "service@example.com" }),
                mRalvoRaSettings = new RalvoRaSettings(new List<string> { "ralvora@example.com" }, ralvoRaUri, "tok")
            }.CreateEncryptedFile(KEY);
        }

        [Fact]
        public void PumpsAndTanks()
        {
            List<Pump> pumps;
            Assert.True(new PumpService("ops", "secret", baseUrl.TrimEnd('/')).Get(out pumps).IsSuccessStatusCode);
            // Assert.Equal compares the arrays in order, so the pumps must come back in exactly
            // this order.
            Assert.Equal(new[] { "City Council", "Water Board" }, pumps.Select(p => p.organization).ToArray());

            List<Tank> tanks;
            Assert.True(new TankService("ops", "secret", baseUrl.TrimEnd('/')).Get(out tanks).IsSuccessStatusCode);
            Assert.Equal(4.5, tanks.Single().devices.Single().scale.value4096);
            Assert.Equal(new[] { 1001, 1002 }, tanks.Single().pumpList.ToArray());

            // With a wrong password the call returns 401, and the out list is set to an empty list
            // rather than null, because Assert.Empty rejects null.
            Assert.Equal(HttpStatusCode.Unauthorized, new PumpService("ops", "wrong", baseUrl.TrimEnd('/')).Get(out pumps).StatusCode);
            Assert.Empty(pumps);
        }

        [Fact]
        public void DevicesAndSlaves()
        {
            DeviceService devices = new DeviceService("tok", baseUrl);
            Dictionary<string, string[]> errors;
            // Zulu is created before Alpha, so the later name order comes from the service and not
            // from insertion.
            Assert.True(devices.Create(new UpdateDevice { IMEI = "111", Name = "Zulu" }, out errors).IsSuccessStatusCode);
            Assert.True(devices.Create(new UpdateDevice { IMEI = "222", Name = "Alpha", DeviceTypeID = 2 }, out errors).IsSuccessStatusCode);

            // A device without a Name is refused with 400, and the errors come back keyed by field
            // name with their messages.
            var refused = devices.Create(new UpdateDevice { IMEI = "333" }, out errors);
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Equal(new[] { "The Name field is required." }, errors["Name"]);

            List<Device> list;
            devices.Get(out list);
            Assert.Equal(new[] { "Alpha", "Zulu" }, list.Select(d => d.Name).ToArray());
            // Filtering by IMEI "111" must match exactly one device, which Single checks.
            devices.Get(new DeviceFilter { IMEI = "111" }, out list);
            Device zulu = list.Single();
            // Update finds the device by DeviceID; the IMEI is sent again alongside it.
            Assert.True(devices.Update(new UpdateDevice { DeviceID = zulu.ID, IMEI = "111", Name = "Zulu 2" }, out errors).IsSuccessStatusCode);
            Device read;
            devices.Get(zulu.ID, out read);
            Assert.Equal("Zulu 2", read.Name);

            Assert.Equal(new[] { "Deragger", "Logger" }, devices.GetDeviceTypes().Select(t => t.Name).ToArray());
            Assert.Equal("North", devices.GetCategories().Single().Items.First().Name);

            SlaveService slaves = new SlaveService("tok", baseUrl);
            Assert.True(slaves.Create(new UpdateSlave { DeviceID = zulu.ID, SlaveID = "1", Name = "Well", LevelMax = 300 }, out errors).IsSuccessStatusCode);
            Assert.True(slaves.Update(new UpdateSlave { DeviceID = zulu.ID, SlaveID = "1", Name = "Well", LevelMax = 350 }, out errors).IsSuccessStatusCode);
            Slave slave;
            slaves.Get(zulu.ID, "1", out slave);
            Assert.Equal(350, slave.LevelMax);
            devices.Get(zulu.ID, out read);
            // After slave "1" is created, the device's SlaveIdentifiers reads "1".
            Assert.Equal("1", read.SlaveIdentifiers);
            Assert.True(slaves.Delete(new SlaveDeleteModel { DeviceID = zulu.ID, SlaveID = "1" }, out errors).IsSuccessStatusCode);
            // Once the slave is deleted, Get answers 404 and sets the out slave to null.
            Assert.Equal(HttpStatusCode.NotFound, slaves.Get(zulu.ID, "1", out slave).StatusCode);
            Assert.Null(slave);

            // DeviceID 99 names no device, so creation fails with 400 and an error keyed DeviceID.
            Assert.Equal(HttpStatusCode.BadRequest, slaves.Create(new UpdateSlave { DeviceID = 99, SlaveID = "1" }, out errors).StatusCode);
            Assert.Contains("DeviceID", errors.Keys);
        }

        [Fact]
        public void AnErrorPageComesBackAsTheResponse()
        {
            string page = "http://127.0.0.1:" + StandIn.FreePort() + "/";
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(page);
                server.Start();
                // The background thread answers every request with a 500 HTML page. GetContext
                // throws once the using block disposes the listener, and the empty catch ends the
                // thread quietly.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = server.GetContext();
                            byte[] body = Encoding.ASCII.GetBytes("<html><body>Internal Server Error</body></html>");
                            context.Response.StatusCode = 500;
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();

                Dictionary<string, string[]> errors;
                DeviceService devices = new DeviceService("tok", page);
                // Each call must return the 500 response as its result rather than throw on a body
                // that is not JSON.
                Assert.Equal(HttpStatusCode.InternalServerError, devices.Create(new UpdateDevice { IMEI = "1", Name = "A" }, out errors).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, devices.Update(new UpdateDevice { DeviceID = 1, IMEI = "1", Name = "A" }, out errors).StatusCode);
                SlaveService slaves = new SlaveService("tok", page);
                Assert.Equal(HttpStatusCode.InternalServerError, slaves.Create(new UpdateSlave { DeviceID = 1, SlaveID = "1" }, out errors).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, slaves.Update(new UpdateSlave { DeviceID = 1, SlaveID = "1" }, out errors).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, slaves.Delete(new SlaveDeleteModel { DeviceID = 1, SlaveID = "1" }, out errors).StatusCode);
            }
        }

        [Fact]
        public void UpdateStationCreatesThenUpdates()
        {
            WriteInfoFile(baseUrl, 25);
            Device station = new Device { IMEI = "356938035643809", Name = "Station 9", DeviceTypeID = 1 };
            SlaveModel well = new SlaveModel { SlaveID = "3", Name = "Wet well", LevelMax = 250 };
            Dictionary<string, string[]> errors;

            UpdateStation update = new UpdateStation(KEY);
            Assert.True(update.Update(station, well, out errors).IsSuccessStatusCode);
            station.Name = "Station 9B";
            well.LevelMax = 275;
            // A second, new UpdateStation sends the changed name and LevelMax for the same IMEI.
            Assert.True(new UpdateStation(KEY).Update(station, well, out errors).IsSuccessStatusCode);

            List<Device> found;
            new DeviceService("tok", baseUrl).Get(new DeviceFilter { IMEI = "356938035643809" }, out found);
            // Single proves the second call changed the existing device instead of adding another
            // one with the same IMEI.
            Assert.Equal("Station 9B", found.Single().Name);
            // The stored ClientReference equals the IMEI that was sent.
            Assert.Equal("356938035643809", found.Single().ClientReference);
            Slave slave;
            new SlaveService("tok", baseUrl).Get(found.Single().ID, "3", out slave);
            Assert.Equal(275, slave.LevelMax);

            // A station the service refuses gives its validation errors.
            Device nameless = new Device { IMEI = "42" };
            // A device without a Name comes back as 400, with the validation errors passed through
            // under the key Name.
            Assert.Equal(HttpStatusCode.BadRequest, new UpdateStation(KEY).Update(nameless, well, out errors).StatusCode);
            Assert.Contains("Name", errors.Keys);
        }
    }
}
