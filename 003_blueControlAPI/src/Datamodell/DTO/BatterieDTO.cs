/*
 * Describes battery types for component hardware in two forms. One is a settable data class that
 * pairs a component type enum with hardware iteration and version ranges and text fields. The
 * other is an internal struct holding one fixed 68-byte binary battery table record. The struct is
 * filled only through its static FromSpan, which reads every multi-byte number as little-endian
 * and the name as ASCII. Nothing here converts between the two forms, and TableData in the class
 * is a plain string.
 */
using System.Buffers.Binary;
using System.Text;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class BatterietypDTO : WertemengeDTO
{
	/// <summary>
	/// Contains on this set is true for exactly five members (Be11, Be12, Be14, Be14Mk and Be15)
	/// and false for every other ComponentType, including Be04Mk and Be21. It is exposed as
	/// IReadOnlySet, so that interface offers no Add or Remove.
	/// </summary>
	public static readonly IReadOnlySet<ComponentType> ComponentTypeSupportingExternalPower = new HashSet<ComponentType>() { ComponentType.Be11, ComponentType.Be12, ComponentType.Be14, ComponentType.Be14Mk, ComponentType.Be15 };
	/// <summary>
	/// Members carry explicit int values, so their order in the list has no effect. Be2115 is
	/// listed before Be22, yet its value 1230 is above Be22's 1220. Casting an int to this enum
	/// yields a named member only for these exact numbers.
	/// </summary>
	public enum ComponentType : int
	{
		Be00   = 1000,
		Be01   = 1010,
		Be02   = 1020,
		Be04   = 1040,
		Be04Mk = 1041,
		Be05   = 1050,
		Be11   = 1110,
		Be12   = 1120,
		Be14   = 1140,
		Be14Mk = 1141,
		Be15   = 1150,
		Be21   = 1210,
		Be2115 = 1230,
		Be22   = 1220,
		Be61   = 1610,
		Be62   = 1620,
		Be65   = 1650,
		Be85   = 1850,
		Beofti = 2000,
		Beofte = 2001,
		Beoftisd = 2002,
		Beoftesd = 2003,
		Beoftisr = 2004,
		Beoftesr = 2005,
		Bedm = 3000,
		Bedr = 3100,
		Bedrfs = 3300,
		Beds = 3200,
		Be80M41 = 4000,
		Be80M42 = 4100,
		Betati  = 6000,
		Betate  = 6001,
		Beonzk = 6100,
	}
	/// <summary>
	/// Each Min/Max pair bounds one quantity: either the hardware iteration or one of the major,
	/// minor and patch version numbers. The version is split over three separate unsigned fields.
	/// </summary>
	public uint HwTypeId { get; set; }
	public uint HwIterationMin { get; set; }
	public uint HwIterationMax { get; set; }
	public uint MajorVersionMin { get; set; }
	public uint MinorVersionMin { get; set; }
	public uint PatchVersionMin { get; set; }
	public uint MajorVersionMax { get; set; }
	public uint MinorVersionMax { get; set; }
	public uint PatchVersionMax { get; set; }
	public uint BatteryTypeId { get; set; }
	public uint TableVersion { get; set; }
	/// <summary>
	/// The MaxLength limits only take effect when DataAnnotations validation runs, and assigning a
	/// longer string does not throw. The empty-string defaults keep these properties non-null on a
	/// new instance.
	/// </summary>
	[MaxLength(16)]
	public string BatterieTypeKurzBeschreibung { get; set; } = "";
	[MaxLength(62)]
	public string ComponentDescription { get; set; } = "";
	[MaxLength(203)]
	public string TableData { get; set; } = "";

	public BatterietypDTO() : base() { }
}

internal struct BatteryTableData
{
	/// <summary>
	/// This is the sum of the field widths: 1 + 13×2 = 27, plus 2 reserve bytes = 29, plus three
	/// ushorts = 35, plus 1 = 36, plus 16 name bytes = 52, plus 14 reserve bytes = 66, plus 2 = 68.
	/// </summary>
	public const int BinarySize = 68;
	public byte    BatteryTypeId;												// byte(uint8)		1	0 - 255
	public ushort  NominalVoltageMv;											// uint16			2	0 - 65535
	public ushort  NominalCapacityMAh;											// uint16			2	0 - 65535
	public ushort  LifeCycleInMonths;											// uint16			2	0 - 65535
	public ushort  UsableCapacityInPercent;										// uint16			2	0 - 65535
	
