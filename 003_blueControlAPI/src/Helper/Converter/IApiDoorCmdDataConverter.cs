/*
 * Stores door commands as byte arrays through an Entity Framework Core value converter, and maps
 * them onto transaction messages and command types. Storing writes a two-byte little-endian
 * command code, then the command's own payload; loading reads that code back and hands the
 * remaining bytes to DataParser, so both directions rely on the same layout.
 * ConvertToLocalCVnTransaction and ConvertToVnBefehlType test the same patterns in the same order,
 * so a command's transaction body and its type are chosen together.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Buffers.Binary;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryIntern.WriteAppData;
using static blueControlAPI.Resources.ApiStructs.Door.MemoryIntern.AppData.AppFunctionConfig;
using blueControlAPI.WhComm.Common;
using CmdData = blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit.CmdData;
using WriteAppDataCmdData = blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryIntern.WriteAppData.CmdData;
using PermanentUnlockingConfig = blueControlAPI.WhComm.Common.PermanentUnlockingConfig;
using AppPermanentUnlockingConfig = blueControlAPI.Resources.ApiStructs.Door.MemoryIntern.AppData.AppFunctionConfig.PermanentUnlockingConfig;

namespace blueControlAPI.Helper.Converter
{
    // ReSharper disable once UnusedType.Global
    internal sealed class IApiDoorCmdDataConverter : ValueConverter<IApiDoorCmdData, byte[]>
    {
        // ReSharper disable once SuggestBaseTypeForParameterInConstructor
        public IApiDoorCmdDataConverter() : base(data => ConvertToBytes(data), data => ConvertToCmdData(data))
        { }

        public static byte[] ConvertToBytes(IApiDoorCmdData cmdData)
        {
            // The array is sized exactly: a payload whose GetBinaryLength is 5 gives a 7-byte
            // array, with the code in bytes 0–1 and the payload in bytes 2–6.
            var resultData = new byte[sizeof(ushort) + cmdData.GetBinaryLength()];

            var cmdSpan = resultData.AsSpan(start: 0, length: sizeof(ushort));
            // The code goes first so that ConvertToCmdData can read it before it knows which
            // payload type follows.
            BinaryPrimitives.WriteUInt16LittleEndian(cmdSpan, cmdData.GetCmdCode());

            var dataSpan = resultData.AsSpan(start: sizeof(ushort));
            // ToSpan gets a span of exactly GetBinaryLength bytes, the rest of the array after the
            // code.
            cmdData.ToSpan(dataSpan);

            return resultData;
        }

        public static IApiDoorCmdData ConvertToCmdData(byte[] bytes)
        {
            // Input shorter than two bytes makes AsSpan throw ArgumentOutOfRangeException before
            // any parsing.
            var cmdCode = BinaryPrimitives.ReadUInt16LittleEndian(bytes.AsSpan(start: 0, length: sizeof(ushort)));
            // The command code decides which payload type DataParser builds from the bytes after
            // the prefix.
            return DataParser.ParseCmdData(cmdCode, bytes.AsSpan(start: sizeof(ushort)));
        }

        // ReSharper disable once CognitiveComplexity
        public static LocalCVnTransaction ConvertToLocalCVnTransaction(IApiDoorCmdData cmdData)
        {
            // Arms are tried from top to bottom and the first match wins. A write at 594 of 10 to
            // 25 bytes satisfies both permanent unlocking arms, and the first takes it. A write at
            // 594 of 32 bytes ends at 626, so only the first arm accepts it.
            switch (cmdData)
            {
                // Only writes of exactly two bytes at 588 or 714 match. Offset 588 becomes actor 1
                // and 714 becomes actor 2, so the discard arm below is not reached. The bytes are
                // read little-endian: E8 03 gives an unlock time of 1000 ms.
                case WriteAppDataCmdData { ByteOffset: 588 or 714, Data: { Length: 2 } } cmd:
                    var setUnlockTime = new LocalCVnTransaction.Types.SetUnlockTime
                    {
                        Actor = cmd.ByteOffset switch
                        {
                            588 => 1u,
                            714 => 2u,
                            _ => throw new System.InvalidOperationException()
                        },
                        UnlockTimeMsecs = BinaryPrimitives.ReadUInt16LittleEndian(cmd.Data)
                    };
                    return new LocalCVnTransaction { SetUnlockTime = setUnlockTime };

                // The list pattern requires exactly one byte, and it must be 0 or 1. Any other
                // value or length at 648 skips every later arm and falls to the generic command.
                case WriteAppDataCmdData { ByteOffset: 648, Data: [0 or 1] } cmd:
                    return new LocalCVnTransaction
                    {
                        SetEventLoggingActive = new LocalCVnTransaction.Types.SetEventLoggingActive
                        {
                            Active = Convert.ToBoolean(cmd.Data[0])
                        }
                    };

                // The same single-byte 0-or-1 rule applies at 590; other writes at 590 also end as
                // generic commands.
                case WriteAppDataCmdData { ByteOffset: 590, Data: [0 or 1] } cmd:
                    return new LocalCVnTransaction
                    {
                        SetUseIdentmediumUnlockTime = new LocalCVnTransaction.Types.SetUseIdentmediumUnlockTime
                        {
                            UseIdentmediumUnlockTime = Convert.ToBoolean(cmd.Data[0])
                        }
                    };

                // Each field comes from an AppPermanentUnlockingConfig getter. The getter receives
                // both the written bytes and the offset they were written at.
                case WriteAppDataCmdData { ByteOffset: 594, Data.Length: >= 10 and <= 32 } cmd:
                    return new LocalCVnTransaction
                    {
                        ConfigurePermanentUnlocking = new LocalCVnTransaction.Types.ConfigurePermanentUnlocking
                        {
                            PermanentUnlockingConfig = new PermanentUnlockingConfig
                            {
                                Mode = (PermanentUnlockingConfig.Types.Mode)AppPermanentUnlockingConfig.GetConfigurationFrom(cmd.Data, cmd.ByteOffset),
                                ControlTimeMsecs = AppPermanentUnlockingConfig.GetControlTimeFrom(cmd.Data, cmd.ByteOffset),
                                TimeProfile = AppPermanentUnlockingConfig.GetTimeProfileFrom(cmd.Data, cmd.ByteOffset),
                                RelativeSwitchOffTimeMinutes = AppPermanentUnlockingConfig.GetRelativeSwitchOffTimeFrom(cmd.Data, cmd.ByteOffset),
                                TransponderAbsenceTimeSecs = AppPermanentUnlockingConfig.GetTransponderAbsenceTimeFrom(cmd.Data, cmd.ByteOffset),
                                FollowUpTimeSecs = AppPermanentUnlockingConfig.GetFollowUpTimeFrom(cmd.Data, cmd.ByteOffset),
                                SignalingIntervalSecs = AppPermanentUnlockingConfig.GetSignalingIntervalFrom(cmd.Data, cmd.ByteOffset),
                                UseDfgCalendar = Convert.ToBoolean(AppPermanentUnlockingConfig.GetUseDfgCalendarFrom(cmd.Data, cmd.ByteOffset))
                            }
                        }
                    };

                // A partial write inside 594–625 is accepted only if offset plus length stays
                // below 626. For example, offset 600 with 4 bytes ends at 604 and matches, but
                // offset 620 with 6 bytes reaches 626 and falls through to the generic command.
                case WriteAppDataCmdData { ByteOffset: >= 594 and < 626 } cmd when cmd.ByteOffset + cmd.Data.Length < 626:
                    return new LocalCVnTransaction
                    {
                        ConfigurePermanentUnlocking = new LocalCVnTransaction.Types.ConfigurePermanentUnlocking
                        {
                            PermanentUnlockingConfig = new PermanentUnlockingConfig
                            {
                                Mode = (PermanentUnlockingConfig.Types.Mode)AppPermanentUnlockingConfig.GetConfigurationFrom(cmd.Data, cmd.ByteOffset),
                                ControlTimeMsecs = AppPermanentUnlockingConfig.GetControlTimeFrom(cmd.Data, cmd.ByteOffset),
                                TimeProfile = AppPermanentUnlockingConfig.GetTimeProfileFrom(cmd.Data, cmd.ByteOffset),
                                RelativeSwitchOffTimeMinutes = AppPermanentUnlockingConfig.GetRelativeSwitchOffTimeFrom(cmd.Data, cmd.ByteOffset),
                                TransponderAbsenceTimeSecs = AppPermanentUnlockingConfig.GetTransponderAbsenceTimeFrom(cmd.Data, cmd.ByteOffset),
                                FollowUpTimeSecs = AppPermanentUnlockingConfig.GetFollowUpTimeFrom(cmd.Data, cmd.ByteOffset),
                                SignalingIntervalSecs = AppPermanentUnlockingConfig.GetSignalingIntervalFrom(cmd.Data, cmd.ByteOffset),
                                UseDfgCalendar = Convert.ToBoolean(AppPermanentUnlockingConfig.GetUseDfgCalendarFrom(cmd.Data, cmd.ByteOffset))
                            }
                        }
                    };

                // The SetLockBit command (aliased as CmdData) becomes a block request that carries
                // its AccessMediumId.
                case CmdData cmd:
                    return new LocalCVnTransaction
                    {
                        BlockIdentmedium = new LocalCVnTransaction.Types.BlockIdentmedium
                        {
                            IdOfIdentmediumToBlock = cmd.AccessMediumId
                        }
                    };

                // Everything unmatched, including app data writes at other offsets, is kept as its
                // raw command code plus the bytes from ToArray.
                default:
                    return new LocalCVnTransaction
                    {
                        GenericCommand = new LocalCVnTransaction.Types.GenericCommand
                        {
                            CmdCode = cmdData.GetCmdCode(),
                            CmdData = Google.Protobuf.ByteString.CopyFrom(cmdData.ToArray())
                        }
                    };
            }
        }

        /// <summary>
        /// Case order and patterns must stay in step with ConvertToLocalCVnTransaction. A permanent
        /// unlocking write at 594 of 10 to 32 bytes lands on the same type here.
        /// </summary>
        public static VnBefehlType ConvertToVnBefehlType(IApiDoorCmdData cmdData)
        {
            VnBefehlType cmdCode;

            switch (cmdData)
            {
                // Each arm repeats the pattern of the matching arm in
                // ConvertToLocalCVnTransaction, so the type reported here names the transaction
                // body built there.
                case WriteAppDataCmdData { ByteOffset: 588 or 714, Data: { Length: 2 } } cmd:
                    cmdCode = VnBefehlType.SetUnlockTime;
                    break;
                case WriteAppDataCmdData { ByteOffset: 648, Data: [0 or 1] } cmd:
                    cmdCode = VnBefehlType.SetEventLoggingActive;
                    break;
                case WriteAppDataCmdData { ByteOffset: 590, Data: [0 or 1] } cmd:
                    cmdCode = VnBefehlType.UseIdentmediumUnlockTime;
                    break;
                case WriteAppDataCmdData { ByteOffset: 594, Data.Length: >= 10 and <= 32 }:
                    cmdCode = VnBefehlType.ConfigurePermanentUnlocking;
                    break;
                // Offset plus length must stay below 626: offset 610 with 8 bytes ends at 618 and
                // qualifies.
                case WriteAppDataCmdData { ByteOffset: >= 594 and < 626 } cmd when cmd.ByteOffset + cmd.Data.Length < 626:
                    cmdCode = VnBefehlType.ConfigurePermanentUnlocking;
                    break;
                case CmdData cmd:
                    cmdCode = VnBefehlType.BlockIdentmedium;
                    break;
                // Any command not matched above is reported as generic, mirroring the default
                // transaction.
                default:
                    cmdCode = VnBefehlType.GenericCommand;
                    break;
            }

            return cmdCode;
        }

        public static ViralCVnTransaction ConvertToViralCVnTransaction(IApiDoorCmdData cmdData)
        {
            ViralCVnTransaction transaction;

            switch (cmdData)
            {
                // Only the SetLockBit command has a form in this transaction.
                case CmdData cmd:
                    transaction = new ViralCVnTransaction
                    {
                        BlockIdentmedium = new ViralCVnTransaction.Types.BlockIdentmedium
                        {
                            IdOfIdentmediumToBlock = cmd.AccessMediumId
                        }
                    };
                    break;
                default:
                    // Every other command throws ArgumentOutOfRangeException, with the command
                    // itself as the actual value.
                    throw new ArgumentOutOfRangeException(nameof(cmdData), cmdData, "Unknown CmdCode");
            }

            return transaction;
        }

    }

    /// <summary>
    /// The conversions in the form callers use them: as extension methods on the command.
    /// </summary>
    internal static class IApiDoorCmdDataConverterExtensions
    {
        /// <summary>
        /// Each extension forwards unchanged to the static method of the same name.
        /// </summary>
        public static LocalCVnTransaction ConvertToLocalCVnTransaction(this IApiDoorCmdData cmdData)
            => IApiDoorCmdDataConverter.ConvertToLocalCVnTransaction(cmdData);

        public static VnBefehlType ConvertToVnBefehlType(this IApiDoorCmdData cmdData)
            => IApiDoorCmdDataConverter.ConvertToVnBefehlType(cmdData);

        public static ViralCVnTransaction ConvertToViralCVnTransaction(this IApiDoorCmdData cmdData)
            => IApiDoorCmdDataConverter.ConvertToViralCVnTransaction(cmdData);
    }
}
