/*
 * Maps fields of a device memory image to fixed absolute byte offsets and reads them from a byte
 * span. Each nested static class covers one contiguous group of fields. `_StartOffset`, a
 * per-field offset and `_Length` constant pair, and `_EndOffset` describe the layout, and
 * `_EndOffset` always equals `_StartOffset` plus `_Length`. Every getter computes the field's
 * offset minus `dataStartsAt`, slices that many bytes, and hands them either to
 * `StructHelper.ReadAsLittleEndian` for integers or to an `ArrayN.FromSpan` for raw byte blocks.
 * So `dataStartsAt` must be the absolute offset of `data[0]`. `ConstantSystemParameter` also holds
 * six fixed `AccessLevel` sets.
 */
namespace blueControlAPI.Resources.ApiStructs.Door.MemoryIntern;

#pragma warning disable 1591 // ReSharper disable InconsistentNaming

using System.Collections.Immutable;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

using blueControlAPI.Resources.ApiStructs.Door.Types;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Helper;





internal static partial class AppData
{
	internal static partial class AppFunctionConfig
	{
		internal static partial class PermanentUnlockingConfig
		{
			/// <summary>
			/// The default 594 assumes `data` begins at absolute offset 594, so this byte lands at
			/// index 603 − 594 = 9. Pass 0 instead when `data` is the whole memory image.
			/// </summary>
			public static byte GetUseDfgCalendarFrom(ReadOnlySpan<byte> data, int dataStartsAt = 594)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(603 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// The 22 bytes run from 604 to 625 and end exactly where `EMAConfig` starts at 626.
			/// They are returned raw through `Array22.FromSpan`, not decoded as a number.
			/// </summary>
			public static Array22 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 594)
			{
				return Array22.FromSpan(data.Slice(604 - dataStartsAt, 22));
			}

		}
		/// <summary>
		/// The group spans 626 to 641 (626 + 16 = 642 = `_EndOffset`). The six bytes 642 to 647
		/// fall before `TKEventConfig` starts at 648, and no class here maps them.
		/// </summary>
		internal static class EMAConfig
		{
			public const ushort _StartOffset = 626;

			public const ushort ToggleRequestPresenceTime = 626;
			public const ushort ToggleRequestPresenceTime_Length = 2;
			public const ushort ToggleMode = 628;
			public const ushort ToggleMode_Length = 1;
			/// <summary>
			/// Fields are packed back to back with no alignment padding. This two-byte field sits
			/// at the odd offset 629, so the next field starts at 629 + 2 = 631.
			/// </summary>
			public const ushort PulseTime = 629;
			public const ushort PulseTime_Length = 2;
			public const ushort ToggleControlTime = 631;
			public const ushort ToggleControlTime_Length = 2;
			public const ushort LevelDefinitionArmed = 633;
			public const ushort LevelDefinitionArmed_Length = 1;
			public const ushort LevelDefinitionAlarm = 634;
			public const ushort LevelDefinitionAlarm_Length = 1;
			public const ushort LevelDefinitionArmingPossible = 635;
			public const ushort LevelDefinitionArmingPossible_Length = 1;
			public const ushort Reserved = 636;
			public const ushort Reserved_Length = 6;
			public const ushort _EndOffset = 642;
			public const ushort _Length = 16;