	public ushort  QuiescentCurrentSelfDischargeMAs;							// uint16			2	0 - 65535
	public ushort  QuiescentCurrentDoorComponentMAs;							// uint16			2	0 - 65535
	public ushort  QuiescentCurrentRadioModuleMAs;								// uint16			2	0 - 65535
	public ushort  QuiescentCurrentDoorStateMAs;								// uint16			2	0 - 65535

	public ushort  PowerConsumptionStartupUa;									// uint16			2	0 - 65535
	public ushort  PowerConsumptionExternalRfUa;								// uint16			2	0 - 65535
	public ushort  PowerConsumptionInternalRfUa;								// uint16			2	0 - 65535
	public ushort  PowerConsumptionSioUa;										// uint16			2	0 - 65535

	public ushort  PowerConsumptionStandbyWithActuatorUa;						// uint16			2	0 - 65535	
	public byte[]  Reserve1;													// byte			2	0 - 255

	public ushort  PowerConsumptionRadioModuleUa;								// uint16			2	0 - 65535
	public ushort  PowerConsumptionDoorStateUa;									// uint16			2	0 - 65535
	
	public ushort  BadBatteryInternalResistanceOhm;								// uint16			2	0 - 65535
	public byte    MaxNumberOfInternalResistanceOverruns;						// byte(uint8)		1	0 - 255
	public string  BatteryType;													// char[16]			16	
	public byte[]  Reserve;														// byte			14	0 - 255

	public ushort  TableVersion;												// uint16			2	0 - 65535

	public static BatteryTableData FromSpan(ReadOnlySpan<byte> span)
	{
		// Any length other than exactly 68, whether shorter or longer, throws before a byte is
		// read. A caller holding a larger buffer must slice it first.
		if (span.Length != BinarySize)
		{
			throw new ConvertErrorInStructHelper();
		}

		// The offsets follow the layout: byte 0, ushorts from 1 to 26, reserve at 27–28, three
		// ushorts up to 34, a byte at 35, the name at 36–51, reserve at 52–65 and the version at
		// 66. For example, bytes 0x34 0x12 at offsets 1–2 give NominalVoltageMv 0x1234. Only
		// trailing zero bytes are cut from the name, and ASCII decoding turns bytes above 127 into
		// '?'.
		BatteryTableData data = new BatteryTableData()
		{
			BatteryTypeId						= span[0],
			NominalVoltageMv					= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(1, 2)),
			NominalCapacityMAh					= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(3, 2)),
			LifeCycleInMonths					= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(5, 2)),
			UsableCapacityInPercent				= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(7, 2)),
			QuiescentCurrentSelfDischargeMAs	= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(9, 2)),
			QuiescentCurrentDoorComponentMAs	= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(11, 2)),
			QuiescentCurrentRadioModuleMAs		= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(13, 2)),
			QuiescentCurrentDoorStateMAs		= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(15, 2)),
			PowerConsumptionStartupUa			= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(17, 2)),
			PowerConsumptionExternalRfUa		= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(19, 2)),
			PowerConsumptionInternalRfUa		= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(21, 2)),
			PowerConsumptionSioUa				= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(23, 2)),
			PowerConsumptionStandbyWithActuatorUa = BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(25, 2)),
			Reserve1							= span.Slice(27, 2).ToArray(),
			PowerConsumptionRadioModuleUa		= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(29, 2)),
			PowerConsumptionDoorStateUa			= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(31, 2)),
			BadBatteryInternalResistanceOhm		= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(33, 2)),
			MaxNumberOfInternalResistanceOverruns = span[35],
			BatteryType							= Encoding.ASCII.GetString(span.Slice(36, 16).TrimEnd((byte)0)),
			Reserve								= span.Slice(52, 14).ToArray(),
			TableVersion						= BinaryPrimitives.ReadUInt16LittleEndian(span.Slice(66, 2))
		};
		return data;
	}
}
