/*
 * Opens a serial port to a StandIn started from the RIO device script and builds the
 * CommandWindows form on an STA thread. It fills the form's private command and value boxes by
 * reflection, invokes the Send click handler directly and reads the reply box. A second send with
 * an empty value checks that the new exchange is added below the first.
 */
using System.Windows.Forms;
using PrinoZa.SerialIO;
using Xunit;
using static PrinoZa.Tests.FormTestHelper;

namespace PrinoZa.Tests
{
    /// <summary>
    /// P13: the command window sends a typed console command to the RIO and shows the reply.
    /// </summary>
    public class CommandWindowsTests
    {
        [Fact]
        public void SendShowsTheReply()
        {
            using (StandIn rio = new StandIn("rio-device/rio_device.py", "--serial 321"))
            using (SerialPortIo portIO = SerialPortIo.OpenPort(new SerialPortConfig(rio.PortName, 115200), 3, null))
            {
                RunOnUiThread(() =>
                {
                    using (var window = new global::RIOConfig.CommandWindows(portIO))
                    {
                        window.Show();
                        Field<TextBox>(window, "textBoxCommand").Text = "configuration modbusTcpPort1";
                        Field<TextBox>(window, "textBoxValue").Text = "1503";
                        Call(window, "buttonSend_Click", null, null);
                        string reply = Field<TextBox>(window, "textBoxReply").Text;
                        Assert.Contains("> configuration modbusTcpPort1 1503", reply);
                        // The search starts at the first newline, so the echoed command line
                        // cannot be what matches 1503; the value must appear again in the reply
                        // text.
                        Assert.Contains("1503", reply.Substring(reply.IndexOf('\n')));
                        Assert.DoesNotContain("Command failed", reply);
                        Field<TextBox>(window, "textBoxCommand").Text = "uptime";
                        Field<TextBox>(window, "textBoxValue").Text = "";
                        Call(window, "buttonSend_Click", null, null);
                        // The leading newline shows the second exchange is appended on a new line
                        // after the first, not written over it.
                        Assert.Contains("\n> uptime", Field<TextBox>(window, "textBoxReply").Text);
                    }
                });
            }
        }
    }
}
