#nullable enable
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using blueControlAPI.Helper;
using JetBrains.Annotations;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Immutable;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

/// <summary>
/// <para>Hardware BE80 API mapping</para>
/// <para>Provides access to Hardware BE80 API mapping</para>
/// </summary>
internal static partial class HardwareBE80
{
    /// <summary>
    /// <para>Read debug access lock status</para>
    /// </summary>
    internal static partial class ReadDebugAccessLockStatus
    {
        /// <summary>
        /// <para>DataClass for transmitting commands in the body to the backend</para>
        /// </summary>
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// <para>Creates a new instance from values copied from the original instance</para>
            /// </summary>
            /// <param name="original">The original instance.</param>
            /// <returns>A new instance with some values are copied from the <paramref name="original"/> instance.</returns>
            private CmdData([UsedImplicitly] CmdData original)
            {
            }
        
            /// <summary>
            /// <para>Creates a new instance</para>
            /// </summary>
            public CmdData()
            {
            }
        
            /// <summary>
            /// <para>Gets the accessLevels for the component state for this command id</para>
            /// </summary>
            /// <returns>A set of access levels for this command id and component state</returns>
            /// <exception cref="ArgumentOutOfRangeException">Can't find accessLevels for the given componentState</exception>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => ReadDebugAccessLockStatus.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => ReadDebugAccessLockStatus.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => ReadDebugAccessLockStatus.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
            
            /// <summary>
            /// <para>Indicates whether the current object is equal to another object of the same type.</para>
            /// </summary>
            /// <param name="other">An object to compare with this object.</param>
            /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
            public bool Equals(CmdData? other)
            {
                return other is not null;
            }
            
