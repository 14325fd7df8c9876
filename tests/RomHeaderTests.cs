/*
 * Tests a SNES ROM header reader through both the Form1 window and SnesKit.RomDump, using small
 * ROM images built in memory by Roms. WindowTests writes each image to a temporary file and places
 * its path in the form's private rompath field. It then clicks the private Analizar button by
 * reflection and compares the list's value column with expected text. Dialogs are closed by a
 * timer so that modal message boxes do not block the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SNES_ROM_Header_Dumper___Renmenex.com;
using Xunit;

namespace RomHeaderTests
{
    static class Roms
    {
        // A ROM image of romBytes bytes after an optional 512-byte copier header, with the internal
        // header written at headerAt (a cartridge offset) and a checksum pair that XORs to 0xFFFF.
        public static byte[] Build(int romBytes, bool copierHeader, int headerAt, string title, params byte[] fields)
        {
            int skip = copierHeader ? 512 : 0;
            // Zero-filled, so every byte outside the header stays 0.
            var data = new byte[skip + romBytes];
            int at = skip + headerAt;
            // The title is space-padded to 21 bytes, which is why expected names carry trailing
            // spaces.
            Encoding.ASCII.GetBytes(title.PadRight(21)).CopyTo(data, at);
            fields.CopyTo(data, at + 21);
            // Per the SNES header layout, the checksum complement sits at offset 28 and the
            // checksum at offset 30.
            BitConverter.GetBytes((ushort)0xEDCB).CopyTo(data, at + 28);
            BitConverter.GetBytes((ushort)0x1234).CopyTo(data, at + 30);
            return data;
        }

        public static byte[] LoRom()
        {
            // A 1 MB image with no copier header; ROM size 0x0A is expected as 8Mbit (1 << 10 KB),
            // and RAM size 0x03 as 64 KBits (8 KB).
            return Build(1 << 20, false, 0x7FC0, "SUPER TEST GAME", 0x30, 0x02, 0x0A, 0x03, 0x01, 0x33, 0x01);
        }

        public static byte[] CopierHiRom()
        {
            // A 2 MB image with a copier header puts the 0xFFC0 header at file offset 0x101C0.
            return Build(2 << 20, true, 0xFFC0, "HIROM TEST", 0x31, 0x35, 0x0B, 0x05, 0x02, 0xB4, 0x0A);
        }

        // A 32 KB LoROM image whose checksum pair does not match, so both probes fail.
        public static byte[] SmallRomWithBadChecksum()
        {
            byte[] data = Build(0x8000, false, 0x7FC0, "SMALL TEST", 0x20, 0x00, 0x08, 0x00, 0x01, 0x33, 0x00);
            // Flipping the low bit of the checksum's low byte breaks the 0xFFFF XOR pair.
            data[0x7FC0 + 30] ^= 1;
            return data;
        }
    }

    public class WindowTests
    {
        static FieldInfo Field(string name)
        {
            // Returns null for an unknown name, so a renamed control makes the later GetValue call
            // throw.
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        // Opens the window as Program.Main does, loads the file as Archivo > Abrir ROM leaves it,
        // clicks Analizar and returns the value column.
        static string[] Analyze(byte[] rom)
        {
            // GetTempFileName creates an empty file, which WriteAllBytes then overwrites.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, rom);
            try
            {
                using (var form = new Form1())
                {
                    form.Show();
                    // Set directly, without going through the open-file dialog.
                    Field("rompath").SetValue(form, path);
                    ((Button)Field("button1").GetValue(form)).PerformClick();
                    // Index 1 is the value column; the order of rows is what the tests index into.
                    return ((ListView)Field("listView1").GetValue(form)).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AnalizarListsLoRomHeader()
        {
            // Rows in order: copier header, mapping, title, map mode in binary, cartridge type,
            // ROM size, RAM size, country, licensee, version.
            Assert.Equal(new[]
            {
                "No", "LoROM", "SUPER TEST GAME      ", "00110000 (LoRom, FastRom)",
                "00000010 (Hex:02, ROM + RAM + SRAM)", "8Mbit", "64 KBits", "USA", "Nintendo", "1 (0x01)",
            }, Analyze(Roms.LoRom()));
        }

        [Fact]
        public void AnalizarFindsHiRomBehindCopierHeader()
        {
            string[] rows = Analyze(Roms.CopierHiRom());
            Assert.Equal("Si", rows[0]);
            Assert.Equal("HiROM", rows[1]);
            Assert.Equal("00110101 (Hex:35, ROM + Enhancement Chip: SA-1 + RAM + SRAM)", rows[4]);
            Assert.Equal("Enix", rows[8]);
            Assert.Equal("10 (0x0A)", rows[9]);
        }

        [Fact]
        public void AnalizarNamesUnlistedChip()
        {
            string[] rows = Analyze(Roms.Build(1 << 20, false, 0x7FC0, "RTC TEST", 0x31, 0x55, 0x0A, 0x01, 0x00, 0x33, 0x00));
            Assert.Equal("01010101 (Hex:55, ROM + Enhancement Chip: Unknown + RAM + SRAM)", rows[4]);
        }

        [Fact]
        public void AnalizarReadsLoRomHeaderWhenNoChecksumMatches()
        {
            string[] rows = Analyze(Roms.SmallRomWithBadChecksum());
            Assert.Equal("LoROM", rows[1]);
            Assert.Equal("SMALL TEST           ", rows[2]);
        }

        // Runs action while closing any message box it opens, and returns the box's caption.
        static string DialogCaption(Action action)
        {
            string shown = null;
            // A WinForms timer ticks on the UI message loop, which a modal message box keeps
            // pumping, so the handler can run while action is blocked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToArray because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToArray())
                {
                    // If several boxes open, only the last caption closed is kept.
                    shown = open.Text;
                    open.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void AnalizarReportsInvalidFileAndLeavesListEmpty()
        {
            string[] rows = null;
            // A 1000-byte file is smaller than the LoROM header offset 0x7FC0. rows is assigned
            // inside the lambda and is only read after DialogCaption returns.
            Assert.Equal("ROM invalida", DialogCaption(() => rows = Analyze(new byte[1000])));
            Assert.Empty(rows);
        }

        [Fact]
        public void AcercaDeShowsAboutBox()
        {
            using (var form = new Form1())
            {
                form.Show();
                var item = (ToolStripMenuItem)Field("acercaDeToolStripMenuItem").GetValue(form);
                Assert.Equal("Hola!", DialogCaption(item.PerformClick));
            }
        }

        [Fact]
        public void SalirClosesWindow()
        {
            // Not in a using block, since the click is expected to dispose the form itself.
            var form = new Form1();
            form.Show();
            ((ToolStripMenuItem)Field("salirToolStripMenuItem").GetValue(form)).PerformClick();
            Assert.True(form.IsDisposed);
        }
    }

    public class SnesKitTests
    {
        [Fact]
        public void RomDumpReadsCopierHiRomHeader()
        {
            var rom = new SnesKit.RomDump(Roms.CopierHiRom());
            Assert.Equal(SnesKit.BankTypeEnum.Hi, rom.BankType);
            Assert.Equal("HIROM TEST           ", rom.Name);
            Assert.Equal(new byte[] { 0x35, 0x0B, 0x05, 0x02, 0xB4, 0x0A },
                new[] { rom.CartridgeType, rom.RomSize, rom.RamSize, rom.CountryCode, rom.LicenseCode, rom.VersionNumber });
        }

        [Fact]
        public void RomDumpReadsLoRomHeaderWhenNoChecksumMatches()
        {
            var rom = new SnesKit.RomDump(Roms.SmallRomWithBadChecksum());
            Assert.Equal(SnesKit.BankTypeEnum.Lo, rom.BankType);
            Assert.Equal("SMALL TEST           ", rom.Name);
        }
    }
}
