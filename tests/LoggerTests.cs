/*
 * Writes logger .DAT files into a per-test folder with DatFileWriter, sometimes with a matching
 * register XML, and checks what LogFileInformation reads from them. The usual order is
 * ExtractFileInformation for the header and block count, then CreateDATFileDaysCollection to index
 * blocks by day, then DecodeDataBlocks between two day positions under a DatFileFilter. Other
 * cases cover a version-1 file with two point-list blocks, a STATS file, bad CRCs, a duplicated
 * point and the text form of a register list.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrinoZa.KeyPadAndLogger;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// L1: logger .DAT and STATS files, written by the test itself.
    /// </summary>
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test its own folder,
        /// which Dispose deletes with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dat" + Guid.NewGuid().ToString("N"));
        private static readonly DateTime T0 = new DateTime(2024, 3, 15, 23, 58, 0);

        public LoggerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Path0(string name)
        {
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// Serializes three registers as "&lt;slaveId&gt;.XML" in the folder; the version-0 test
        /// expects the decoder to find 0.XML beside the .DAT. Scale 0.1 turns raw 123 into 12.3,
        /// INT16 turns 65535 into -1, and Running is the 0/1 value that the WhenRunningOnly filter
        /// reads.
        /// </summary>
        private void WriteXml(int slaveId)
        {
            ModbusRegisterList list = new ModbusRegisterList();
            list.RegisterList.Add(new ModbusRegisterInformation(100, 3, "Average Current", "A", 0.1f, 0f, "UINT16") { Decode = true });
            list.RegisterList.Add(new ModbusRegisterInformation(101, 3, "Running", "", 1f, 0f, "UINT16") { Decode = true });
            list.RegisterList.Add(new ModbusRegisterInformation(102, 3, "Temperature", "C", 1f, 0f, "INT16") { Decode = true });
            using (StreamWriter writer = new StreamWriter(Path0(slaveId + ".XML")))
            {
                new XmlSerializer(typeof(ModbusRegisterList)).Serialize(writer, list);
            }
        }

        [Fact]
        public void Version0FileDecodesToCsvChartPointsAndDays()
        {
            WriteXml(0);
            // The first block lists the register numbers rather than data, so three data blocks
            // follow. Starting at 23:58 puts the third block at 00:00 the next day, which gives
            // two days.
            new DatFileWriter(0, 3).Block(T0, 100, 101, 102)
                .Block(T0, 123, 1, 65535).Block(T0.AddMinutes(1), 45, 0, 20).Block(T0.AddMinutes(2), 67, 1, 21)
                .Write(Path0("A.DAT"));

            LogFileInformation info = new LogFileInformation(Path0("A.DAT"));
            info.ExtractFileInformation();
            Assert.True(info.IsValid, info.ErrorMessage);
            Assert.Equal(3, info.NumberOfBlocks);
            Assert.Equal(T0, info.StartTime);
            Assert.Equal(T0.AddMinutes(2), info.LastTime);
            Assert.Equal(Path0("0.XML"), info.DecodeDataXMLFileName);

            info.CreateDATFileDaysCollection();
            Assert.Equal(2, info.DailyBlockPositionCollection.Count);
            DecodeBlockPos first = info.GetDailyBlockPosition(T0.Date.ToString());
            DecodeBlockPos second = info.GetDailyBlockPosition(T0.Date.AddDays(1).ToString());
            // The first day holds two blocks, yet End is one block length after Start, so End
            // marks where the day's last block begins.
            Assert.Equal(first.Start + info.DataBlockLength, first.End);

            DecodedDatFileData data;
            // Decoding from the first day's start to the second day's start yields all three rows,
            // so the block at the end position is included.
            info.DecodeDataBlocks(first.Start, second.Start, out data, LogFileInformation.X_AXIS_TYPE.DateTime, new DatFileFilter(DATFileFilterType.ShowAll));
            // Units appear in parentheses only when non-empty, and every field, the last one too,
            // ends with a comma.
            Assert.Equal(new[] { "Timestamp,Average Current (A),Running,Temperature (C),", "2024-03-15 23:58:00,12.3,1,-1,",
                "2024-03-15 23:59:00,4.5,0,20,", "2024-03-16 00:00:00,6.7,1,21," }, data.DecodedCSVDataCollection.ToArray());
            Assert.Equal(3, data.DecodedCurrentCollection.Count);

            // Running is 0 at 23:59, so that row's 4.5 is dropped; the threshold filter at 5 drops
            // the same row by its value.
            info.DecodeDataBlocks(first.Start, second.Start, out data, LogFileInformation.X_AXIS_TYPE.DateTime, new DatFileFilter(DATFileFilterType.WhenRunningOnly));
            Assert.Equal(new[] { 12.3, 6.7 }, data.DecodedCurrentCollection.Select(p => Math.Round(p.YValues[0], 1)).ToArray());
            info.DecodeDataBlocks(first.Start, second.Start, out data, LogFileInformation.X_AXIS_TYPE.DateTime, new DatFileFilter(DATFileFilterType.ExcludeDataBelowThreshold, 5));
            Assert.Equal(new[] { 12.3, 6.7 }, data.DecodedCurrentCollection.Select(p => Math.Round(p.YValues[0], 1)).ToArray());
        }

        [Fact]
        public void FileWithOneDataBlockHasData()
        {
            // One register: the first block names register 7 and the only data block holds 42. A
            // file with a single data block must still report that block's time as LastTime.
            new DatFileWriter(0, 1).Block(T0, 7).Block(T0, 42).Write(Path0("One.DAT"));
            LogFileInformation info = new LogFileInformation(Path0("One.DAT"));
            info.ExtractFileInformation();
            Assert.True(info.IsValid, info.ErrorMessage);
            Assert.Equal(1, info.NumberOfBlocks);
            Assert.Equal(T0, info.LastTime);
        }

        [Fact]
        public void Version1FileSkipsBothPointListBlocks()
        {
            WriteXml(5);
            // Version 1 lists register/function pairs across two point-list blocks, the second
            // padded with 0,0. Both blocks are skipped, leaving four data blocks, and the pad
            // appears as register 0 in RegistersCollection.
            new DatFileWriter(1, 4, 5).Block(T0, 100, 3, 101, 3).Block(T0, 102, 3, 0, 0)
                .Block(T0, 10, 1, 30, 0).Block(T0.AddMinutes(1), 20, 1, 31, 0).Block(T0.AddMinutes(2), 30, 1, 32, 0).Block(T0.AddMinutes(3), 40, 0, 33, 0)
                .Write(Path0("V1.DAT"));

            LogFileInformation info = new LogFileInformation(Path0("V1.DAT"));
            info.ExtractFileInformation();
            Assert.True(info.IsValid, info.ErrorMessage);
            Assert.Equal(4, info.NumberOfBlocks);
            Assert.Equal(T0, info.StartTime);
            Assert.Equal(T0.AddMinutes(3), info.LastTime);
            Assert.Equal("04030201080706050C0B0A09", info.SerialNumber);
            Assert.Equal(new[] { 100, 101, 102, 0 }, info.RegistersCollection.Keys.ToArray());
        }

        [Fact]
        public void StatsFileDecodesEveryRecord()
        {
            // Each of the three hourly blocks holds 11 values, v + 100·h. So the first field of
            // row 0 is 1 and the eleventh field of row 2 is 11 + 200 = 211.
            var writer = new DatFileWriter(2, 11, 1, "STATS");
            for (int h = 0; h < 3; h++)
            {
                writer.Block(T0.AddHours(h), Enumerable.Range(1, 11).Select(v => v + 100 * h).ToArray());
            }
            writer.Write(Path0("S.DAT"));

            LogFileInformation info = new LogFileInformation(Path0("S.DAT"));
            info.ExtractFileInformation();
            Assert.True(info.IsSTATSFile);
            Assert.Equal(3, info.NumberOfBlocks);
            Assert.Equal(T0, info.StartTime);
            var rows = info.DecodeStatsFileRaw();
            Assert.Equal(new[] { T0, T0.AddHours(1), T0.AddHours(2) }, rows.Select(r => r.Timestamp).ToArray());
            Assert.Equal(1, rows[0].Current);
            Assert.Equal(211, rows[2].AvMeasuredFlow);
        }

        [Fact]
        public void BadCrcsDuplicatePointsAndMissingXml()
        {
            // A block with a bad CRC is left out of the CSV; the others decode as raw values
            // when there is no decoding file.
            new DatFileWriter(0, 1).Block(T0, 300).Block(T0, 1).Block(T0.AddMinutes(1), 2).Corrupt().Block(T0.AddMinutes(2), 3)
                .Write(Path0("Raw.DAT"));
            LogFileInformation raw = new LogFileInformation(Path0("Raw.DAT"));
            raw.ExtractFileInformation();
            Assert.True(raw.IsValid, raw.ErrorMessage);
            Assert.Equal(string.Empty, raw.DecodeDataXMLFileName);
            raw.CreateDATFileDaysCollection();
            DecodeBlockPos day = raw.GetDailyBlockPosition(T0.Date.ToString());
            DecodeBlockPos nextDay = raw.GetDailyBlockPosition(T0.Date.AddDays(1).ToString());
            DecodedDatFileData data;
            raw.DecodeDataBlocks(day.Start, nextDay.Start, out data, LogFileInformation.X_AXIS_TYPE.DateTime, new DatFileFilter(DATFileFilterType.ShowAll));
            // With no XML the heading is the raw register number and values are unscaled; the
            // 23:59 block, marked by Corrupt, is absent.
            Assert.Equal(new[] { "Timestamp,Raw value register 300,", "2024-03-15 23:58:00,1,", "2024-03-16 00:00:00,3," },
                data.DecodedCSVDataCollection.ToArray());

            // A spoilt header.
            byte[] bytes = File.ReadAllBytes(Path0("Raw.DAT"));
            // Flipping the low bit of byte 8 changes header content but not its stored CRC, so the
            // header check fails.
            bytes[8] ^= 1;
            File.WriteAllBytes(Path0("BadHeader.DAT"), bytes);
            LogFileInformation badHeader = new LogFileInformation(Path0("BadHeader.DAT"));
            badHeader.ExtractFileInformation();
            Assert.False(badHeader.IsValid);
            Assert.Equal("Bad CRC on header block", badHeader.ErrorMessage);

            // The same point listed twice.
            new DatFileWriter(1, 4).Block(T0, 100, 3, 100, 3).Block(T0, 101, 3, 102, 3).Block(T0, 1, 2, 3, 4).Write(Path0("Twice.DAT"));
            LogFileInformation twice = new LogFileInformation(Path0("Twice.DAT"));
            twice.ExtractFileInformation();
            Assert.False(twice.IsValid);
        }

        [Fact]
        public void RegisterListAsText()
        {
            ModbusRegisterList list = new ModbusRegisterList();
            foreach (int register in new[] { 100, 101, 102, 200, 300 })
            {
                list.RegisterList.Add(new ModbusRegisterInformation(register, register == 200 ? 4 : 3, "r", "", 1f, 0f, "UINT16"));
            }
            // Consecutive registers on the same function collapse into a range. 100–102 on
            // function 3 give "100-102f3;", 200 on function 4 stands alone, and 300 is not next to
            // 102, so it starts a new entry.
            Assert.Equal("100-102f3;200f4;300f3;", list.PointsAsString());
        }
    }
}