            /// <inheritdoc cref="object.GetHashCode" />
            public override int GetHashCode()
            {
                HashCode hash = default;
            
                return hash.ToHashCode();
            }
            
            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                StringBuilder stringBuilder = new("CmdData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }
            
                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }
            
            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }
        }
        
        
        /// <summary>
        /// <para>DataClass for receiving a response from the backend</para>
        /// </summary>
        [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// <para>The byte length of this data class if converted to a byte array</para>
            /// </summary>
            public const int BinarySize = 9;
            
            /// <summary>
            /// <para>Gets or sets the status of the lock control</para>
            /// </summary>
            public required byte Status
            {
                get;
                init;
            }
        
            /// <summary>
            /// <para>Gets or sets the colock status of the DLW</para>
            /// </summary>
            public required uint Dlw
            {
                get;
                init;
            }
        
            /// <summary>
            /// <para>Gets or sets the colock status of the ALW</para>
            /// </summary>
            public required uint Alw
            {
                get;
                init;
            }
        
        
        
            #region interface methods
                
            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 0x851F;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                StructHelper.WriteLittleEndian(Status, span.Slice(0x0000, 0x0001));
                StructHelper.WriteLittleEndian(Dlw, span.Slice(0x0001, 0x0004));
                StructHelper.WriteLittleEndian(Alw, span.Slice(0x0005, 0x0004));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while deserializing the data class from the buffer</exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while deserializing the data class from the buffer</exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                return new RespData
                {
                    Status = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0x0000, 0x0001)),
                    Dlw = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0x0001, 0x0004)),
                    Alw = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0x0005, 0x0004)),
                };
            }
            #endregion
        
            /// <inheritdoc cref="object.EqualityContract" />
            private Type EqualityContract => typeof(RespData);
        
            [SetsRequiredMembers]
            private RespData([UsedImplicitly] RespData original)
            {
                Status = original.Status;
                Dlw = original.Dlw;
                Alw = original.Alw;
            }
        
            /// <summary>
            /// <para>Creates a new instance</para>
            /// </summary>
            public RespData()
            {
            }
        
            /// <inheritdoc cref="object.Equals(object?)" />
            public bool Equals(RespData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                            Status == other.Status &&
                            Dlw == other.Dlw &&
                            Alw == other.Alw);
            }
        
            /// <inheritdoc cref="object.GetHashCode" />
            public override int GetHashCode()
            {
                HashCode hash = default;
                hash.Add(Status);
                hash.Add(Dlw);
                hash.Add(Alw);
            
                return hash.ToHashCode();
            }
        
            /// <inheritdoc cref="object.ToString()" />>
            public override string ToString()
            {
                StringBuilder stringBuilder = new("RespData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }
        
            private bool PrintMembers(StringBuilder builder)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
        
                builder.Append(@"Status = ");
                builder.Append(Status.ToString());
                builder.Append(@", Dlw = ");
                builder.Append(Dlw.ToString());
                builder.Append(@", Alw = ");
                builder.Append(Alw.ToString());
                return true;
            }
        }
    
    }
    
    
    /// <summary>
    /// <para>Get LED charge removal occupied indicator signaling</para>
    /// </summary>
    [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetLedChargeRemovalOccupiedIndicatorSignaling
    {
        /// <summary>
        /// <para>The command Id</para>
        /// </summary>
        public const byte Id = 0x20;
        
        /// <summary>
        /// <para>The command code</para>
        /// </summary>
        public const ushort CmdCode = 0x8520;
        
        /// <summary>
        /// <para>The access levels for the component state FertigungsAnlage</para>
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        
        /// <summary>
        /// <para>The access levels for the component state RohlingAnlage</para>
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        
        /// <summary>
        /// <para>The access levels for the component state KundenAnlage</para>
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
        
        /// <summary>
        /// <para>DataClass for transmitting commands in the body to the backend</para>
        /// </summary>
        [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// <para>The byte length of this data class if converted to a byte array</para>
            /// </summary>
            public const int BinarySize = 0;
            

        
            #region interface methods
                
            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 0x8520;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while serializing the data class to the buffer</exception>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while serializing the data class to the buffer</exception>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                return new CmdData
                {
                };
            }
            #endregion
        
            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            
            /// <summary>
            /// <para>Gets the accessLevels for the component state for this command id</para>
            /// </summary>
            /// <returns>A set of access levels for this command id and component state</returns>
            /// <exception cref="ArgumentOutOfRangeException">Can't find accessLevels for the given componentState</exception>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => GetLedChargeRemovalOccupiedIndicatorSignaling.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => GetLedChargeRemovalOccupiedIndicatorSignaling.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => GetLedChargeRemovalOccupiedIndicatorSignaling.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
            
            /// <inheritdoc cref="object.EqualityContract" />
            private Type EqualityContract => typeof(CmdData);
        
            private CmdData([UsedImplicitly] CmdData original)
            {
            }
        
            /// <summary>
            /// <para>Creates a new instance</para>
            /// </summary>
            public CmdData()
            {
            }
        
            /// <summary>
            /// <para>Indicates whether the current object is equal to another object of the same type.</para>
            /// </summary>
            /// <param name="other">An object to compare with this object.</param>
            /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
            public bool Equals(CmdData? other)
            {
                return other is not null;
            }
        
            /// <inheritdoc cref="object.GetHashCode" />
            public override int GetHashCode()
            {
                HashCode hash = default;
            
                return hash.ToHashCode();
            }
        
            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                StringBuilder stringBuilder = new("CmdData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }
        
            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }
        }
        
        
        /// <summary>
        /// <para>DataClass for receiving a response from the backend</para>
        /// </summary>
        [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// <para>The byte length of this data class if converted to a byte array</para>
            /// </summary>
            public const int BinarySize = 12;
            
            /// <summary>
            /// <para>Gets or sets the removed charge for the red LED in mAs</para>
            /// </summary>
            public required ushort ChargeRemovedRedLedmAs
            {
                get;
                init;
            }
        
            /// <summary>
            /// <para>Gets or sets the Absence-of-charge indication or status indicator lighting period (red LED) in milliseconds, </para>
            /// <para>remaining the absence-of-charge indication or status indicator period.</para>
            /// </summary>
            public required uint TimeActiveRedLedms
            {
                get;
                init;
            }
        
            /// <summary>
            /// <para>Gets or sets the removed charge for the green LED in mAs</para>
            /// </summary>
            public required ushort ChargeRemovedGreenLedmAs
            {
                get;
                init;
            }
        
            /// <summary>
            /// <para>Gets or sets the Absence-of-charge indication or status indicator lighting period (green LED) in milliseconds, </para>
            /// <para>remaining the absence-of-charge indication or status indicator period.</para>
            /// </summary>
            public required uint TimeActiveGreenLedms
            {
                get;
                init;
            }
        
        
        
            #region interface methods
                
            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 0x8520;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                StructHelper.WriteLittleEndian(ChargeRemovedRedLedmAs, span.Slice(0x0000, 0x0002));
                StructHelper.WriteLittleEndian(TimeActiveRedLedms, span.Slice(0x0002, 0x0004));
                StructHelper.WriteLittleEndian(ChargeRemovedGreenLedmAs, span.Slice(0x0006, 0x0002));
                StructHelper.WriteLittleEndian(TimeActiveGreenLedms, span.Slice(0x0008, 0x0004));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while deserializing the data class from the buffer</exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while deserializing the data class from the buffer</exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                return new RespData
                {
                    ChargeRemovedRedLedmAs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0x0000, 0x0002)),
                    TimeActiveRedLedms = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0x0002, 0x0004)),
                    ChargeRemovedGreenLedmAs = StructHelper.ReadAsLittleEndian<ushort>(span.Slice(0x0006, 0x0002)),
                    TimeActiveGreenLedms = StructHelper.ReadAsLittleEndian<uint>(span.Slice(0x0008, 0x0004)),
                };
            }
            #endregion
        
            /// <inheritdoc cref="object.EqualityContract" />
            private Type EqualityContract => typeof(RespData);
        
            [SetsRequiredMembers]
            private RespData([UsedImplicitly] RespData original)
            {
                ChargeRemovedRedLedmAs = original.ChargeRemovedRedLedmAs;
                TimeActiveRedLedms = original.TimeActiveRedLedms;
                ChargeRemovedGreenLedmAs = original.ChargeRemovedGreenLedmAs;
                TimeActiveGreenLedms = original.TimeActiveGreenLedms;
            }
        
            /// <summary>
            /// <para>Creates a new instance</para>
            /// </summary>
            public RespData()
            {
            }
        
            /// <inheritdoc cref="object.Equals(object?)" />
            public bool Equals(RespData? other)
            {
                return other is not null &&
                       (ReferenceEquals(this, other) ||
                            ChargeRemovedRedLedmAs == other.ChargeRemovedRedLedmAs &&
                            TimeActiveRedLedms == other.TimeActiveRedLedms &&
                            ChargeRemovedGreenLedmAs == other.ChargeRemovedGreenLedmAs &&
                            TimeActiveGreenLedms == other.TimeActiveGreenLedms);
            }
        
            /// <inheritdoc cref="object.GetHashCode" />
            public override int GetHashCode()
            {
                HashCode hash = default;
                hash.Add(ChargeRemovedRedLedmAs);
                hash.Add(TimeActiveRedLedms);
                hash.Add(ChargeRemovedGreenLedmAs);
                hash.Add(TimeActiveGreenLedms);
            
                return hash.ToHashCode();
            }
        
            /// <inheritdoc cref="object.ToString()" />>
            public override string ToString()
            {
                StringBuilder stringBuilder = new("RespData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }
        
            private bool PrintMembers(StringBuilder builder)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
        
                builder.Append(@"ChargeRemovedRedLedmAs = ");
                builder.Append(ChargeRemovedRedLedmAs.ToString());
                builder.Append(@", TimeActiveRedLedms = ");
                builder.Append(TimeActiveRedLedms.ToString());
                builder.Append(@", ChargeRemovedGreenLedmAs = ");
                builder.Append(ChargeRemovedGreenLedmAs.ToString());
                builder.Append(@", TimeActiveGreenLedms = ");
                builder.Append(TimeActiveGreenLedms.ToString());
                return true;
            }
        }
    
    }
    
    
    /// <summary>
    /// <para>Reset charge removal for testing only</para>
    /// </summary>
    [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ResetChargeRemovalForTestingOnly
    {
        /// <summary>
        /// <para>The command Id</para>
        /// </summary>
        public const byte Id = 0x21;
        
        /// <summary>
        /// <para>The command code</para>
        /// </summary>
        public const ushort CmdCode = 0x8521;
        
        /// <summary>
        /// <para>The access levels for the component state FertigungsAnlage</para>
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        
        /// <summary>
        /// <para>The access levels for the component state RohlingAnlage</para>
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        
        /// <summary>
        /// <para>The access levels for the component state KundenAnlage</para>
        /// </summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];
        
        /// <summary>
        /// <para>DataClass for transmitting commands in the body to the backend</para>
        /// </summary>
        [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            /// <summary>
            /// <para>The byte length of this data class if converted to a byte array</para>
            /// </summary>
            public const int BinarySize = 0;
            

        
            #region interface methods
                
            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 0x8521;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while serializing the data class to the buffer</exception>
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while serializing the data class to the buffer</exception>
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                return new CmdData
                {
                };
            }
            #endregion
        
            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }
            
            /// <summary>
            /// <para>Gets the accessLevels for the component state for this command id</para>
            /// </summary>
            /// <returns>A set of access levels for this command id and component state</returns>
            /// <exception cref="ArgumentOutOfRangeException">Can't find accessLevels for the given componentState</exception>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => ResetChargeRemovalForTestingOnly.AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => ResetChargeRemovalForTestingOnly.AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => ResetChargeRemovalForTestingOnly.AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };
            }
            
            /// <inheritdoc cref="object.EqualityContract" />
            private Type EqualityContract => typeof(CmdData);
        
            private CmdData([UsedImplicitly] CmdData original)
            {
            }
        
            /// <summary>
            /// <para>Creates a new instance</para>
            /// </summary>
            public CmdData()
            {
            }
        
            /// <summary>
            /// <para>Indicates whether the current object is equal to another object of the same type.</para>
            /// </summary>
            /// <param name="other">An object to compare with this object.</param>
            /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
            public bool Equals(CmdData? other)
            {
                return other is not null;
            }
        
            /// <inheritdoc cref="object.GetHashCode" />
            public override int GetHashCode()
            {
                HashCode hash = default;
            
                return hash.ToHashCode();
            }
        
            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                StringBuilder stringBuilder = new("CmdData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }
        
            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }
        }
        
        
        /// <summary>
        /// <para>DataClass for receiving a response from the backend</para>
        /// </summary>
        [GeneratedCode(@"blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", @"1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            /// <summary>
            /// <para>The byte length of this data class if converted to a byte array</para>
            /// </summary>
            public const int BinarySize = 0;
            

        
            #region interface methods
                
            /// <inheritdoc />
            public ushort GetCmdCode()
            {
                return 0x8521;
            }

            /// <inheritdoc />
            public int GetBinaryLength()
            {
                return BinarySize;
            }

            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
            
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while deserializing the data class from the buffer</exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }

            /// <inheritdoc />
            /// <exception cref="ConvertErrorInStructHelper">Thrown if an error occurred while deserializing the data class from the buffer</exception>
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                
                return new RespData
                {
                };
            }
            #endregion
        
            /// <inheritdoc cref="object.EqualityContract" />
            private Type EqualityContract => typeof(RespData);
        
            private RespData([UsedImplicitly] RespData original)
            {
            }
        
            /// <summary>
            /// <para>Creates a new instance</para>
            /// </summary>
            public RespData()
            {
            }
        
            /// <inheritdoc cref="object.Equals(object?)" />
            public bool Equals(RespData? other)
            {
                return other is not null;
            }
        
            /// <inheritdoc cref="object.GetHashCode" />
            public override int GetHashCode()
            {
                HashCode hash = default;
            
                return hash.ToHashCode();
            }
        
            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                StringBuilder stringBuilder = new("RespData");
                stringBuilder.Append(" { ");
                if (PrintMembers(stringBuilder))
                {
                    stringBuilder.Append(' ');
                }

                stringBuilder.Append('}');
                return stringBuilder.ToString();
            }
        
            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }
        }
    
    }
    
    
}
#nullable restore
