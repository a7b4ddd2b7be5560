using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static PrinoZa.Tests.FormTestHelper;

namespace PrinoZa.Tests
{
    /// <summary>
    /// P1: the main window is built and its load fills every combo. P14: Read Manual.
    /// </summary>
    public class RIOConfigFormTests
    {
        [Fact]
        public void LoadFillsTheTabsMenusAndCombos()
        {
            RunOnUiThread(() =>
            {
                using (var form = new global::RIOConfig.RIOConfig())
                {
                    form.Show();
                    Pump(200);

                    TabControl tabs = Field<TabControl>(form, "tabRIOConfiguration");
                    Assert.Equal(new[] { "Search", "Firmware", "Inputs", "Outputs", "Network", "Watchdog", "VFD/PID" },
                        tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                    Assert.Equal("Search for RIO", Field<Button>(form, "buttonSearch").Text);
                    Assert.False(Field<ToolStripMenuItem>(form, "commandWindowToolStripMenuItem1").Enabled);
                    Assert.NotNull(Field<TabPage>(form, "tabPageSearch").BackgroundImage);

                    Assert.Equal(8, Field<ComboBox>(form, "comboBoxTcpWatchdogMode").Items.Count);
                    Assert.Equal(7, Field<ComboBox>(form, "comboBoxModbusRTUBaudrate").Items.Count);
                    Assert.Equal(3, Field<ComboBox>(form, "comboBoxModbusRTUParity").Items.Count);
                    Assert.Equal(2, Field<ComboBox>(form, "comboBoxModbusErrorMode").Items.Count);
                    Assert.Equal(3, Field<ComboBox>(form, "comboBoxPIDFeedbackAddress").Items.Count);
                    // Not connected and no RioVfdMode.csv: the five built-in modes.
                    Assert.Equal(5, Field<ComboBox>(form, "comboBoxVfdMode").Items.Count);
                    Assert.Equal(2, Field<ComboBox>(form, "comboBoxDHCPClient").Items.Count);
                    Assert.Equal(2, Field<ComboBox>(form, "comboBoxPortEnabled05").Items.Count);

                    var inputs = Field<TableLayoutPanel>(form, "tableLayoutPanelInputControls");
                    var inputCombos = inputs.Controls.OfType<ComboBox>().ToList();
                    Assert.Equal(20, inputCombos.Count);
                    Assert.Equal(29, ((ComboBox)inputs.Controls["comboBoxInput9"]).Items.Count);
                    Assert.Equal(10, inputs.Controls.OfType<MaskedTextBox>().Count(m => m.Name.StartsWith("maskedTextBoxActiveDelay")));
                    var outputs = Field<TableLayoutPanel>(form, "tableLayoutPanelOutputControls");
                    Assert.Equal(14, outputs.Controls.OfType<ComboBox>().Count());
                    Assert.Equal(110, ((ComboBox)outputs.Controls["comboBoxOutput6"]).Items.Count);
                }
            });
        }

        [Fact]
        public void ReadManualHandsTheGuideToTheOpener()
        {
            // xdg-open runs BROWSER when no desktop is known; here it copies what it is given.
            string folder = Path.Combine(Path.GetTempPath(), "manual" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("BROWSER", "cp %s " + folder);
            try
            {
                RunOnUiThread(() =>
                {
                    using (var form = new global::RIOConfig.RIOConfig())
                    {
                        form.Show();
                        Pump(100);
                        Assert.Empty(ClosingDialogs(form, () => Call(form, "readManualToolStripMenuItem_Click", null, EventArgs.Empty)));
                    }
                });
                string copy = Path.Combine(folder, "RIOUserGuide.pdf");
                for (int i = 0; i < 100 && !File.Exists(copy); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.StartsWith("%PDF", File.ReadAllText(copy));
            }
            finally
            {
                Environment.SetEnvironmentVariable("BROWSER", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
