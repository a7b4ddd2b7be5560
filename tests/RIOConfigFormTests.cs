/*
 * Drives the RIOConfig main window on a UI thread and reads its private controls by field name
 * once it has loaded. The first test checks the tab titles, the disabled command-window menu and
 * the item counts of the combos filled at load. The second writes a RioVfdMode.csv and sets a
 * German culture before loading, then calls the private PID collector by reflection. The third
 * sends Read Manual through a BROWSER command that copies the guide into a temp folder; finally
 * blocks remove the file, folder and variable.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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
                // global:: starts the name lookup at the root namespace, so RIOConfig cannot bind
                // to a like-named namespace under PrinoZa.
                using (var form = new global::RIOConfig.RIOConfig())
                {
                    form.Show();
                    // The form is shown and given time to run its load before any control is read.
                    Pump(200);

                    TabControl tabs = Field<TabControl>(form, "tabRIOConfiguration");
                    Assert.Equal(new[] { "Search", "Firmware", "Inputs", "Outputs", "Network", "Watchdog", "VFD/PID" },
                        tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                    Assert.Equal("Search for RIO", Field<Button>(form, "buttonSearch").Text);
                    Assert.False(Field<ToolStripMenuItem>(form, "commandWindowToolStripMenuItem").Enabled);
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
                    // Twenty combos sit alongside ten active-delay boxes; input 9's combo offers
                    // 29 choices.
                    Assert.Equal(20, inputCombos.Count);
                    Assert.Equal(29, ((ComboBox)inputs.Controls["comboBoxInput9"]).Items.Count);
                    Assert.Equal(10, inputs.Controls.OfType<MaskedTextBox>().Count(m => m.Name.StartsWith("maskedTextBoxActiveDelay")));
                    // An item of either kind, given itself, is selected.
                    ComboBox parity = Field<ComboBox>(form, "comboBoxModbusRTUParity");
                    parity.SelectedItem = parity.Items[2];
                    Assert.Equal(2, parity.SelectedIndex);
                    // The polarity combo is found by the type of its first item rather than by its
                    // name.
                    ComboBox polarity = inputCombos.First(c => c.Items[0] is PrinoZa.RIO.RIOInputOutputComboPolarityItem);
                    polarity.SelectedItem = polarity.Items[1];
                    Assert.Equal(1, polarity.SelectedIndex);
                    var outputs = Field<TableLayoutPanel>(form, "tableLayoutPanelOutputControls");
                    Assert.Equal(14, outputs.Controls.OfType<ComboBox>().Count());
                    // Output 6's combo lists 110 choices.
                    Assert.Equal(110, ((ComboBox)outputs.Controls["comboBoxOutput6"]).Items.Count);
                }
            });
        }

        [Fact]
        public void VfdModesFromTheFileAndACoefficientTypedWithAComma()
        {
            // The file goes where the form reads it during load; the finally block deletes it, so
            // the first test still sees only the built-in list.
            string csv = Path.Combine(PrinoZa.FileUtils.LocalAppFiles.GetRIOAppFilesLocation(), "RioVfdMode.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(csv));
            File.WriteAllText(csv, "5,Extra drive\n");
            try
            {
                RunOnUiThread(() =>
                {
                    // Culture is per thread, so it is set on the thread that builds the form;
                    // de-DE makes the comma the decimal separator.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    using (var form = new global::RIOConfig.RIOConfig())
                    {
                        form.Show();
                        Pump(100);
                        // The file's modes follow the built-in ones.
                        Assert.Equal(new[] { "Disabled", "Allen Bradley PowerFlex", "Extra drive" },
                            Field<ComboBox>(form, "comboBoxVfdMode").Items.Cast<object>().Select(i => i.ToString()).ToArray());

                        // The device reads coefficients with a point, whatever the PC's culture.
                        Field<MaskedTextBox>(form, "maskedTextBoxPIDProportionalCoeff").Text = "0,5";
                        // Reflection writes the method's out values back into args, so args[0]
                        // holds the RioVfdPIDInfo after Invoke.
                        object[] args = { null, null };
                        form.GetType().GetMethod("CollectVfdPIDSettingsFromGUI", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
                        Assert.Equal("0.5", ((PrinoZa.RIO.RioVfdPIDInfo)args[0]).PCoefficient);
                    }
                });
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void ReadManualHandsTheGuideToTheOpener()
        {
            // xdg-open runs BROWSER when no desktop is known; here it copies what it is given.
            string folder = Path.Combine(Path.GetTempPath(), "manual" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The opener replaces %s with the manual's path, so the command copies the guide into
            // the new folder.
            Environment.SetEnvironmentVariable("BROWSER", "cp %s " + folder);
            try
            {
                RunOnUiThread(() =>
                {
                    using (var form = new global::RIOConfig.RIOConfig())
                    {
                        form.Show();
                        Pump(100);
                        // The handler must raise no dialog.
                        Assert.Empty(ClosingDialogs(form, () => Call(form, "readManualToolStripMenuItem_Click", null, EventArgs.Empty)));
                    }
                });
                string copy = Path.Combine(folder, "RIOUserGuide.pdf");
                // The copy happens outside the test's thread, so the file is polled up to 100
                // times at 100 ms, about ten seconds.
                for (int i = 0; i < 100 && !File.Exists(copy); i++)
                {
                    Thread.Sleep(100);
                }
                // A PDF begins with "%PDF", so a match shows the copied file is the guide.
                Assert.StartsWith("%PDF", File.ReadAllText(copy));
            }
            finally
            {
                // Clearing BROWSER keeps it from reaching later tests.
                Environment.SetEnvironmentVariable("BROWSER", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
