/*
 * Drives the main RIO configuration form on an STA thread. A file drop of two firmware images,
 * their MD5 files and a text file is delivered by invoking the tab's DragDrop handler directly,
 * while a timer closes the message boxes that appear and collects their text. The test then reads
 * the form's private file grid, expecting only firmware images with the newest version first, and
 * checks which files reached the RIO app-files folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoZa.FileUtils;
using Xunit;
using static PrinoZa.Tests.FormTestHelper;

namespace PrinoZa.Tests
{
    /// <summary>
    /// P11: firmware files dropped on the Firmware tab are copied and listed newest first.
    /// </summary>
    public class FirmwareFormTests
    {
        [Fact]
        public void DroppedFilesAreCopiedAndListedNewestFirst()
        {
            string source = Path.Combine(Path.GetTempPath(), "drop" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(source);
            string target = LocalAppFiles.GetRIOAppFilesLocation();
            // Removing the app-files folder first keeps firmware left by earlier runs out of the
            // grid.
            if (Directory.Exists(target))
            {
                Directory.Delete(target, true);
            }
            FirmwareTests.WriteFirmware(source, "RF_03125", 16);
            FirmwareTests.WriteFirmware(source, "RF_03127", 16);
            File.WriteAllText(Path.Combine(source, "readme.txt"), "not firmware");

            RunOnUiThread(() =>
            {
                using (var form = new global::RIOConfig.RIOConfig())
                {
                    form.Show();
                    // Gives the form's queued start-up work time to run before the drop.
                    Pump(100);
                    var drop = new DataObject(DataFormats.FileDrop, Directory.GetFiles(source));
                    var texts = ClosingDialogs(form, () => Call(form, "tabPageRIOFirmware_DragDrop", null,
                        new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All)));
                    Assert.Contains(texts, t => t.Contains("Files Copied OK !"));

                    DataGridView grid = Field<DataGridView>(form, "dataGridViewFiles");
                    Assert.Equal(new[] { "RF_03127.GALNOZO_2", "RF_03125.GALNOZO_2" },
                        grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
                    // From RF_03127 the two digits after RF_ give the hardware revision 03, and
                    // the remaining digits 1, 2 and 7 form the version 1.2.7.
                    Assert.Equal("03", grid.Rows[0].Cells[1].Value);
                    Assert.Equal("1.2.7", grid.Rows[0].Cells[2].Value);
                }
            });
            Assert.True(File.Exists(Path.Combine(target, "RF_03127_MD5.MD5_2")));
            // The MD5 file is copied along with its image, but the text file is not.
            Assert.False(File.Exists(Path.Combine(target, "readme.txt")));
            Directory.Delete(source, true);
            Directory.Delete(target, true);
        }
    }
}
