/*
 * Defines the byte payloads of several memory-related door commands, one static class per command
 * holding its Id, its 16-bit CmdCode and one AccessLevel set per ComponentState. The nested
 * CmdData and RespData records convert to and from little-endian byte spans of exactly BinarySize
 * bytes. ToSpan and the single-argument FromSpan throw ConvertErrorInStructHelper on any other
 * length. The FromSpan overload with bytesRead accepts a longer buffer, reads only its leading
 * BinarySize bytes and reports that count. Command records answer access checks through
 * GetAccessLevelsFor, and the records define equality, hashing and ToString by hand over exactly
 * the properties they serialize.
 */
#pragma warning disable CS1591 // Disable warning Missing XML comment for publicly visible type or member
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

#pragma warning restore CS1591 // Reenable warning Missing XML comment for publicly visible type or member

internal static partial class MemoryExtern
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class UpdateContinuationDataInitialize
    {
        /// <summary>
        /// Id 16 pairs with CmdCode 0x0310, whose low byte 0x10 is 16. The groups below keep the
        /// same relation: 17 with 0x0311, 18 with 0x0312 and 32 with 0x0320.
        /// </summary>
        public const Byte Id = 16; 
        public const ushort CmdCode = 0x0310; 

        /// <summary>
        /// These static immutable sets are shared by all CmdData instances and returned directly,
        /// so callers see them only as IReadOnlySet. Each of the three component states allows
        /// exactly MemoryExtern.
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.MemoryExtern]; 

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<UpdateContinuationDataInitialize.CmdData>, IApiDoorCmdData
        {
            /// <summary>
            /// Zero means the command has no payload: ToSpan accepts only an empty span and writes
            /// nothing, and FromSpan builds an instance without reading any byte.
            /// </summary>
            public const Int32 BinarySize = 0;

            /// <summary>
            /// For a sealed record the language requires EqualityContract to be private and
            /// non-virtual. Equals below compares by static type and never consults it.
            /// </summary>
            private Type EqualityContract => typeof(UpdateContinuationDataInitialize.CmdData);


            /// <summary>
            /// Returns the enclosing group's constant, so code holding only an IApiDoorCmdData can
            /// still find the wire command code.
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            /// <summary>
            /// Callers size the output buffer from this value; for this record it is always 0.
            /// </summary>
            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// The span must be exactly BinarySize long, not merely large enough; with a size of 0
            /// only an empty span passes, and any other length throws ConvertErrorInStructHelper.
            /// </summary>
            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Accepts a buffer at least BinarySize long and parses only its front, so a caller
            /// walking a larger buffer can advance by bytesRead. With BinarySize 0, even an empty
            /// span passes and bytesRead is 0, e.g. a 10-byte span yields bytesRead 0 with nothing
            /// consumed.
            /// </summary>
            public static UpdateContinuationDataInitialize.CmdData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < UpdateContinuationDataInitialize.CmdData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // bytesRead is always BinarySize, never the input length, and it is set before the
                // exact-length overload runs.
                bytesRead = UpdateContinuationDataInitialize.CmdData.BinarySize;
                // Slicing to exactly BinarySize makes the exact-length check in the other overload
                // succeed for any input that passed the minimum-length check above.
                return FromSpan(span.Slice(0, UpdateContinuationDataInitialize.CmdData.BinarySize));
            }

            /// <summary>
            /// Strict overload: the length must equal BinarySize, so trailing bytes are an error
            /// here rather than ignored.
            /// </summary>
            public static UpdateContinuationDataInitialize.CmdData FromSpan(ReadOnlySpan<Byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var ret = new UpdateContinuationDataInitialize.CmdData()
                {
                };

                return ret;
            }

            /// <summary>
            /// Explicit interface implementation that forwards to the static method, so the same
            /// lookup works with or without an instance.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Maps each known ComponentState to its shared set; any other value, such as an
            /// undefined enum number, throws ArgumentOutOfRangeException instead of returning an
            /// empty set.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                    _                               => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            /// <summary>
            /// With no properties, any non-null instance equals this one and null never does; the
            /// compiler-generated == and != operators use this method.
            /// </summary>
            public Boolean Equals(UpdateContinuationDataInitialize.CmdData? other)
            {
                bool ret = true;

                ret &= other is not null;

                return ret;
            }

            /// <summary>
            /// No fields are added, so every instance gets the same hash within a process, which
            /// matches Equals treating all instances as equal.
            /// </summary>
            public override Int32 GetHashCode()
            {
                HashCode hash = new();

                return hash.ToHashCode();
            }

            /// <summary>
            /// Produces "CmdData { }": the type name, then " { ", and no extra space because
            /// PrintMembers returns false.
            /// </summary>
            public override String ToString()
            {
                StringBuilder builder = new();

                builder.Append(nameof(UpdateContinuationDataInitialize.CmdData));
                builder.Append(" { ");

                if(PrintMembers(builder))
                {
                    builder.Append(' ');
                }

                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Returning false tells ToString that nothing was printed, so it skips the separating
            /// space before the closing brace.
            /// </summary>
            private Boolean PrintMembers(StringBuilder builder)
            {
                return false;
            }

            /// <summary>
            /// Copy constructor used by with-expressions; there are no properties to copy.
            /// </summary>
            private CmdData(UpdateContinuationDataInitialize.CmdData original)
            {
            }

            /// <summary>
            /// Public parameterless constructor; FromSpan uses it with an empty initializer.
            /// </summary>
            public CmdData()
            {
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<UpdateContinuationDataInitialize.RespData>, IApiDoorRespData
        {
            /// <summary>
            /// The response to this command is also empty, so its ToSpan and FromSpan only validate
            /// a zero length.
            /// </summary>
            public const Int32 BinarySize = 0;

            private Type EqualityContract => typeof(UpdateContinuationDataInitialize.RespData);


            /// <summary>
            /// A response reports the same CmdCode as its command, taken from the shared constant
            /// of the enclosing group.
            /// </summary>
            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Same minimum-length parse as the command side; bytesRead is 0 for this record.
            /// </summary>
            public static UpdateContinuationDataInitialize.RespData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < UpdateContinuationDataInitialize.RespData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = UpdateContinuationDataInitialize.RespData.BinarySize;
                return FromSpan(span.Slice(0, UpdateContinuationDataInitialize.RespData.BinarySize));
            }

            public static UpdateContinuationDataInitialize.RespData FromSpan(ReadOnlySpan<Byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var ret = new UpdateContinuationDataInitialize.RespData()
                {
                };

                return ret;
            }

            /// <summary>
            /// As with the command record, all non-null responses compare equal and null never
            /// does.
            /// </summary>
            public Boolean Equals(UpdateContinuationDataInitialize.RespData? other)
            {
                bool ret = true;

                ret &= other is not null;

                return ret;
            }

            public override Int32 GetHashCode()
            {
                HashCode hash = new();

                return hash.ToHashCode();
            }

            public override String ToString()
            {
                StringBuilder builder = new();

                builder.Append(nameof(UpdateContinuationDataInitialize.RespData));
                builder.Append(" { ");

                if(PrintMembers(builder))
                {
                    builder.Append(' ');
                }

                builder.Append('}');

                return builder.ToString();
            }

            private Boolean PrintMembers(StringBuilder builder)
            {
                return false;
            }

            private RespData(UpdateContinuationDataInitialize.RespData original)
            {
            }

            /// <summary>
            /// RespData has no GetAccessLevelsFor; in this group access levels are attached only to
            /// the command record.
            /// </summary>
            public RespData()
            {
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class UpdateContinuationDataRead
    {
        /// <summary>
        /// Id 17 and CmdCode 0x0311 identify the read command; its command payload is empty, and
        /// only its response carries data.
        /// </summary>
        public const Byte Id = 17; 
        public const ushort CmdCode = 0x0311; 

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.MemoryExtern]; 

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<UpdateContinuationDataRead.CmdData>, IApiDoorCmdData
        {
            /// <summary>
            /// An empty command: the request carries no bytes, and the data arrives in RespData
            /// below.
            /// </summary>
            public const Int32 BinarySize = 0;

            private Type EqualityContract => typeof(UpdateContinuationDataRead.CmdData);


            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static UpdateContinuationDataRead.CmdData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < UpdateContinuationDataRead.CmdData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = UpdateContinuationDataRead.CmdData.BinarySize;
                return FromSpan(span.Slice(0, UpdateContinuationDataRead.CmdData.BinarySize));
            }

            public static UpdateContinuationDataRead.CmdData FromSpan(ReadOnlySpan<Byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var ret = new UpdateContinuationDataRead.CmdData()
                {
                };

                return ret;
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Same mapping as the other command records: MemoryExtern for all three known states,
            /// and an exception for any other value.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                    _                               => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            public Boolean Equals(UpdateContinuationDataRead.CmdData? other)
            {
                bool ret = true;

                ret &= other is not null;

                return ret;
            }

            public override Int32 GetHashCode()
            {
                HashCode hash = new();

                return hash.ToHashCode();
            }

            public override String ToString()
            {
                StringBuilder builder = new();

                builder.Append(nameof(UpdateContinuationDataRead.CmdData));
                builder.Append(" { ");

                if(PrintMembers(builder))
                {
                    builder.Append(' ');
                }

                builder.Append('}');

                return builder.ToString();
            }

            private Boolean PrintMembers(StringBuilder builder)
            {
                return false;
            }

            private CmdData(UpdateContinuationDataRead.CmdData original)
            {
            }

            public CmdData()
            {
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<UpdateContinuationDataRead.RespData>, IApiDoorRespData
        {
            /// <summary>
            /// 69 bytes = State (1) + Signature (64) + SafeAddress (4), laid out back to back with
            /// no padding.
            /// </summary>
            public const Int32 BinarySize = 69;

            private Type EqualityContract => typeof(UpdateContinuationDataRead.RespData);

            /// <summary>
            /// Read from and written to byte offset 0.
            /// </summary>
            public required Byte State 
            {
                get;
                init;
            } 

            /// <summary>
            /// Occupies offsets 1 through 64; Array64 converts itself to and from that 64-byte
            /// slice.
            /// </summary>
            public required Array64 Signature 
            {
                get;
                init;
            } 

            /// <summary>
            /// Occupies offsets 65 through 68, least significant byte first, e.g. bytes 01 02 00 00
            /// read as 0x00000201, which is 513.
            /// </summary>
            public required UInt32 SafeAddress 
            {
                get;
                init;
            } 


            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// The write order and ranges must match FromSpan exactly; changing one offset without
            /// the other breaks round-tripping.
            /// </summary>
            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // A single byte has no byte order; it goes through the same helper as the wider
                // fields.
                StructHelper.WriteLittleEndian(this.State, span[0..1]);
                // The range 1..65 is exclusive at the end, giving exactly the 64 bytes that
                // Signature fills.
                this.Signature.ToSpan(span[1..65]);
                // The range 65..69 ends exactly at BinarySize, so the whole span is written with
                // no gap.
                StructHelper.WriteLittleEndian(this.SafeAddress, span[65..69]);
            }

            public static UpdateContinuationDataRead.RespData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < UpdateContinuationDataRead.RespData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = UpdateContinuationDataRead.RespData.BinarySize;
                return FromSpan(span.Slice(0, UpdateContinuationDataRead.RespData.BinarySize));
            }

            /// <summary>
            /// Requires exactly 69 bytes; a 70-byte span throws here, while the bytesRead overload
            /// would accept it and read the first 69.
            /// </summary>
            public static UpdateContinuationDataRead.RespData FromSpan(ReadOnlySpan<Byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                // All three required properties are set in the initializer from the same ranges
                // that ToSpan writes.
                var ret = new UpdateContinuationDataRead.RespData()
                {
                    State = StructHelper.ReadAsLittleEndian<Byte>(span[0..1], true),
                    Signature = Array64.FromSpan(span[1..65]),
                    SafeAddress = StructHelper.ReadAsLittleEndian<UInt32>(span[65..69], true),
                };

                return ret;
            }

            /// <summary>
            /// A null check comes first, then a reference-equality shortcut skips the field
            /// comparison when both sides are the same object.
            /// </summary>
            public Boolean Equals(UpdateContinuationDataRead.RespData? other)
            {
                bool ret = true;

                ret &= other is not null;

                if(ret)  
                {
                    if(!ReferenceEquals(this, other))
                    {
                        // The null-forgiving operator is sound here because this branch runs only
                        // after other was found non-null.
                        ret &= this.State == other!.State;
                        // Signature is compared with its own Equals rather than ==, so its
                        // equality rule decides this field.
                        ret &= this.Signature.Equals(other.Signature);
                        ret &= this.SafeAddress == other.SafeAddress;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Hashes the same three properties that Equals compares, so equal responses always
            /// produce equal hashes.
            /// </summary>
            public override Int32 GetHashCode()
            {
                HashCode hash = new();

                hash.Add(this.State);
                hash.Add(this.Signature);
                hash.Add(this.SafeAddress);

                return hash.ToHashCode();
            }

            public override String ToString()
            {
                StringBuilder builder = new();

                builder.Append(nameof(UpdateContinuationDataRead.RespData));
                builder.Append(" { ");

                if(PrintMembers(builder))
                {
                    builder.Append(' ');
                }

                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// EnsureSufficientExecutionStack throws InsufficientExecutionStackException when the
            /// stack is nearly exhausted, rather than letting nested ToString calls overflow it.
            /// The output looks like "RespData { State = 1, Signature = ..., SafeAddress = 513 }".
            /// </summary>
            private Boolean PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();

                builder.Append("State = ");
                builder.Append(this.State);
                builder.Append(", Signature = ");
                // Appends Signature's own ToString text.
                builder.Append(this.Signature);
                builder.Append(", SafeAddress = ");
                builder.Append(this.SafeAddress);

                // Returning true makes ToString add a space before the closing brace.
                return true;
            }

            /// <summary>
            /// SetsRequiredMembers tells the compiler this copy constructor assigns every required
            /// property, so with-expressions compile without an object initializer.
            /// </summary>
            [SetsRequiredMembers]
            private RespData(UpdateContinuationDataRead.RespData original)
            {
                this.State = original.State;
                this.Signature = original.Signature;
                this.SafeAddress = original.SafeAddress;
            }

            /// <summary>
            /// Because the properties are required, callers of this constructor must set State,
            /// Signature and SafeAddress in an object initializer.
            /// </summary>
            public RespData()
            {
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class EventListResetNotPickedUpEventsCounter
    {
        /// <summary>
        /// Id 18 and CmdCode 0x0312; this command sends one byte selecting an event list and gets
        /// an empty response.
        /// </summary>
        public const Byte Id = 18; 
        public const ushort CmdCode = 0x0312; 

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.MemoryExtern]; 

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<EventListResetNotPickedUpEventsCounter.CmdData>, IApiDoorCmdData
        {
            /// <summary>
            /// One byte, holding the EventList value.
            /// </summary>
            public const Int32 BinarySize = 1;

            private Type EqualityContract => typeof(EventListResetNotPickedUpEventsCounter.CmdData);

            /// <summary>
            /// Sent as a single byte, so only EventList values that fit in a byte travel unchanged.
            /// </summary>
            public required EventList EventList 
            {
                get;
                init;
            } 


            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // The enum is cast to Byte before writing, so the wire holds its numeric value in
                // offset 0.
                StructHelper.WriteLittleEndian((Byte)this.EventList, span[0..1]);
            }

            public static EventListResetNotPickedUpEventsCounter.CmdData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < EventListResetNotPickedUpEventsCounter.CmdData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = EventListResetNotPickedUpEventsCounter.CmdData.BinarySize;
                return FromSpan(span.Slice(0, EventListResetNotPickedUpEventsCounter.CmdData.BinarySize));
            }

            public static EventListResetNotPickedUpEventsCounter.CmdData FromSpan(ReadOnlySpan<Byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                // Casting the byte to EventList does not check range, so a byte that matches no
                // named member still yields an EventList value instead of an exception.
                var ret = new EventListResetNotPickedUpEventsCounter.CmdData()
                {
                    EventList = (EventList)StructHelper.ReadAsLittleEndian<Byte>(span[0..1], true),
                };

                return ret;
            }

            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(
                ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            /// <summary>
            /// Same mapping as the other command records: MemoryExtern for all three known states,
            /// and an exception for any other state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage    => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage     => AccessLevelsKundenAnlage,
                    _                               => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }

            /// <summary>
            /// Two commands are equal when both are non-null and select the same EventList; the
            /// reference check skips the comparison for the same object.
            /// </summary>
            public Boolean Equals(EventListResetNotPickedUpEventsCounter.CmdData? other)
            {
                bool ret = true;

                ret &= other is not null;

                if(ret)  
                {
                    if(!ReferenceEquals(this, other))
                    {
                        ret &= this.EventList == other!.EventList;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Only EventList feeds the hash, matching the single field that Equals compares.
            /// </summary>
            public override Int32 GetHashCode()
            {
                HashCode hash = new();

                hash.Add(this.EventList);

                return hash.ToHashCode();
            }

            public override String ToString()
            {
                StringBuilder builder = new();

                builder.Append(nameof(EventListResetNotPickedUpEventsCounter.CmdData));
                builder.Append(" { ");

                if(PrintMembers(builder))
                {
                    builder.Append(' ');
                }

                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Appends the EventList enum, which prints its member name, or its number when no
            /// member matches, e.g. "CmdData { EventList = 3 }".
            /// </summary>
            private Boolean PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();

                builder.Append("EventList = ");
                builder.Append(this.EventList);

                return true;
            }

            /// <summary>
            /// Copies the single required property, and SetsRequiredMembers lets with-expressions
            /// use this constructor without an initializer.
            /// </summary>
            [SetsRequiredMembers]
            private CmdData(EventListResetNotPickedUpEventsCounter.CmdData original)
            {
                this.EventList = original.EventList;
            }

            public CmdData()
            {
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<EventListResetNotPickedUpEventsCounter.RespData>, IApiDoorRespData
        {
            /// <summary>
            /// The reset command returns no payload, so parsing succeeds only on an empty span.
            /// </summary>
            public const Int32 BinarySize = 0;

            private Type EqualityContract => typeof(EventListResetNotPickedUpEventsCounter.RespData);


            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static EventListResetNotPickedUpEventsCounter.RespData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < EventListResetNotPickedUpEventsCounter.RespData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = EventListResetNotPickedUpEventsCounter.RespData.BinarySize;
                return FromSpan(span.Slice(0, EventListResetNotPickedUpEventsCounter.RespData.BinarySize));
            }

            public static EventListResetNotPickedUpEventsCounter.RespData FromSpan(ReadOnlySpan<Byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                var ret = new EventListResetNotPickedUpEventsCounter.RespData()
                {
                };

                return ret;
            }

            /// <summary>
            /// All non-null responses of this type are equal, since there are no fields to compare.
            /// </summary>
            public Boolean Equals(EventListResetNotPickedUpEventsCounter.RespData? other)
            {
                bool ret = true;

                ret &= other is not null;

                return ret;
            }

            public override Int32 GetHashCode()
            {
                HashCode hash = new();

                return hash.ToHashCode();
            }

            public override String ToString()
            {
                StringBuilder builder = new();

                builder.Append(nameof(EventListResetNotPickedUpEventsCounter.RespData));
                builder.Append(" { ");

                if(PrintMembers(builder))
                {
                    builder.Append(' ');
                }

                builder.Append('}');

                return builder.ToString();
            }

            private Boolean PrintMembers(StringBuilder builder)
            {
                return false;
            }

            private RespData(EventListResetNotPickedUpEventsCounter.RespData original)
            {
            }

            public RespData()
            {
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class RawDataGetMemoryInfos
    {
        /// <summary>
        /// Id 32 and CmdCode 0x0320; unlike the groups above, the class and its CmdData are
        /// declared partial.
        /// </summary>
        public const Byte Id = 32; 
        public const ushort CmdCode = 0x0320; 

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [AccessLevel.MemoryExtern]; 
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [AccessLevel.MemoryExtern]; 

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<RawDataGetMemoryInfos.CmdData>, IApiDoorCmdData
        {
            /// <summary>
            /// The command carries no payload; an empty span is the only valid ToSpan target.
            /// </summary>
            public const Int32 BinarySize = 0;

            private Type EqualityContract => typeof(RawDataGetMemoryInfos.CmdData);


            public ushort GetCmdCode()
            {
                return CmdCode;
            }

            public Int32 GetBinaryLength()
            {
                return BinarySize;
            }

            /// <summary>
            /// Only length is validated; with BinarySize 0, nothing is written.
            /// </summary>
            public void ToSpan(Span<Byte> span)
            {
                if(span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            /// <summary>
            /// Checks the minimum length, then passes an exactly BinarySize slice to this record's
            /// exact-length FromSpan overload.
            /// </summary>
            public static RawDataGetMemoryInfos.CmdData FromSpan(ReadOnlySpan<Byte> span, out Int32 bytesRead)
            {
                if (span.Length < RawDataGetMemoryInfos.CmdData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                // bytesRead is 0 here, so a caller advancing through a buffer stays at the same
                // position after this command.
                bytesRead = RawDataGetMemoryInfos.CmdData.BinarySize;
                return FromSpan(span.Slice(0, RawDataGetMemoryInfos.CmdData.BinarySize));
            }
        }
    }
}
#nullable restore
