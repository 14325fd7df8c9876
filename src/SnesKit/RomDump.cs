/*
 * Parses an SNES ROM image's internal header into public fields with the same steps as the parser
 * nested in Form1. It has Spanish error text and its own BankTypeEnum, a separate type from
 * Form1.BankTypeEnum.
 */
using System;
using System.Linq;
using System.Text;

namespace SnesKit {
  public class RomDump {
    int _headerLocation;

    bool SmcHeader;
    public byte[] Data;


    public string Name;
    public byte Layout;
    public byte CartridgeType;
    public byte RomSize;
    public byte RamSize;
    public byte CountryCode;
    public byte LicenseCode;
    public byte VersionNumber;
    ushort Checksum;

    ushort ChecksumComplement;

    public BankTypeEnum BankType;

    /// <summary>
    /// Parses like Form1.RomDump does. A 512-byte remainder marks a copier header, LoROM at 0x7FC0
    /// is probed before HiROM at 0xFFC0, and when neither matches the header is read at 0x7FC0.
    /// </summary>
    public RomDump(byte[] rom)
    {
      Data = rom;

      if (Data.Length % 1024 == 512) {
        SmcHeader = true;
      }
      else if (Data.Length % 1024 == 0) {
        SmcHeader = false;
      }
      else {
        throw new Exception("Archivo de rom invalida.");
      }

      _headerLocation = 0x8100;

      if (HeaderIsAt(0x7FC0)) {
        BankType = BankTypeEnum.Lo;
      }
      else if (HeaderIsAt(0xffc0)) {
        BankType = BankTypeEnum.Hi;
      }
      else {
        // Resets _headerLocation to the LoROM address, since the failed HiROM probe left it at
        // 0xFFC0. BankType stays at its default Lo.
        HeaderIsAt(0x7FC0);
      }

      ReadHeader();
    }

    bool HeaderIsAt(ushort addr) {
      _headerLocation = addr;
      return VerifyChecksum();
    }

    bool VerifyChecksum() {
      if (SmcHeader) {
        // Each probe starts from the plain address set in HeaderIsAt, so the 512-byte copier
        // offset is added exactly once.
        _headerLocation += 512;
      }

      if (Data.Length < _headerLocation + 32) {
        return false;
      }

      ChecksumComplement = BitConverter.ToUInt16(Get(28, 29),0);
      Checksum = BitConverter.ToUInt16(Get(30, 31),0);


      return (Checksum ^ ChecksumComplement) ==0xffff;
    }

    void ReadHeader() {
      Name = Encoding.ASCII.GetString(Get(0, 20));
      Layout = At(21);
      CartridgeType = At(22);
      RomSize = At(23);
      RamSize = At(24);
      CountryCode = At(25);
      LicenseCode = At(26);
      VersionNumber = At(27);
    }

    string GetRomSize() {
      return string.Format("{0}", RomSize);
    }


    /// <summary>
    /// Includes both ends, so Get(28, 29) returns two bytes, or fewer if Data ends first.
    /// </summary>
    byte[] Get(int from, int to) {
      return Data.Skip(_headerLocation + from).Take(to - from + 1).ToArray();
    }

    byte At(int addr) {
      return Data[_headerLocation + addr];
    }
  }

  /// <summary>
  /// Lo is the default value, so it is also the result when no probe matches.
  /// </summary>
  public enum BankTypeEnum {
    Lo,
    Hi,
  }
}
