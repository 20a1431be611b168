using System;
using blueControlAPI.Helper;
using System.CodeDom.Compiler;
using System.Linq;
using System.Numerics;
namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern
{
	internal static partial class AppData
	{
	internal static partial class KeyStoreMainMetaInfo
	{
		#region DivTKABEA_Key
		internal static partial class DivTKABEAKey
		{

			/// <summary>
			/// Reads member value Member.DivTKABEA_Key.KeyNo.CEK from data at offset 1528.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1527)
			{
				// The slice index is the absolute offset minus dataStartsAt. With the default
				// 1527, data[0] stands for offset 1527, so this byte is read from data[1]. A
				// caller passing a span that begins elsewhere must pass that span's own start
				// offset.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1528-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKABEA_Key.KeyVer.CEK from data at offset 1529.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1527)
			{
				// With the default start of 1527, offset 1529 maps to data[2]. If dataStartsAt is
				// larger than 1529, the index is negative and Slice throws
				// ArgumentOutOfRangeException. It also throws if the span is shorter than 3 bytes.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1529-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKABEA_Key.KeyVer.A from data at offset 1530.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1527)
			{
				// Offset 1530 maps to data[3] with the default start. Every read is a single byte,
				// so byte order cannot change the result, whatever ReadAsLittleEndian is told.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1530-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKABEA_Key.KeyVer.B from data at offset 1531.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1527)
			{
				// Offset 1531 maps to data[4] with the default start of 1527.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1531-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKABEA_Key.KeyVer.C from data at offset 1532.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1527)
			{
				// Offset 1532 is the last byte this class reads. With the default start the span
				// must hold at least 6 bytes (indices 0 to 5), or Slice throws.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1532-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivTKAVS_Key
		/// <summary>
		/// Each entry class below has the same six one-byte fields in the same order: enable flag,
		/// CEK key number, CEK key version, then key versions A, B and C. Each entry begins where
		/// the previous one ends.
		/// </summary>
		internal static class DivTKAVSKey
		{
			/// <summary>
			/// _StartOffset always equals EnableKeyEntry, because the enable flag is the first byte
			/// of the entry. Reading the whole entry from a span sliced at _StartOffset lets every
			/// getter use its default dataStartsAt.
			/// </summary>
			public const ushort _StartOffset = 1533;
			public const ushort EnableKeyEntry = 1533;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1534;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1535;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1536;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1537;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1538;
			public const ushort KeyVerC_Length = 1;
			/// <summary>
			/// _EndOffset is exclusive: 1533 + 6 = 1539, which is also
			/// DivTKAVSPROGKey._StartOffset. Moving or resizing one entry means shifting every
			/// later entry's constants and getter defaults to match.
			/// </summary>
			public const ushort _EndOffset = 1539;
			/// <summary>
			/// This must equal the sum of the six field lengths (6 × 1). A caller that slices
			/// data.Slice(_StartOffset, _Length) from the full image gets exactly the bytes these
			/// getters expect.
			/// </summary>
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivTKAVS_Key.EnableKeyEntry from data at offset 1533.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1533)
			{
				// The default dataStartsAt equals this entry's _StartOffset, so for a span cut to
				// this entry the enable flag is data[0]. For the whole memory image starting at 0,
				// pass 0 and the absolute offset 1533 is used as the index.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1533-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key.KeyNo.CEK from data at offset 1534.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1533)
			{
				// With the default start, offset 1534 maps to data[1]. The getters do not check
				// the span length themselves; a short span fails inside Slice with
				// ArgumentOutOfRangeException.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1534-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key.KeyVer.CEK from data at offset 1535.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1533)
			{
				// Offset 1535 maps to data[2] with the default start of 1533.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1535-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key.KeyVer.A from data at offset 1536.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1533)
			{
				// Offset 1536 maps to data[3] with the default start.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1536-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key.KeyVer.B from data at offset 1537.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1533)
			{
				// Offset 1537 maps to data[4] with the default start.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1537-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key.KeyVer.C from data at offset 1538.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1533)
			{
				// Offset 1538 maps to data[5], the last byte of this 6-byte entry. A span of
				// exactly _Length bytes is enough.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1538-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivTKAVSPROG_Key
		internal static class DivTKAVSPROGKey
		{
			/// <summary>
			/// This entry starts at the previous entry's _EndOffset (1539) and ends at 1545,
			/// keeping the area contiguous.
			/// </summary>
			public const ushort _StartOffset = 1539;
			public const ushort EnableKeyEntry = 1539;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1540;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1541;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1542;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1543;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1544;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1545;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivTKAVSPROG_Key.EnableKeyEntry from data at offset 1539.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1539)
			{
				// Passing a dataStartsAt above 1539 makes the index negative and Slice throws. It
				// does not silently read another entry.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1539-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSPROG_Key.KeyNo.CEK from data at offset 1540.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1539)
			{
				// Offset 1540 maps to data[1] with the default start of 1539.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1540-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSPROG_Key.KeyVer.CEK from data at offset 1541.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1539)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1541-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSPROG_Key.KeyVer.A from data at offset 1542.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1539)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1542-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSPROG_Key.KeyVer.B from data at offset 1543.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1539)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1543-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSPROG_Key.KeyVer.C from data at offset 1544.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1539)
			{
				// Offset 1544 maps to data[5]; 1539 + 6 = 1545 = _EndOffset.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1544-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivTKAVSVN_Key
		internal static class DivTKAVSVNKey
		{
			/// <summary>
			/// This entry covers offsets 1545 to 1550. The getter defaults below use the same 1545
			/// so they stay in step with these constants.
			/// </summary>
			public const ushort _StartOffset = 1545;
			public const ushort EnableKeyEntry = 1545;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1546;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1547;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1548;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1549;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1550;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1551;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivTKAVSVN_Key.EnableKeyEntry from data at offset 1545.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1545)
			{
				// With dataStartsAt 0 over the full image, this reads data[1545]. That image must
				// then be at least 1551 bytes long for the whole entry to be readable.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1545-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSVN_Key.KeyNo.CEK from data at offset 1546.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1545)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1546-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSVN_Key.KeyVer.CEK from data at offset 1547.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1545)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1547-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSVN_Key.KeyVer.A from data at offset 1548.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1545)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1548-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSVN_Key.KeyVer.B from data at offset 1549.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1545)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1549-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVSVN_Key.KeyVer.C from data at offset 1550.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1545)
			{
				// Offset 1550 maps to data[5] with the default start of 1545.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1550-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivTKAService_Key
		internal static class DivTKAServiceKey
		{
			/// <summary>
			/// This entry covers offsets 1551 to 1556. It follows the DivTKAVSVN entry with no gap.
			/// </summary>
			public const ushort _StartOffset = 1551;
			public const ushort EnableKeyEntry = 1551;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1552;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1553;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1554;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1555;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1556;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1557;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivTKAService_Key.EnableKeyEntry from data at offset 1551.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1551)
			{
				// The enable flag is returned as a raw byte; no value is interpreted or
				// range-checked here.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1551-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key.KeyNo.CEK from data at offset 1552.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1551)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1552-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key.KeyVer.CEK from data at offset 1553.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1551)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1553-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key.KeyVer.A from data at offset 1554.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1551)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1554-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key.KeyVer.B from data at offset 1555.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1551)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1555-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key.KeyVer.C from data at offset 1556.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1551)
			{
				// Offset 1556 maps to data[5] with the default start of 1551.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1556-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivSEATK_Key
		internal static class DivSEATKKey
		{
			/// <summary>
			/// This entry covers offsets 1557 to 1562. Its layout is identical to the entries
			/// before it.
			/// </summary>
			public const ushort _StartOffset = 1557;
			public const ushort EnableKeyEntry = 1557;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1558;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1559;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1560;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1561;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1562;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1563;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivSEATK_Key.EnableKeyEntry from data at offset 1557.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1557)
			{
				// Offset 1557 maps to data[0] with the default start; for the full image pass 0.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1557-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivSEATK_Key.KeyNo.CEK from data at offset 1558.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1557)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1558-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivSEATK_Key.KeyVer.CEK from data at offset 1559.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1557)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1559-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivSEATK_Key.KeyVer.A from data at offset 1560.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1557)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1560-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivSEATK_Key.KeyVer.B from data at offset 1561.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1557)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1561-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivSEATK_Key.KeyVer.C from data at offset 1562.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1557)
			{
				// Offset 1562 maps to data[5]; 1557 + 6 = 1563 = _EndOffset.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1562-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivTKAVS_Key_WSSP
		internal static class DivTKAVSKeyWssp
		{
			/// <summary>
			/// This entry covers offsets 1563 to 1568, directly after DivSEATKKey.
			/// </summary>
			public const ushort _StartOffset = 1563;
			public const ushort EnableKeyEntry = 1563;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1564;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1565;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1566;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1567;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1568;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1569;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivTKAVS_Key_WSSP.EnableKeyEntry from data at offset 1563.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1563)
			{
				// The default dataStartsAt of 1563 means the span is expected to begin at this
				// entry's enable flag.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1563-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key_WSSP.KeyNo.CEK from data at offset 1564.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1563)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1564-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key_WSSP.KeyVer.CEK from data at offset 1565.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1563)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1565-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key_WSSP.KeyVer.A from data at offset 1566.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1563)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1566-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key_WSSP.KeyVer.B from data at offset 1567.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1563)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1567-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAVS_Key_WSSP.KeyVer.C from data at offset 1568.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1563)
			{
				// Offset 1568 maps to data[5] with the default start of 1563.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1568-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivTKAService_Key_WSSP
		internal static class DivTKAServiceKeyWssp
		{
			/// <summary>
			/// This entry covers offsets 1569 to 1574.
			/// </summary>
			public const ushort _StartOffset = 1569;
			public const ushort EnableKeyEntry = 1569;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1570;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1571;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1572;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1573;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1574;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1575;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivTKAService_Key_WSSP.EnableKeyEntry from data at offset 1569.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1569)
			{
				// Offset 1569 maps to data[0] with the default start.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1569-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key_WSSP.KeyNo.CEK from data at offset 1570.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1569)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1570-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key_WSSP.KeyVer.CEK from data at offset 1571.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1569)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1571-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key_WSSP.KeyVer.A from data at offset 1572.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1569)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1572-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key_WSSP.KeyVer.B from data at offset 1573.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1569)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1573-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivTKAService_Key_WSSP.KeyVer.C from data at offset 1574.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1569)
			{
				// Offset 1574 maps to data[5]; 1569 + 6 = 1575, which is Reserve1._StartOffset.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1574-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region Reserve_1
		internal static class Reserve1
		{
			/// <summary>
			/// Reserve1 has the same six-field layout and offsets 1575 to 1580. It keeps the
			/// following entries at their fixed positions, so removing it would shift every later
			/// offset by 6.
			/// </summary>
			public const ushort _StartOffset = 1575;
			public const ushort EnableKeyEntry = 1575;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1576;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1577;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1578;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1579;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1580;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1581;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.Reserve_1.EnableKeyEntry from data at offset 1575.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1575)
			{
				// Values are read exactly as stored; nothing here treats this entry differently
				// from the others.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1575-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.Reserve_1.KeyNo.CEK from data at offset 1576.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1575)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1576-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.Reserve_1.KeyVer.CEK from data at offset 1577.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1575)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1577-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.Reserve_1.KeyVer.A from data at offset 1578.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1575)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1578-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.Reserve_1.KeyVer.B from data at offset 1579.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1575)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1579-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.Reserve_1.KeyVer.C from data at offset 1580.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1575)
			{
				// Offset 1580 maps to data[5] with the default start of 1575.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1580-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivPinATk_Key
		internal static class DivPinATkKey
		{
			/// <summary>
			/// This entry covers offsets 1581 to 1586, directly after Reserve1.
			/// </summary>
			public const ushort _StartOffset = 1581;
			public const ushort EnableKeyEntry = 1581;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1582;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1583;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1584;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1585;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1586;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1587;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivPinATk_Key.EnableKeyEntry from data at offset 1581.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1581)
			{
				// Offset 1581 maps to data[0] with the default start.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1581-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivPinATk_Key.KeyNo.CEK from data at offset 1582.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1581)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1582-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivPinATk_Key.KeyVer.CEK from data at offset 1583.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1581)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1583-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivPinATk_Key.KeyVer.A from data at offset 1584.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1581)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1584-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivPinATk_Key.KeyVer.B from data at offset 1585.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1581)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1585-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivPinATk_Key.KeyVer.C from data at offset 1586.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1581)
			{
				// Offset 1586 maps to data[5]; 1581 + 6 = 1587 = _EndOffset.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1586-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivRelaisATk_Key_RelaisBox1
		internal static class DivRelaisATkKey_RelaisBox1
		{
			/// <summary>
			/// The three relay-box entries follow one another at 6-byte steps: 1587, 1593 and 1599.
			/// </summary>
			public const ushort _StartOffset = 1587;
			public const ushort EnableKeyEntry = 1587;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1588;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1589;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1590;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1591;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1592;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1593;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox1.EnableKeyEntry from data at offset 1587.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1587)
			{
				// Offset 1587 maps to data[0] with the default start of 1587.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1587-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox1.KeyNo.CEK from data at offset 1588.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1587)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1588-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox1.KeyVer.CEK from data at offset 1589.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1587)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1589-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox1.KeyVer.A from data at offset 1590.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1587)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1590-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox1.KeyVer.B from data at offset 1591.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1587)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1591-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox1.KeyVer.C from data at offset 1592.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1587)
			{
				// Offset 1592 maps to data[5] with the default start.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1592-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivRelaisATk_Key_RelaisBox2
		internal static class DivRelaisATkKey_RelaisBox2
		{
			/// <summary>
			/// This entry covers offsets 1593 to 1598.
			/// </summary>
			public const ushort _StartOffset = 1593;
			public const ushort EnableKeyEntry = 1593;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1594;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1595;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1596;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1597;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1598;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1599;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox2.EnableKeyEntry from data at offset 1593.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1593)
			{
				// A span sliced for RelaisBox1 must not be passed here with the default start. The
				// indices would then be relative to 1593 and read the wrong entry's bytes whenever
				// the span is long enough.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1593-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox2.KeyNo.CEK from data at offset 1594.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1593)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1594-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox2.KeyVer.CEK from data at offset 1595.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1593)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1595-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox2.KeyVer.A from data at offset 1596.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1593)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1596-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox2.KeyVer.B from data at offset 1597.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1593)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1597-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox2.KeyVer.C from data at offset 1598.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1593)
			{
				// Offset 1598 maps to data[5] with the default start of 1593.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1598-dataStartsAt,1), true);
			}
		
		}
		#endregion
		#region DivRelaisATk_Key_RelaisBox3
		internal static class DivRelaisATkKey_RelaisBox3
		{
			/// <summary>
			/// This is the last entry in this class; its _EndOffset 1605 is the end of the area
			/// mapped here.
			/// </summary>
			public const ushort _StartOffset = 1599;
			public const ushort EnableKeyEntry = 1599;
			public const ushort EnableKeyEntry_Length = 1;
			public const ushort KeyNoCek = 1600;
			public const ushort KeyNoCek_Length = 1;
			public const ushort KeyVerCek = 1601;
			public const ushort KeyVerCek_Length = 1;
			public const ushort KeyVerA = 1602;
			public const ushort KeyVerA_Length = 1;
			public const ushort KeyVerB = 1603;
			public const ushort KeyVerB_Length = 1;
			public const ushort KeyVerC = 1604;
			public const ushort KeyVerC_Length = 1;
			public const ushort _EndOffset = 1605;
			public const ushort _Length = 6;

			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox3.EnableKeyEntry from data at offset 1599.
			/// </summary>
			public static byte GetEnableKeyEntryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1599)
			{
				// Offset 1599 maps to data[0] with the default start.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1599-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox3.KeyNo.CEK from data at offset 1600.
			/// </summary>
			public static byte GetKeyNoCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1599)
			{
				// Offset 1600 maps to data[1] with the default start of 1599.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1600-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox3.KeyVer.CEK from data at offset 1601.
			/// </summary>
			public static byte GetKeyVerCekFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1599)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1601-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox3.KeyVer.A from data at offset 1602.
			/// </summary>
			public static byte GetKeyVerAFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1599)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1602-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox3.KeyVer.B from data at offset 1603.
			/// </summary>
			public static byte GetKeyVerBFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1599)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1603-dataStartsAt,1), true);
			}
		
			/// <summary>
			/// Reads member value Member.DivRelaisATk_Key_RelaisBox3.KeyVer.C from data at offset 1604.
			/// </summary>
			public static byte GetKeyVerCFrom(ReadOnlySpan<byte> data, int dataStartsAt = 1599)
			{
				// Offset 1604 maps to data[5]. A full image passed with dataStartsAt 0 must hold
				// at least 1605 bytes.
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(1604-dataStartsAt,1), true);
			}
		
		}
		#endregion
	}
	}
}