			/// <summary>
			/// Each getter slices at the field's absolute offset minus `dataStartsAt`. With the
			/// default 626 this field is at index 0 of `data`. If `dataStartsAt` is larger than the
			/// field offset the start goes negative, and `Span.Slice` throws
			/// `ArgumentOutOfRangeException`. It throws the same way when `data` is too short to
			/// hold the field.
			/// </summary>
			public static ushort GetToggleRequestPresenceTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(626 - dataStartsAt, 2), true);
			}
			public static byte GetToggleModeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(628 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// Worked case: passing the whole image with `dataStartsAt` 0 slices bytes 629 and 630.
			/// Passing only this group's 16 bytes with the default 626 slices indices 3 and 4. Both
			/// read the same two bytes.
			/// </summary>
			public static ushort GetPulseTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(629 - dataStartsAt, 2), true);
			}
			public static ushort GetToggleControlTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(631 - dataStartsAt, 2), true);
			}
			public static byte GetLevelDefinitionArmedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(633 - dataStartsAt, 1), true);
			}
			public static byte GetLevelDefinitionAlarmFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(634 - dataStartsAt, 1), true);
			}
			public static byte GetLevelDefinitionArmingPossibleFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(635 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// The reserved tail goes through `Array6.FromSpan`, so the six bytes come back as a
			/// block rather than an integer. They cover indices 10 to 15, the last index of the
			/// group.
			/// </summary>
			public static Array6 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 626)
			{
				return Array6.FromSpan(data.Slice(636 - dataStartsAt, 6));
			}

		}
		/// <summary>
		/// Ten one-byte fields occupy 648 to 657, followed by six reserved bytes. 648 + 16 = 664,
		/// which is also `VNEventConfig`'s start.
		/// </summary>
		internal static class TKEventConfig
		{
			public const ushort _StartOffset = 648;

			public const ushort Access = 648;
			public const ushort Access_Length = 1;
			public const ushort Time = 649;
			public const ushort Time_Length = 1;
			public const ushort Memory = 650;
			public const ushort Memory_Length = 1;
			public const ushort Hardware = 651;
			public const ushort Hardware_Length = 1;
			public const ushort Power = 652;
			public const ushort Power_Length = 1;
			public const ushort Programming = 653;
			public const ushort Programming_Length = 1;
			public const ushort Reset = 654;
			public const ushort Reset_Length = 1;
			public const ushort Update = 655;
			public const ushort Update_Length = 1;
			public const ushort Other = 656;
			public const ushort Other_Length = 1;
			public const ushort Development = 657;
			public const ushort Development_Length = 1;
			public const ushort Reserved = 658;
			public const ushort Reserved_Length = 6;
			public const ushort _EndOffset = 664;
			public const ushort _Length = 16;

			/// <summary>
			/// With the default 648 the one-byte fields map to indices 0 to 9 in order, so
			/// `Development` at 657 is index 9.
			/// </summary>
			public static byte GetAccessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(648 - dataStartsAt, 1), true);
			}
			public static byte GetTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(649 - dataStartsAt, 1), true);
			}
			public static byte GetMemoryFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(650 - dataStartsAt, 1), true);
			}
			public static byte GetHardwareFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(651 - dataStartsAt, 1), true);
			}
			public static byte GetPowerFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(652 - dataStartsAt, 1), true);
			}
			public static byte GetProgrammingFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(653 - dataStartsAt, 1), true);
			}
			public static byte GetResetFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(654 - dataStartsAt, 1), true);
			}
			public static byte GetUpdateFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(655 - dataStartsAt, 1), true);
			}
			public static byte GetOtherFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(656 - dataStartsAt, 1), true);
			}
			public static byte GetDevelopmentFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(657 - dataStartsAt, 1), true);
			}
			public static Array6 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 648)
			{
				return Array6.FromSpan(data.Slice(658 - dataStartsAt, 6));
			}

		}
		/// <summary>
		/// The group covers 664 to 673 (`_Length` 10). It ends at 674, where
		/// `TransponderAccessConfiguration` begins.
		/// </summary>
		internal static class VNEventConfig
		{
			public const ushort _StartOffset = 664;

			public const ushort AccessEvents = 664;
			public const ushort AccessEvents_Length = 1;
			public const ushort StatusEvents = 665;
			public const ushort StatusEvents_Length = 1;
			public const ushort EventListLevelForVnEvent = 666;
			public const ushort EventListLevelForVnEvent_Length = 1;
			public const ushort NumberOfEventListLevelReachedVnEvents = 667;
			public const ushort NumberOfEventListLevelReachedVnEvents_Length = 1;
			public const ushort DayDifferenceAccessAttempts = 668;
			public const ushort DayDifferenceAccessAttempts_Length = 1;
			public const ushort Reserved = 669;
			public const ushort Reserved_Length = 5;
			public const ushort _EndOffset = 674;
			public const ushort _Length = 10;

			public static byte GetAccessEventsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 664)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(664 - dataStartsAt, 1), true);
			}
			public static byte GetStatusEventsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 664)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(665 - dataStartsAt, 1), true);
			}
			public static byte GetEventListLevelForVnEventFrom(ReadOnlySpan<byte> data, int dataStartsAt = 664)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(666 - dataStartsAt, 1), true);
			}
			public static byte GetNumberOfEventListLevelReachedVnEventsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 664)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(667 - dataStartsAt, 1), true);
			}
			public static byte GetDayDifferenceAccessAttemptsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 664)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(668 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// The five reserved bytes 669 to 673 are the last in the group. With the default 664
			/// they are indices 5 to 9.
			/// </summary>
			public static Array5 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 664)
			{
				return Array5.FromSpan(data.Slice(669 - dataStartsAt, 5));
			}

		}
		/// <summary>
		/// Four one-byte fields and six reserved bytes span 674 to 683. The three bytes 684 to 686
		/// lie before `WsspSlavesConfig` at 687 and are not mapped here.
		/// </summary>
		internal static class TransponderAccessConfiguration
		{
			public const ushort _StartOffset = 674;

			public const ushort Ev1BackwardCompatibility = 674;
			public const ushort Ev1BackwardCompatibility_Length = 1;
			public const ushort UseAlwaysEv1SecureMessaging = 675;
			public const ushort UseAlwaysEv1SecureMessaging_Length = 1;
			public const ushort PerformProximityCheckAfterAuth = 676;
			public const ushort PerformProximityCheckAfterAuth_Length = 1;
			public const ushort ProximityCheckCycles = 677;
			public const ushort ProximityCheckCycles_Length = 1;
			public const ushort Reserved = 678;
			public const ushort Reserved_Length = 6;
			public const ushort _EndOffset = 684;
			public const ushort _Length = 10;

			public static byte GetEv1BackwardCompatibilityFrom(ReadOnlySpan<byte> data, int dataStartsAt = 674)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(674 - dataStartsAt, 1), true);
			}
			public static byte GetUseAlwaysEv1SecureMessagingFrom(ReadOnlySpan<byte> data, int dataStartsAt = 674)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(675 - dataStartsAt, 1), true);
			}
			public static byte GetPerformProximityCheckAfterAuthFrom(ReadOnlySpan<byte> data, int dataStartsAt = 674)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(676 - dataStartsAt, 1), true);
			}
			public static byte GetProximityCheckCyclesFrom(ReadOnlySpan<byte> data, int dataStartsAt = 674)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(677 - dataStartsAt, 1), true);
			}
			public static Array6 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 674)
			{
				return Array6.FromSpan(data.Slice(678 - dataStartsAt, 6));
			}

		}
		/// <summary>
		/// Five four-byte fields fill 687 to 706 with no reserved tail. 687 + 5 × 4 = 707, which
		/// matches both `_EndOffset` and `AccessLevelRestrictions`' start.
		/// </summary>
		internal static class WsspSlavesConfig
		{
			public const ushort _StartOffset = 687;

			public const ushort LanbenexControlUnit = 687;
			public const ushort LanbenexControlUnit_Length = 4;
			public const ushort LanbenexPinTerminal = 691;
			public const ushort LanbenexPinTerminal_Length = 4;
			public const ushort LanbenexRelayBox1 = 695;
			public const ushort LanbenexRelayBox1_Length = 4;
			public const ushort LanbenexRelayBox2 = 699;
			public const ushort LanbenexRelayBox2_Length = 4;
			public const ushort LanbenexRelayBox3 = 703;
			public const ushort LanbenexRelayBox3_Length = 4;
			public const ushort _EndOffset = 707;
			public const ushort _Length = 20;

			/// <summary>
			/// Reading a `uint` from the odd offset 687 works because the value is built from a
			/// sliced byte span, not by aligned memory access. With the default 687,
			/// `LanbenexRelayBox3` starts at 703 − 687 = 16 and ends at index 19, the group's last
			/// byte.
			/// </summary>
			public static uint GetLanbenexControlUnitFrom(ReadOnlySpan<byte> data, int dataStartsAt = 687)
			{
				return StructHelper.ReadAsLittleEndian<uint>(data.Slice(687 - dataStartsAt, 4), true);
			}
			public static uint GetLanbenexPinTerminalFrom(ReadOnlySpan<byte> data, int dataStartsAt = 687)
			{
				return StructHelper.ReadAsLittleEndian<uint>(data.Slice(691 - dataStartsAt, 4), true);
			}
			public static uint GetLanbenexRelayBox1From(ReadOnlySpan<byte> data, int dataStartsAt = 687)
			{
				return StructHelper.ReadAsLittleEndian<uint>(data.Slice(695 - dataStartsAt, 4), true);
			}
			public static uint GetLanbenexRelayBox2From(ReadOnlySpan<byte> data, int dataStartsAt = 687)
			{
				return StructHelper.ReadAsLittleEndian<uint>(data.Slice(699 - dataStartsAt, 4), true);
			}
			public static uint GetLanbenexRelayBox3From(ReadOnlySpan<byte> data, int dataStartsAt = 687)
			{
				return StructHelper.ReadAsLittleEndian<uint>(data.Slice(703 - dataStartsAt, 4), true);
			}

		}
		/// <summary>
		/// Two two-byte fields cover 707 to 710. They are returned as raw `Array2` blocks, not as
		/// `ushort` values. The sixteen bytes 711 to 726 lie before `FreeChoiceOfLocker` at 727 and
		/// no class here maps them.
		/// </summary>
		internal static class AccessLevelRestrictions
		{
			public const ushort _StartOffset = 707;

			public const ushort Bxp = 707;
			public const ushort Bxp_Length = 2;
			public const ushort Bea = 709;
			public const ushort Bea_Length = 2;
			public const ushort _EndOffset = 711;
			public const ushort _Length = 4;

			public static Array2 GetBxpFrom(ReadOnlySpan<byte> data, int dataStartsAt = 707)
			{
				return Array2.FromSpan(data.Slice(707 - dataStartsAt, 2));
			}
			public static Array2 GetBeaFrom(ReadOnlySpan<byte> data, int dataStartsAt = 707)
			{
				return Array2.FromSpan(data.Slice(709 - dataStartsAt, 2));
			}

		}
		/// <summary>
		/// One- and two-byte fields are mixed here, which gives an odd `_Length` of 19. The group
		/// spans 727 to 745 and ends at 746, where `MiniDisplay` starts.
		/// </summary>
		internal static class FreeChoiceOfLocker
		{
			public const ushort _StartOffset = 727;

			public const ushort Mode = 727;
			public const ushort Mode_Length = 1;
			public const ushort MaximumNumberOfOccupations = 728;
			public const ushort MaximumNumberOfOccupations_Length = 1;
			public const ushort GroupSupport = 729;
			public const ushort GroupSupport_Length = 1;
			public const ushort MaximumNumberOfOccupationsPerGroup = 730;
			public const ushort MaximumNumberOfOccupationsPerGroup_Length = 1;
			public const ushort Group = 731;
			public const ushort Group_Length = 1;
			public const ushort AutoLockOrOpenTimeRelative = 732;
			public const ushort AutoLockOrOpenTimeRelative_Length = 2;
			public const ushort AutoLockOrOpenTimeAbsolute = 734;
			public const ushort AutoLockOrOpenTimeAbsolute_Length = 2;
			public const ushort DisplayConfiguration = 736;
			public const ushort DisplayConfiguration_Length = 1;
			public const ushort DisplayIntervalInSeconds = 737;
			public const ushort DisplayIntervalInSeconds_Length = 1;
			/// <summary>
			/// The start and end values are returned as stored `ushort` numbers. The getters do no
			/// range check, so any value up to 65535 passes through unchanged.
			/// </summary>
			public const ushort DisplayStartingTimeMinuteOfTheDay = 738;
			public const ushort DisplayStartingTimeMinuteOfTheDay_Length = 2;
			public const ushort DisplayEndTimeMinuteOfTheDay = 740;
			public const ushort DisplayEndTimeMinuteOfTheDay_Length = 2;
			/// <summary>
			/// This getter returns the stored byte with no unit conversion, so any scaling is left
			/// to the caller.
			/// </summary>
			public const ushort DeadTimein100Ms = 742;
			public const ushort DeadTimein100Ms_Length = 1;
			public const ushort Reserved = 743;
			public const ushort Reserved_Length = 3;
			public const ushort _EndOffset = 746;
			public const ushort _Length = 19;

			public static byte GetModeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(727 - dataStartsAt, 1), true);
			}
			public static byte GetMaximumNumberOfOccupationsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(728 - dataStartsAt, 1), true);
			}
			public static byte GetGroupSupportFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(729 - dataStartsAt, 1), true);
			}
			public static byte GetMaximumNumberOfOccupationsPerGroupFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(730 - dataStartsAt, 1), true);
			}
			public static byte GetGroupFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(731 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// The relative and absolute values are separate two-byte fields at 732 and 734. With
			/// the default 727 they map to indices 5 and 7.
			/// </summary>
			public static ushort GetAutoLockOrOpenTimeRelativeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(732 - dataStartsAt, 2), true);
			}
			public static ushort GetAutoLockOrOpenTimeAbsoluteFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(734 - dataStartsAt, 2), true);
			}
			public static byte GetDisplayConfigurationFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(736 - dataStartsAt, 1), true);
			}
			public static byte GetDisplayIntervalInSecondsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(737 - dataStartsAt, 1), true);
			}
			public static ushort GetDisplayStartingTimeMinuteOfTheDayFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(738 - dataStartsAt, 2), true);
			}
			public static ushort GetDisplayEndTimeMinuteOfTheDayFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(740 - dataStartsAt, 2), true);
			}
			public static byte GetDeadTimein100MsFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(742 - dataStartsAt, 1), true);
			}
			public static Array3 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 727)
			{
				return Array3.FromSpan(data.Slice(743 - dataStartsAt, 3));
			}

		}
		/// <summary>
		/// Seven fields and eight reserved bytes span 746 to 761. `_EndOffset` 762 is 746 + 16.
		/// </summary>
		internal static class MiniDisplay
		{
			public const ushort _StartOffset = 746;

			public const ushort DisplayMode = 746;
			public const ushort DisplayMode_Length = 1;
			public const ushort SingleSignalingTime = 747;
			public const ushort SingleSignalingTime_Length = 2;
			public const ushort ImageIdActuator1Granted = 749;
			public const ushort ImageIdActuator1Granted_Length = 1;
			public const ushort ImageIdActuator1Denied = 750;
			public const ushort ImageIdActuator1Denied_Length = 1;
			public const ushort ImageIdActuator2Granted = 751;
			public const ushort ImageIdActuator2Granted_Length = 1;
			public const ushort ImageIdActuator2Denied = 752;
			public const ushort ImageIdActuator2Denied_Length = 1;
			public const ushort BacklightBrightness = 753;
			public const ushort BacklightBrightness_Length = 1;
			public const ushort Reserved = 754;
			public const ushort Reserved_Length = 8;
			public const ushort _EndOffset = 762;
			public const ushort _Length = 16;

			public static byte GetDisplayModeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(746 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// This field starts at the odd offset 747. With the default 746 it covers indices 1
			/// and 2, which is why the first image-id byte is at index 3.
			/// </summary>
			public static ushort GetSingleSignalingTimeFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<ushort>(data.Slice(747 - dataStartsAt, 2), true);
			}
			public static byte GetImageIdActuator1GrantedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(749 - dataStartsAt, 1), true);
			}
			public static byte GetImageIdActuator1DeniedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(750 - dataStartsAt, 1), true);
			}
			public static byte GetImageIdActuator2GrantedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(751 - dataStartsAt, 1), true);
			}
			public static byte GetImageIdActuator2DeniedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(752 - dataStartsAt, 1), true);
			}
			public static byte GetBacklightBrightnessFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(753 - dataStartsAt, 1), true);
			}
			public static Array8 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 746)
			{
				return Array8.FromSpan(data.Slice(754 - dataStartsAt, 8));
			}

		}
	}
	internal static partial class ConstantSystemParameter
	{
		/// <summary>
		/// The group spans 817 to 872 (`_Length` 56). Its own constants skip 842 to 857; those
		/// bytes are mapped by the nested `ChangeSystemInfos`, which uses the same absolute
		/// offsets. `ConfigurationNumber` resumes at 858, right after that range.
		/// </summary>
		public const ushort _StartOffset = 817;

		/// <summary>
		/// The twelve bytes are only delivered as a raw `Array12` by the getter below. No date
		/// parsing happens here.
		/// </summary>
		public const ushort ProgTimeUtc = 817;
		public const ushort ProgTimeUtc_Length = 12;
		public const ushort ProgSoftwareFlag = 829;
		public const ushort ProgSoftwareFlag_Length = 1;
		public const ushort ProgSoftwareVersion = 830;
		public const ushort ProgSoftwareVersion_Length = 3;
		public const ushort ProgSoftwareAdditionalInfos = 833;
		public const ushort ProgSoftwareAdditionalInfos_Length = 3;
		public const ushort SystemNumber = 836;
		public const ushort SystemNumber_Length = 5;
		public const ushort UseMcuKeyStoreForTrATkXAKey = 841;
		public const ushort UseMcuKeyStoreForTrATkXAKey_Length = 1;
		public const ushort ConfigurationNumber = 858;
		public const ushort ConfigurationNumber_Length = 4;
		public const ushort Reserved = 862;
		public const ushort Reserved_Length = 11;
		public const ushort _EndOffset = 873;
		public const ushort _Length = 56;

		/// <summary>
		/// Each set is built once when the type initializes and cannot be modified afterwards.
		/// Membership tests go through `Contains`. Every W set is a subset of the R set with the
		/// same prefix, and `WsspProgSlave` appears in all six sets.
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageR = new[] {
			AccessLevel.WsspProgSlave, AccessLevel.WsspReadSlaveInfFertigungsAnlage, AccessLevel.FertigungsProgr, AccessLevel.FertigungsProgRest,
			AccessLevel.FertigungsRead, AccessLevel.RohlingReadFertigung,
		}.ToImmutableHashSet();
		public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsFertigungsAnlageW = new[] {
			AccessLevel.WsspProgSlave, AccessLevel.FertigungsProgr, AccessLevel.FertigungsProgRest,
		}.ToImmutableHashSet();
		/// <summary>
		/// `RohlingReadFertigung` is in both this set and `_AccessLevelsFertigungsAnlageR`.
		/// `FertigungsReadRohling` is only in this one.
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageR = new[] {
			AccessLevel.WsspProgSlave, AccessLevel.WsspReadSlaveInfRohlingMaster, AccessLevel.WsspReadSlaveInfRohlingSlave, AccessLevel.RohlingProg,
			AccessLevel.RohlingProgRest, AccessLevel.RohlingRead, AccessLevel.RohlingReadFertigung, AccessLevel.FertigungsReadRohling,
		}.ToImmutableHashSet();
		/// <summary>
		/// This set and `_AccessLevelsKundenAnlageW` hold the same three levels.
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsRohlingAnlageW = new[] {
			AccessLevel.WsspProgSlave, AccessLevel.RohlingProg, AccessLevel.RohlingProgRest,
		}.ToImmutableHashSet();
		/// <summary>
		/// This set holds `RohlingProg`, `RohlingProgRest` and `RohlingRead` but none of the
		/// Fertigungs levels.
		/// </summary>
		public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageR = new[] {
			AccessLevel.WsspReadSlaveInfKundenEbene, AccessLevel.WsspProgSlave, AccessLevel.RohlingProg, AccessLevel.RohlingProgRest,
			AccessLevel.RohlingRead,
		}.ToImmutableHashSet();
		public static readonly ImmutableHashSet<AccessLevel> _AccessLevelsKundenAnlageW = new[] {
			AccessLevel.WsspProgSlave, AccessLevel.RohlingProg, AccessLevel.RohlingProgRest,
		}.ToImmutableHashSet();

		/// <summary>
		/// With the default 817 the timestamp block is indices 0 to 11 of `data`. With a whole
		/// image, pass 0 so it is read from 817 to 828.
		/// </summary>
		public static Array12 GetProgTimeUtcFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return Array12.FromSpan(data.Slice(817 - dataStartsAt, 12));
		}
		public static byte GetProgSoftwareFlagFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return StructHelper.ReadAsLittleEndian<byte>(data.Slice(829 - dataStartsAt, 1), true);
		}
		public static Array3 GetProgSoftwareVersionFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return Array3.FromSpan(data.Slice(830 - dataStartsAt, 3));
		}
		public static Array3 GetProgSoftwareAdditionalInfosFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return Array3.FromSpan(data.Slice(833 - dataStartsAt, 3));
		}
		/// <summary>
		/// The five bytes 836 to 840 are returned as a raw `Array5`. With the default 817 they are
		/// indices 19 to 23.
		/// </summary>
		public static Array5 GetSystemNumberFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return Array5.FromSpan(data.Slice(836 - dataStartsAt, 5));
		}
		public static byte GetUseMcuKeyStoreForTrATkXAKeyFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return StructHelper.ReadAsLittleEndian<byte>(data.Slice(841 - dataStartsAt, 1), true);
		}
		/// <summary>
		/// With the default 817 this four-byte field starts at index 858 − 817 = 41. It follows the
		/// sixteen bytes that `ChangeSystemInfos` maps.
		/// </summary>
		public static uint GetConfigurationNumberFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return StructHelper.ReadAsLittleEndian<uint>(data.Slice(858 - dataStartsAt, 4), true);
		}
		/// <summary>
		/// The eleven reserved bytes end at 862 + 11 = 873, the group's `_EndOffset`. With the
		/// default 817 they are indices 45 to 55.
		/// </summary>
		public static Array11 GetReservedFrom(ReadOnlySpan<byte> data, int dataStartsAt = 817)
		{
			return Array11.FromSpan(data.Slice(862 - dataStartsAt, 11));
		}

		internal static partial class ChangeSystemInfos
		{
			/// <summary>
			/// This range (842 to 857) lies inside `ConstantSystemParameter`, but its getters
			/// default `dataStartsAt` to 842, not 817. Given a span that starts at 817, callers
			/// must pass 817 explicitly. For example, `GetChangeSystemStatusFrom(span, 817)` slices
			/// index 25. Using the default would slice index 0 and read the first byte of
			/// `ProgTimeUtc` instead.
			/// </summary>
			public const ushort _StartOffset = 842;

			public const ushort ChangeSystemStatus = 842;
			public const ushort ChangeSystemStatus_Length = 1;
			public const ushort ChangeSystemLanbenexNew = 843;
			public const ushort ChangeSystemLanbenexNew_Length = 4;
			public const ushort ChangeSystemSystemNumberNew = 847;
			public const ushort ChangeSystemSystemNumberNew_Length = 5;
			public const ushort ChangeSystemMainKeyStoreDivTkAOcKeyVersionOld = 852;
			public const ushort ChangeSystemMainKeyStoreDivTkAOcKeyVersionOld_Length = 1;
			public const ushort ChangeSystemMainKeyStoreDivTkAOcKeyVersionNew = 853;
			public const ushort ChangeSystemMainKeyStoreDivTkAOcKeyVersionNew_Length = 1;
			public const ushort ChangeSystemMcuKeyStoreDivTkAMcuocKeyVersionOld = 854;
			public const ushort ChangeSystemMcuKeyStoreDivTkAMcuocKeyVersionOld_Length = 1;
			public const ushort ChangeSystemMcuKeyStoreDivTkAMcuocKeyVersionNew = 855;
			public const ushort ChangeSystemMcuKeyStoreDivTkAMcuocKeyVersionNew_Length = 1;
			public const ushort ChangeSystemMainKeyStoreDivTkAVsKeyVersionOld = 856;
			public const ushort ChangeSystemMainKeyStoreDivTkAVsKeyVersionOld_Length = 1;
			public const ushort ChangeSystemMainKeyStoreDivTkAVsKeyVersionNew = 857;
			public const ushort ChangeSystemMainKeyStoreDivTkAVsKeyVersionNew_Length = 1;
			public const ushort _EndOffset = 858;
			public const ushort _Length = 16;

			/// <summary>
			/// A single byte read at index 0 when `data` starts at 842, or at index 842 when the
			/// whole image is passed with `dataStartsAt` 0.
			/// </summary>
			public static byte GetChangeSystemStatusFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
			{
				return StructHelper.ReadAsLittleEndian<byte>(data.Slice(842 - dataStartsAt, 1), true);
			}
			/// <summary>
			/// The 4-byte field at 843 is odd-aligned and read little-endian into a uint, the same
			/// as the LANBENEX values in WsspSlavesConfig.
			/// </summary>
			public static uint GetChangeSystemLanbenexNewFrom(ReadOnlySpan<byte> data, int dataStartsAt = 842)
			{
				// With the default 842 the slice covers indices 1 to 4 of `data`. The next field,
				// `ChangeSystemSystemNumberNew`, therefore begins at index 5 (absolute 847).
				return StructHelper.ReadAsLittleEndian<uint>(data.Slice(843 - dataStartsAt, 4), true);
			}

		}
	}
}
