/*
 * Exercises the file helpers against a temporary folder made for each test and deleted in Dispose.
 * It covers recursive folder copy with overwrite and clearing read-only flags, choosing a free or
 * unlocked file name by inserting a counter in braces, and replacing invalid characters in names
 * and paths. It also checks the fixed app-files folders under the local application data folder,
 * several of which must exist after they are asked for.
 */
using System;
using System.IO;
using PrinoZa.FileUtils;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// L11: copying folders, file naming and the app-files folders.
    /// </summary>
    public class FileUtilsTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "PrinoZaFileUtils" + Guid.NewGuid().ToString("N"));

        public FileUtilsTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void CopyDirCopiesFilesAndSubfoldersAndOverwrites()
        {
            string source = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(source, "sub", "deeper"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "A");
            File.WriteAllText(Path.Combine(source, "sub", "deeper", "b.txt"), "B");
            string target = Path.Combine(root, "dst");
            Directory.CreateDirectory(target);
            // An older file already at the target checks that Copy overwrites it rather than
            // skipping it or throwing.
            File.WriteAllText(Path.Combine(target, "a.txt"), "old");

            CopyDir.Copy(source, target);
            // Marked read-only after the copy, so SetFileAttribute.Normal, given only the folder,
            // must reach the file inside it to clear the flag.
            File.SetAttributes(Path.Combine(target, "a.txt"), FileAttributes.ReadOnly);
            SetFileAttribute.Normal(target);
            Assert.False(File.GetAttributes(Path.Combine(target, "a.txt")).HasFlag(FileAttributes.ReadOnly));

            Assert.Equal("A", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(target, "sub", "deeper", "b.txt")));
        }

        [Fact]
        public void UnusedAndNonLockedNamesCountUpPastTakenFiles()
        {
            string intended = Path.Combine(root, "report.csv");
            Assert.Equal(intended, FileNamingCheck.GetUnusedFileName(intended));

            File.WriteAllText(intended, "x");
            File.WriteAllText(Path.Combine(root, "report{0}.csv"), "x");
            // With report.csv and report{0}.csv both taken, the counter moves on to {1}; the
            // counter goes in braces just before the extension.
            Assert.Equal(Path.Combine(root, "report{1}.csv"), FileNamingCheck.GetUnusedFileName(intended));

            // An existing file that nobody holds open may be reused.
            Assert.Equal(intended, FileNamingCheck.GetNonLockedFileName(intended));
            // FileShare.None locks the file against other openers, so the next name,
            // report{0}.csv, is returned: it exists but nothing holds it open.
            using (new FileStream(intended, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Equal(Path.Combine(root, "report{0}.csv"), FileNamingCheck.GetNonLockedFileName(intended));
            }
        }

        [Fact]
        public void SanitizeReplacesInvalidCharacters()
        {
            Assert.Equal("a_b", FileNamingCheck.SanitizeFileName("a/b"));
            // The second argument picks the replacement character; the call above shows the
            // default is an underscore.
            Assert.Equal("a-b", FileNamingCheck.SanitizeFileName("a\0b", '-'));
            // In a path the separator is kept and only the null character is replaced.
            Assert.Equal("dir/x_y", FileNamingCheck.SanitizePathName("dir/x\0y"));
        }

        [Fact]
        public void AppFilesFoldersLieUnderLocalApplicationData()
        {
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Each tool has its own fixed folder names below LocalApplicationData.
            Assert.Equal(Path.Combine(local, "Lorlaro Controls Ltd", "RIO Configuration Tool"), LocalAppFiles.GetRIOAppFilesLocation());
            Assert.Equal(Path.Combine(local, "Lorlaro Controls Ltd", "Deragger Configuration Tool", "Data Logger Archive"), LocalAppFiles.GetLoggerArchiveFolder());
            // Asking for the archive folder also leaves it existing on disk.
            Assert.True(Directory.Exists(LocalAppFiles.GetLoggerArchiveFolder()));

            // Serial 42 appears zero-padded as SN00042 after the name and device number, and a
            // subfolder named with today's date in dd-MMM-yyyy form is added below it.
            string docs = LocalAppFiles.GetDeraggerDocumentationFolder(PrinoZa.DeviceUtils.DeviceID.DeraggerLite, 42, "2", "Pump 3", true);
            Assert.Equal(Path.Combine(local, "Lorlaro Controls Ltd", "Deragger Configuration Tool", "Site Documentation", "DeraggerLite",
                "Pump 3 [Device 2] [SN00042]", DateTime.Now.ToString("dd-MMM-yyyy")), docs);
            Assert.True(Directory.Exists(docs));

            // The DTC's site documentation lies under its tool's folder too.
            Assert.Equal(Path.Combine(LocalAppFiles.GetVelviriaDTCSiteDocumentationFolder(), "Well [Device 1] [SN00007]", DateTime.Now.ToString("dd-MMM-yyyy")),
                LocalAppFiles.GetVelviriaDocumentationFolder(PrinoZa.DeviceUtils.DeviceID.VelviriaDTM, 7, "1", "Well", false));
        }
    }
}
