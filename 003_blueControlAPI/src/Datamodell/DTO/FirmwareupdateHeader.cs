/*
 * Decodes a fixed 256-byte binary firmware update header into typed fields and extracts the
 * trailing signature from update data. FromSpan reads each field at a fixed offset. Integers are
 * little-endian, and text is decoded as ASCII, with most text fields trimmed of trailing zero
 * bytes. GetSignature works independently of the header and only slices the end of the data passed
 * to it.
 */
using System.Buffers.Binary;
using System.Text;

namespace blueControlAPI.Datamodell.DTO;

// ReSharper disable once InconsistentNaming
internal struct FirmwareupdateHeader
{
  /// <summary>
  /// FromSpan accepts only spans of exactly this length.
  /// </summary>
  public const int BinarySize = 256;

  /// <summary>
  /// Number of bytes GetSignature cuts from the end of the update data.
  /// </summary>
  private const int SignatureLength = 64;

  // V8 - opentype256 Kompatibel
  public ushort headerVersion;  // Pos. 0
  /// <summary>
  /// In a default instance the array and string fields are null; only FromSpan fills them, and each
  /// array is a fresh copy made by ToArray.
  /// </summary>
  public byte[] firmwareVersion;
  public string gitCommitHash;
  public byte hardwareVersionSystemId;
  public byte hardwareVersionTypId;
  public byte[] hardwareVersionIterationen; // Pos. 48
  public string infoText;
  public uint zeitstempelBuild;
  public string freigabeLevel;
  public uint sizeDatenbereich;
  public uint zeitstempelUpdate;
  public byte[] ivDatenschluessel;
  public byte[] datenschluessel;
  public uint versionEncKey; // Link-Version keyContainer-BReader / ReferenceKeyTable, wird durch Update differenziert
  public uint versionSignKey; // Link-Version SignKey im BReader / ReferenceKeyTable, wird durch Update differenziert
  public byte[] reserve;  // Pos. 134
  public byte[] ivDatenbereich;  // Pos. 240

  /// <summary>
  /// Any length other than 256, for example 255 or 257, throws ConvertErrorInStructHelper before
  /// anything is read. The slices are contiguous and cover every byte: 0–2, 2–6, 6–46, 46, 47,
  /// 48–58, 58–74, 74–78, 78–86, 86–90, 90–94, 94–110, 110–126, 126–130, 130–134, 134–240 and
  /// 240–256. gitCommitHash is decoded without trimming, so it is always 40 characters. ASCII
  /// decoding turns bytes above 127 into '?'.
  /// </summary>
  public static FirmwareupdateHeader FromSpan(ReadOnlySpan<byte> span)
  {
    if (span.Length != BinarySize)
      throw new ConvertErrorInStructHelper();
    
    return new FirmwareupdateHeader
    {     
      headerVersion = BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(0, 2)),
      firmwareVersion = span.Slice(2, 4).ToArray(),
      gitCommitHash = Encoding.ASCII.GetString(span.Slice(6, 40)),
      hardwareVersionSystemId = span[46],
      hardwareVersionTypId = span[47],
      hardwareVersionIterationen = span.Slice(48, 10).TrimEnd((byte)0).ToArray(),
      infoText = Encoding.ASCII.GetString(span.Slice(58, 16).TrimEnd((byte)0)),
      zeitstempelBuild = BinaryPrimitives.ReadUInt32LittleEndian(span.Slice(74, 4)),
      freigabeLevel = Encoding.ASCII.GetString(span.Slice(78, 8).TrimEnd((byte)0)),
      sizeDatenbereich = BinaryPrimitives.ReadUInt32LittleEndian(span.Slice(86, 4)),
      zeitstempelUpdate = BinaryPrimitives.ReadUInt32LittleEndian(span.Slice(90, 4)),
      ivDatenschluessel = span.Slice(94, 16).ToArray(),
      datenschluessel = span.Slice(110, 16).ToArray(),
      versionEncKey = BinaryPrimitives.ReadUInt32LittleEndian(span.Slice(126, 4)),
      versionSignKey = BinaryPrimitives.ReadUInt32LittleEndian(span.Slice(130, 4)),
      reserve = span.Slice(134, 106).ToArray(),
      ivDatenbereich = span.Slice(240, 16).ToArray()
    };
  }

  /// <summary>
  /// Returns the last 64 bytes; for a 1000-byte input, that is bytes 936 to 999. Input shorter than
  /// 64 bytes makes the start negative, and Slice throws ArgumentOutOfRangeException.
  /// </summary>
  public static ReadOnlySpan<byte> GetSignature(ReadOnlySpan<byte> updatedaten)
  {
    return updatedaten.Slice(updatedaten.Length - SignatureLength);
  }
}
