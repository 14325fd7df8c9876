/*
 * Lets the user pick an SNES ROM file and shows the fields of its internal header in a two-column
 * table. The Abrir ROM menu item stores the chosen path in rompath, the only state shared between
 * handlers. button1_Click then reads the whole file and hands the bytes to the nested RomDump,
 * which finds the header by testing a checksum pair and copies its bytes into fields. Each field
 * then becomes a row through switch tables, dictionaries and the BitToString and Reverse helpers.
 * Analyzing before a file is chosen only shows an error, and a file of invalid size is rejected
 * before any row is added.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Text;

namespace SNES_ROM_Header_Dumper___Renmenex.com
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Empty means no file has been chosen. Only abrirROMToolStripMenuItem_Click sets it, and
        /// it is read on each click of the Analizar button.
        /// </summary>
        string rompath = "";
        public Form1()
        {
            InitializeComponent();
        }
        


        /// <summary>
        /// Rebuilds the whole table from the file at rompath. The file is read again on every
        /// click, so the rows show the file's current contents. Rows are added in a fixed order
        /// that follows the header fields.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            byte[] romdata = null;
            
            if (rompath != "")
            {
                // Reads the entire image into memory, because RomDump needs the full length both
                // for its size test and to reach a header near offset 0x7FC0 or 0xFFC0.
                romdata = System.IO.File.ReadAllBytes(rompath);
            }
            else
            {
                MessageBox.Show("Debes cargar una ROM primero.", "No se ha seleccionado una ROM", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Cleared before parsing, so a rejected file leaves an empty table instead of the
            // previous ROM's rows.
            listView1.Items.Clear();
            RomDump rom;
            try
            {
                // The constructor throws when the length is neither a multiple of 1024 nor such a
                // multiple plus 512. Its header reads can also throw when the file is too short.
                // Both cases end in the catch below, which shows the exception's message.
                rom = new RomDump(romdata);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ROM invalida", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ListViewItem row = new ListViewItem("Cabecera SMC");
            // Si when the file length leaves a remainder of 512 modulo 1024.
            row.SubItems.Add(rom.SmcHeader ? "Si" : "No");
            listView1.Items.Add(row);

            // BankType tells which probe location held a matching checksum pair; when neither did,
            // it stays Lo.
            row = new ListViewItem("LoROM / HiROM");
            // If BankType were neither Lo nor Hi, the row would be added with no value.
            if (rom.BankType == BankTypeEnum.Lo)
            {
                row.SubItems.Add("LoROM");
            }
            else if (rom.BankType == BankTypeEnum.Hi)
            {
                row.SubItems.Add("HiROM");
            }
            listView1.Items.Add(row);


            row = new ListViewItem("Nombre");
            // Name holds 21 header bytes decoded as ASCII. Nothing is trimmed, so any padding
            // stays in the text.
            row.SubItems.Add(rom.Name);
            listView1.Items.Add(row);


            row = new ListViewItem("Rom Makeup Byte");

            // A BitArray built from one byte puts the least significant bit at index 0, so
            // layout_bits[0] is bit 0 of Layout.
            System.Collections.BitArray layout_bits = new System.Collections.BitArray(new byte[] { rom.Layout });
            string rom_type_map = " (";

            // Bit 0 chooses between the HiRom and LoRom labels. Bits 1 and 2 add the extended
            // labels, and the FastRom label needs bits 4 and 5 both set.
            if (layout_bits[0])
            {
                rom_type_map += "HiRom";
            }
            else
            {
                rom_type_map += "LoRom";
            }

            if (layout_bits[1])
                rom_type_map += ", ExLoRom";

            if (layout_bits[2])
                rom_type_map += ", ExHiRom";

            if (layout_bits[4] && layout_bits[5])
                rom_type_map += ", FastRom)";
            else
                rom_type_map += ")";

            // BitToString writes index 0 first, so Reverse is needed to show the byte with its
            // most significant bit first. Example: Layout 0x31 has bits 0, 4 and 5 set.
            // BitToString yields 10001100, the reversed text is 00110001, and the cell reads
            // 00110001 (HiRom, FastRom).
            row.SubItems.Add(Reverse(BitToString(layout_bits)) + rom_type_map);
            listView1.Items.Add(row);


            row = new ListViewItem("Rom Type");



            System.Collections.BitArray cartridge_type_bits = new System.Collections.BitArray(new byte[] { rom.CartridgeType });

            // X2 gives two uppercase hex digits, so 0x35 appears as Hex:35.
            string rom_type = " (Hex:" + rom.CartridgeType.ToString("X2") +  ", ";
            // Keyed by the high hex digit of CartridgeType. It names the enhancement chip used by
            // the low-digit cases 3 to 6.
            System.Collections.Generic.Dictionary<char, string> additionalChip = new System.Collections.Generic.Dictionary<char, string>()
            {
                {'0', "DSP"},
                {'1', "SuperFX"},
                {'2', "OBC1"},
                {'3', "SA-1"},
                {'4', "S-DD1"},
                {'E', "Other"},
                {'F', "Custom Chip"},

            };

            // hexValues[0] is the high nibble and hexValues[1] the low nibble; for example 0x35
            // gives '3' and '5'.
            char[] hexValues = rom.CartridgeType.ToString("X2").ToCharArray();
            string chip;
            if (!additionalChip.TryGetValue(hexValues[0], out chip))
                chip = "Unknown";

            // The low nibble picks the memory layout text. Example: 0x35 finds SA-1 for '3' and
            // reaches case '5', which gives (Hex:35, ROM + Enhancement Chip: SA-1 + RAM + SRAM).
            switch (hexValues[1])
            {
                case '0':
                    rom_type += "ROM)";
                    break;
                case '1':
                    rom_type += "ROM + RAM)";
                    break;
                case '2':
                    rom_type += "ROM + RAM + SRAM)";
                    break;
                case '3':
                    // For low nibbles 3 to 6 a high nibble that is not a key of additionalChip
                    // shows as "Unknown".
                    rom_type += "ROM + Enhancement Chip: " + chip + ")";

                    break;
                case '4':
                    rom_type += "ROM + Enhancement Chip: " + chip + " + RAM)";
                    break;
                case '5':
                    rom_type += "ROM + Enhancement Chip: " + chip + " + RAM + SRAM)";
                    break;
                case '6':
                    rom_type += "ROM + Enhancement Chip: " + chip + " + SRAM)";
                    break;
                default:
                    break;
                    
            }


            // Same display as the makeup byte: the binary value with its most significant bit
            // first, followed by the decoded text.
            row.SubItems.Add(Reverse(BitToString(cartridge_type_bits)) + rom_type);
            listView1.Items.Add(row);


            row = new ListViewItem("ROM Size");
            string romsize = "";
            // The match is on the X2 text, so each label must be two uppercase digits. For example
            // 0x0A formats as 0A and reaches the 8Mbit case.
            switch (rom.RomSize.ToString("X2"))
            {
                case "08":
                    romsize += "2MBit";
                    break;
                case "09":
                    romsize += "4MBit";
                    break;
                case "0A":
                    romsize += "8Mbit";
                    break;
                case "0B":
                    romsize += "16Mbit";
                    break;

                case "0C":
                    romsize += "32Mbit";
                    break;
                case "0D":
                    romsize += "48Mbit";
                    break;
                default:
                    romsize += "Invalid size";
                    break;
            }


            row.SubItems.Add(romsize);
            listView1.Items.Add(row);
            row = new ListViewItem("SRAM Size");

            string ramsize = "";

            // Same two-digit hex match as the ROM size. Codes 00 to 05 are recognised, and from 01
            // upward the size doubles with each step.
            switch (rom.RamSize.ToString("X2"))
            {
                case "00":
                    ramsize += "None";
                    break;
                case "01":
                    ramsize += "16 KBits";
                    break;
                case "02":
                    ramsize += "32 KBits";
                    break;
                case "03":
                    ramsize += "64 KBits";
                    break;
                case "04":
                    ramsize += "128 KBits";
                    break;
                case "05":
                    ramsize += "256 KBits";
                    break;
           
                default:
                    ramsize += "Invalid size";
                    break;
            }

            row.SubItems.Add(ramsize);
            listView1.Items.Add(row);
            row = new ListViewItem("Country Code");


            string countrycode = "";

            // Codes 00 to 0D map to a region name; any higher byte falls to the default text.
            switch (rom.CountryCode.ToString("X2"))
            {
                case "00":
                    countrycode += "Japan";
                    break;
                case "01":
                    countrycode += "USA";
                    break;
                case "02":
                    countrycode += "Europe";
                    break;
                case "03":
                    countrycode += "Swenden";
                    break;
                case "04":
                    countrycode += "Finland";
                    break;
                case "05":
                    countrycode += "Denmark";
                    break;
                case "06":
                    countrycode += "France";
                    break;
                case "07":
                    countrycode += "Netherlands";
                    break;
                case "08":
                    countrycode += "Spain";
                    break;
                case "09":
                    countrycode += "Germany";
                    break;
                case "0A":
                    countrycode += "Italy";
                    break;
                case "0B":
                    countrycode += "China";
                    break;
                case "0C":
                    countrycode += "Indonesia";
                    break;
                case "0D":
                    countrycode += "Korea";
                    break;
                default:
                    countrycode += "Invalid code";
                    break;
            }

         

            row.SubItems.Add(countrycode);
            listView1.Items.Add(row);
            row = new ListViewItem("License Code");

            // The lookup key is built differently from the displayed hex text; GetLicenseCode
            // explains how.
            string licensecode = GetLicenseCode(rom.LicenseCode);

            row.SubItems.Add(licensecode);
            listView1.Items.Add(row);
            row = new ListViewItem("Version number");

            // The value is shown twice: VersionNumber is concatenated as a decimal number and
            // version as two hex digits, so the byte 0x10 reads 16 (0x10).
            string version = rom.VersionNumber.ToString("X2");

           

            row.SubItems.Add(rom.VersionNumber + " (0x" + version + ")");
            listView1.Items.Add(row);
        }

        //Declarar metodo GetLicenseCode() que devuelva un string
        public string GetLicenseCode(byte license_code)
        {

            // Maps the license byte to a publisher name. The table keys are the byte's decimal
            // value, so the lookup below formats with D2, not X2: 0x33 becomes "51" and returns
            // Nintendo, and 0x01 becomes "01". This hex text is used only to build the fallback
            // message.
            string license_code_inHex = license_code.ToString("X2");

            // Built anew on each call. The keys are two digits wide up to 99 and three digits from
            // 100, which matches the D2 formatting used for the lookup.
            System.Collections.Generic.Dictionary<string, string> license_codes = new System.Collections.Generic.Dictionary<string, string>()
            {
                {"00", "Invalid"},
                {"01", "Nintendo"},
                {"02", "Unknown"},
                {"03", "Imagineer-Zoom"},
                {"04", "Unknown"},
                {"05", "Zamuse"},
                {"06", "Falcom"},
                {"07", "Unknown"},
                {"08", "Capcom"},
                {"09", "HOT-B"},
                {"10", "Jaleco"},
                {"11", "Coconuts/STORM"},
                {"12", "Rage Software"},
                {"13", "Unknown"},
                {"14", "Technos"},
                {"15", "Mebio Software"},
                {"16", "Unknown"},
                {"17", "Unknown"},
                {"18", "Gremlin Graphics"},
                {"19", "Electronic Arts"},
                {"20", "Unknown"},
                {"21", "COBRA Team"},
                {"22", "Human/Field"},
                {"23", "KOEI"},
                {"24", "Hudson Soft"},
                {"25", "Unknown"},
                {"26", "Yanoman"},
                {"27", "Unknown"},
                {"28", "Tecmo"},
                {"29", "Unknown"},
                {"30", "Forum/Open System"},
                {"31", "Virgin Games"},
                {"32", "KSS"},
                {"33", "Sunsoft"},
                {"34", "POW"},
                {"35", "Loriciel/Micro World"},
                {"36", "Unknown"},
                {"37", "Unknown"},
                {"38", "Enix"},
                {"39", "Loriciel/Electro Brain"},
                {"40", "Kemco"},
                {"41", "Seta Co.,Ltd."},
                {"42", "Unknown"},
                {"43", "Unknown"},
                {"44", "Unknown"},
                {"45", "Visit Co.,Ltd."},
                {"46", "Unknown"},
                {"47", "Unknown"},
                {"48", "Unknown"},
                {"49", "Carrozzeria"},
                {"50", "Dynamic"},
                {"51", "Nintendo"},
                {"52", "Magifact"},
                {"53", "Hect"},
                {"54", "Unknown"},
                {"55", "Unknown"},
                {"56", "Unknown"},
                {"57", "Unknown"},
                {"58", "Unknown"},
                {"59", "Unknown"},
                {"60", "Empire Software"},
                {"61", "Loriciel"},
                {"62", "Unknown"},
                {"63", "Unknown"},
                {"64", "Seika Corp."},
                {"65", "UBI Soft"},
                {"66", "Unknown"},
                {"67", "Unknown"},
                {"68", "Unknown"},
                {"69", "Unknown"},
                {"70", "System 3"},
                {"71", "Spectrum Holobyte"},
                {"72", "Unknown"},
                {"73", "Irem"},
                {"74", "Unknown"},
                {"75", "Raya Systems/Sculptured Software"},
                {"76", "Renovation Products"},
                {"77", "Malibu Games/Black Pearl"},
                {"78", "Unknown"},
                {"79", "U.S. Gold"},
                {"80", "Absolute Entertainment"},
                {"81", "Acclaim"},
                {"82", "Activision"},
                {"83", "American Sammy"},
                {"84", "GameTek"},
                {"85", "Hi Tech Expressions"},
                {"86", "LJN Toys"},
                {"87", "Unknown"},
                {"88", "Unknown"},
                {"89", "Unknown"},
                {"90", "Mindscape"},
                {"91", "Unknown"},
                {"92", "Unknown"},
                {"93", "Technos Japan Corp. (Tradewest)"},
                {"94", "Unknown"},
                {"95", "American Softworks Corp."},
                {"96", "Titus"},
                {"97", "Virgin Interactive Entertainment"},
                {"98", "Maxis"},
                {"99", "Unknown"},
                {"100", "Unknown"},
                {"101", "Unknown"},
                {"102", "Unknown"},
                {"103", "Ocean"},
                {"104", "Unknown"},
                {"105", "Electronic Arts"},
                {"106", "Unknown"},
                {"107", "Laser Beam"},
                {"108", "Ocean"},
                {"109", "Unknown"},
                {"110", "Elite"},
                {"111", "Electro Brain"},
                {"112", "Infogrames"},
                {"113", "Interplay"},
                {"114", "LucasArts"},
                {"115", "Parker Brothers/Sculptured Soft"},
                {"116", "Unknown"},
                {"117", "STORM"},
                {"118", "Unknown"},
                {"119", "Unknown"},
                {"120", "THQ Software"},
                {"121", "Accolade Inc."},
                {"122", "Triffix Entertainment"},
                {"123", "Unknown"},
                {"124", "Microprose"},
                {"125", "Unknown"},
                {"126", "Unknown"},
                {"127", "Kemco"},
                {"128", "Misawa"},
                {"129", "Teichio"},
                {"130", "Namcot/Namco Ltd."},
                {"131", "Lozc"},
                {"132", "Koei"},
                {"133", "Unknown"},
                {"134", "Tokuma Shoten Intermedia"},
                {"135", "Unknown"},
                {"136", "DATAM-Polystar"},
                {"137", "Unknown"},
                {"138", "Unknown"},
                {"139", "Bullet-Proof Software"},
                {"140", "Vic Tokai"},
                {"141", "Unknown"},
                {"142", "Character Soft"},
                {"143", "I'Max"},
                {"144", "Takara"},
                {"145", "CHUN Soft"},
                {"146", "Video System Co., Ltd."},
                {"147", "BEC"},
                {"148", "Unknown"},
                {"149", "Varie"},
                {"150", "Unknown"},
                {"151", "Kaneco"},
                {"152", "Unknown"},
                {"153", "Pack in Video"},
                {"154", "Nichibutsu"},
                {"155", "TECMO"},
                {"156", "Imagineer Co."},
                {"157", "Unknown"},
                {"158", "Unknown"},
                {"159", "Unknown"},
                {"160", "Telenet/Wolf Team"},
                {"161", "Unknown"},
                {"162", "Unknown"},
                {"163", "Unknown"},
                {"164", "Konami"},
                {"165", "K.Amusement Leasing Co."},
                {"166", "Unknown"},
                {"167", "Takara"},
                {"168", "Unknown"},
                {"169", "Technos Jap."},
                {"170", "JVC"},
                {"171", "Unknown"},
                {"172", "Toei Animation"},
                {"173", "Toho"},
                {"174", "Unknown"},
                {"175", "Namcot/Namco Ltd."},
                {"176", "Unknown"},
                {"177", "ASCII Co. Activison"},
                {"178", "BanDai America"},
                {"179", "Unknown"},
                {"180", "Enix"},
                {"181", "Unknown"},
                {"182", "Halken"},
                {"183", "Unknown"},
                {"184", "Unknown"},
                {"185", "Unknown"},
                {"186", "Culture Brain"},
                {"187", "Sunsoft"},
                {"188", "Toshiba EMI/System Vision"},
                {"189", "Sony Imagesoft"},
                {"190", "Unknown"},
                {"191", "Sammy"},
                {"192", "Taito"},
                {"193", "Unknown"},
                {"194", "Kemco"},
                {"195", "Square"},
                {"196", "Tokuma Soft/NHK"},
                {"197", "Data East"},
                {"198", "Tonkin House"},
                {"199", "Unknown"},
                {"200", "KOEI"},
                {"201", "Unknown"},
                {"202", "Konami USA"},
                {"203", "NTVIC"},
                {"204", "Unknown"},
                {"205", "Meldac/KAZe"},
                {"206", "Pony Canyon"},
                {"207", "Sotsu Agency/Sunrise"},
                {"208", "Disco/Taito"},
                {"209", "Sofel"},
                {"210", "Quest Corp."},
                {"211", "Sigma"},
                {"212", "Unknown"},
                {"213", "Unknown"},
                {"214", "Naxat"},
                {"215", "Unknown"},
                {"216", "Capcom Co., Ltd."},
                {"217", "Banpresto"},
                {"218", "Tomy"},
                {"219", "Acclaim/Hiro"},
                {"220", "Unknown"},
                {"221", "NCS"},
                {"222", "Human Entertainment"},
                {"223", "Altron/Ringler Studios"},
                {"224", "Jaleco/K.K. DCE"},
                {"225", "Unknown"},
                {"226", "Yutaka/Sotsu Agency"},
                {"227", "Unknown"},
                {"228", "T&ESoft"},
                {"229", "EPOCH Co.,Ltd."},
                {"230", "Unknown"},
                {"231", "Athena"},
                {"232", "Asmik"},
                {"233", "Natsume"},
                {"234", "King Records/A Wave"},
                {"235", "Atlus"},
                {"236", "Sony Music Entertainment"},
                {"237", "Unknown"},
                {"238", "IGS/Psygnosis"},
                {"239", "Unknown"},
                {"240", "Unknown"},
                {"241", "Motown Software"},
                {"242", "Left Field Entertainment"},
                {"243", "Beam Software"},
                {"244", "Tec Magik"},
                {"245", "Unknown"},
                {"246", "Unknown"},
                {"247", "Unknown"},
                {"248", "Unknown"},
                {"249", "Cybersoft"},
                {"250", "Unknown"},
                {"251", "Unknown"},
                {"252", "Unknown"},
                {"253", "Unknown"},
                {"254", "Unknown"},
                {"255", "Unknown"},
                {"256", "Unknown"}


            };

            string get_license = "";

            try
            {
                // The indexer throws KeyNotFoundException for a missing key. The catch turns it
                // into Unknown followed by the X2 text of the byte.
                get_license = license_codes[license_code.ToString("D2")];
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                get_license = "Unknown (0x" + license_code_inHex + ")";
            }

            return get_license;

        }

        //Metodo auxiliar para convertir bits (array de bits) a string
        public string BitToString(System.Collections.BitArray bits)
        {
            // Emits one character per bit in index order, so for a BitArray made from a byte the
            // least significant bit comes first. Callers pass the result to Reverse to get normal
            // reading order. An empty BitArray yields an empty string.
            var sb = new StringBuilder();

            for (int i = 0; i < bits.Count; i++)
            {
                sb.Append(bits[i] ? '1' : '0');
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reverses the characters one by one; a null input returns null rather than throwing. Here
        /// it is only used on strings of 0 and 1, where character order is all that matters.
        /// </summary>
        public string Reverse(string text)
        {
            if (text == null) return null;

            char[] array = text.ToCharArray();
            System.Array.Reverse(array);
            return new string(array);
        }

        /// <summary>
        /// Stores the chosen path without reading the file; the file is only read in button1_Click.
        /// </summary>
        private void abrirROMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restores the process's current directory after the dialog closes, so choosing a file
            // does not change how relative paths resolve elsewhere.
            openFileDialogROM.RestoreDirectory = true;
            // Clears the previous selection, so the dialog does not open with an old name or the
            // designer's placeholder text.
            openFileDialogROM.FileName = null;
            // On Cancel or an empty name, rompath keeps its earlier value, so a ROM chosen before
            // stays selected.
            if (openFileDialogROM.ShowDialog() != DialogResult.Cancel && openFileDialogROM.FileName != "")
            {
                rompath = openFileDialogROM.FileName;
            }
        }

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the main form ends Application.Run in Program.Main and with it the program.
            Close();
        }

        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Programado para www.renmenex.example, visitanos!", "Hola!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Says which probe location in RomDump matched. Lo is the enum's default value, and
        /// RomDump keeps it when no probe matches.
        /// </summary>
        public enum BankTypeEnum
        {
            Lo,
            Hi
        }
        /// <summary>
        /// Parses the raw image. The constructor decides whether a 512-byte copier header is
        /// present, finds the header by trying two locations, and ReadHeader then copies the fields
        /// at fixed offsets. Every Get and At call reads relative to HeaderLocation, so the value
        /// it holds when ReadHeader runs decides where all the fields come from.
        /// </summary>
        public class RomDump
        {
            /// <summary>
            /// Set once in the constructor and read by every VerifyChecksum call to shift the probe
            /// by 512.
            /// </summary>
            public bool SmcHeader;
            /// <summary>
            /// Offset of the header's first byte within Data, copier header included. Every
            /// HeaderIsAt call changes it.
            /// </summary>
            int HeaderLocation;
            /// <summary>
            /// Holds the caller's array itself; every read indexes into it.
            /// </summary>
            public byte[] Data;
            public string Name;
            public byte Layout;
            public byte CartridgeType;
            public byte RomSize;
            public byte RamSize;
            public byte CountryCode;
            public byte LicenseCode;
            public byte VersionNumber;
            /// <summary>
            /// Both are filled by each VerifyChecksum call that gets past the length check. After
            /// construction they hold the values from the last probe that got that far.
            /// </summary>
            ushort Checksum;
            public Form1.BankTypeEnum BankType;
            ushort ChecksumComplement;

            public RomDump(byte[] rom)
            {
                Data = rom;

                // A copier header adds exactly 512 bytes to an image whose size is a multiple of
                // 1024, e.g. 1,049,088 = 1024 × 1024 + 512. Any other remainder throws here, and
                // button1_Click shows the message.
                if (Data.Length % 1024 == 512)
                {
                    SmcHeader = true;
                }
                else if (Data.Length % 1024 == 0)
                {
                    SmcHeader = false;
                }
                else
                {
                    throw new Exception("Rom file is NOT valid.");
                }

                HeaderLocation = 0x8100;

                // LoROM is probed first, and 0xFFC0 is tried only when 0x7FC0 fails. If neither
                // checksum pair matches, BankType keeps its default Lo and the header is read at
                // the LoROM location.
                if (HeaderIsAt(0x7FC0))
                {
                    BankType = Form1.BankTypeEnum.Lo;
                }
                else if (HeaderIsAt(0xffc0))
                {
                    BankType = Form1.BankTypeEnum.Hi;
                }
                else
                {
                    // Probes LoROM again only to set HeaderLocation back to 0x7FC0, plus 512 with
                    // a copier header. Without this call ReadHeader would read at the HiROM offset
                    // left by the failed second probe. The boolean result is ignored.
                    HeaderIsAt(0x7FC0);
                }

                // Must come after the probes, because it reads relative to whatever HeaderLocation
                // they left.
                ReadHeader();
            }

            /// <summary>
            /// Sets the candidate offset and reports whether the checksum pair there is consistent.
            /// As a side effect it overwrites Checksum and ChecksumComplement.
            /// </summary>
            bool HeaderIsAt(ushort addr)
            {
                HeaderLocation = addr;
                // VerifyChecksum adds the copier offset itself, so callers pass the address as if
                // no copier header existed.
                return VerifyChecksum();
            }

            bool VerifyChecksum()
            {
                if (SmcHeader)
                {
                    // Adds the 512 bytes of copier header once per probe. This works because
                    // HeaderIsAt sets HeaderLocation fresh first; calling VerifyChecksum twice
                    // without that would add 512 again.
                    HeaderLocation += 512;
                }

                
                // Bytes 28–29 hold the complement and bytes 30–31 the checksum. BitConverter uses
                // machine byte order, which is little-endian on x86. A file that ends before these
                // bytes has no header here.
                if (Data.Length < HeaderLocation + 32)
                {
                    return false;
                }
                ChecksumComplement = BitConverter.ToUInt16(Get(28, 29),0);
                Checksum = BitConverter.ToUInt16(Get(30, 31),0);


                // The two values must be bitwise complements. Example: checksum 0x1234 and
                // complement 0xEDCB XOR to 0xFFFF, so the location is accepted; any pair that is
                // not complementary rejects it.
                return (Checksum ^ ChecksumComplement) ==0xffff;
            }

            void ReadHeader()
            {
                // Covers bytes 0 to 20 inclusive, which is 21 characters; because Get includes
                // both ends, it returns to - from + 1 bytes.
                Name = Encoding.ASCII.GetString(Get(0, 20));
                // Offsets 21 to 27 are single bytes relative to HeaderLocation. At indexes the
                // array directly. In the fallback case, a file too short for the LoROM header
                // throws IndexOutOfRangeException here, and button1_Click reports it.
                Layout = At(21);
                CartridgeType = At(22);
                RomSize = At(23);
                RamSize = At(24);
                CountryCode = At(25);
                LicenseCode = At(26);
                VersionNumber = At(27);
            }

            string GetRomSize()
            {
                // Returns the raw byte in decimal; for example 0x0A gives 10, not a size in
                // megabits.
                return string.Format("{0}", RomSize);
            }

            byte[] Get(int from, int to)
            {
                // Skip and Take stop at the end of Data, so a range that runs past it yields fewer
                // bytes instead of throwing.
                return Data.Skip(HeaderLocation + from).Take(to - from + 1).ToArray();
            }

            byte At(int addr)
            {
                return Data[HeaderLocation + addr];
            }

        }
    }


   
}
