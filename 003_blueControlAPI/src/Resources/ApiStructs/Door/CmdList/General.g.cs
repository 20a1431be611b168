using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door;
using blueControlAPI.Helper;

using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static blueControlAPI.Resources.ApiStructs.Door.Access.AccessLevel;
using static blueControlAPI.Resources.ApiStructs.Door.Access.ComponentState;
#nullable enable

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

 internal static partial class General
{   
    internal static partial class MarkBatteryChange
    {
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
    
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }
    
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                return false;
            }
    
            private CmdData(CmdData original)
            {
            }

            public CmdData()
            {

            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
        
            public ushort GetCmdCode() => 9;
            
            public int GetBinaryLength() => BinarySize;
        
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData ()
                {

                };
            }

            [System.Runtime.CompilerServices.CompilerGenerated]
            private System.Type EqualityContract => typeof(RespData);
    
            public bool Equals(RespData? other)
            {
                return (object?)other != null;
            }
    
            public override int GetHashCode()
            {
                System.HashCode hashcode = new System.HashCode();
                return hashcode.ToHashCode();
            }
    
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }
    
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                return false;
            }
    
            private RespData(RespData original)
            {
            }

            public RespData()
            {

            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class Loopback
    {
        public const byte Id = 20;
        public const ushort CmdCode = 20;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                APPLICATION, 
                CUSTOMER, 
                FACTORY
            ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                APPLICATION, 
                BLANK, 
                CUSTOMER, 
                FACTORY
            ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                APPLICATION, 
                BLANK, 
                CUSTOMER, 
                FACTORY, 
                INTEGRATION
            ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
        
            [SetsRequiredMembers]
            private CmdData(CmdData original)
            {
                this.Data = original.Data;
            }

            public CmdData()
            {

            }
    
            [System.Runtime.CompilerServices.CompilerGenerated]
            private System.Type EqualityContract => typeof(CmdData);

            public required byte[] Data { get; init; }
            
            public ushort GetCmdCode() => 20;
            
            public int GetBinaryLength() => (int)Data.Length;
        
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                this.Data.AsSpan().CopyTo(span.Slice(start: 0));
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = (int)span.Length;
                return FromSpan(span);
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData ()
                {
                    Data = span.Slice(0).ToArray(),
                };
            }
    
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);
    
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };
    
            public bool Equals(CmdData? other)
            {
                return (object?)other != null && (ReferenceEquals(this, other) || this.Data.AsSpan().SequenceEqual(other.Data.AsSpan()));
            }
    
            public override int GetHashCode()
            {
                System.HashCode hashcode = new System.HashCode();
                hashcode.AddBytes(Data);
                return hashcode.ToHashCode();
            }
    
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }
    
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Data = ");
                builder.Append(Data);
                return true;
            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 0;
        
            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                this.Data = original.Data;
            }

            public RespData()
            {

            }
    
            [System.Runtime.CompilerServices.CompilerGenerated]
            private System.Type EqualityContract => typeof(RespData);

            public required byte[] Data { get; init; }
            
            public ushort GetCmdCode() => 20;
            
            public int GetBinaryLength() => (int)Data.Length;
        
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                this.Data.AsSpan().CopyTo(span.Slice(start: 0));
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = (int)span.Length;
                return FromSpan(span);
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData ()
                {
                    Data = span.Slice(0).ToArray(),
                };
            }
    
            public bool Equals(RespData? other)
            {
                return (object?)other != null && (ReferenceEquals(this, other) || this.Data.AsSpan().SequenceEqual(other.Data.AsSpan()));
            }
    
            public override int GetHashCode()
            {
                System.HashCode hashcode = new System.HashCode();
                hashcode.AddBytes(Data);
                return hashcode.ToHashCode();
            }
    
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }
    
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("Data = ");
                builder.Append(Data);
                return true;
            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetBatteryInfo
    {
        public const byte Id = 21;
        public const ushort CmdCode = 21;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                APPLICATION, 
                CUSTOMER, 
                FACTORY
            ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                APPLICATION, 
                BLANK, 
                CUSTOMER, 
                FACTORY
            ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                APPLICATION, 
                BLANK, 
                CUSTOMER, 
                FACTORY, 
                INTEGRATION
            ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 0;
        
            [System.Runtime.CompilerServices.CompilerGenerated]
            private System.Type EqualityContract => typeof(CmdData);
            
            public ushort GetCmdCode() => 21;
            
            public int GetBinaryLength() => BinarySize;
        
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData ()
                {

                };
            }
    
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);
    
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };
    
            public bool Equals(CmdData? other)
            {
                return (object?)other != null;
            }
    
            public override int GetHashCode()
            {
                System.HashCode hashcode = new System.HashCode();
                return hashcode.ToHashCode();
            }
    
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }
    
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                return false;
            }
    
            private CmdData(CmdData original)
            {
            }

            public CmdData()
            {

            }
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<RespData>
        {
            public const int BinarySize = 14;
        
            [System.Runtime.CompilerServices.CompilerGenerated]
            private System.Type EqualityContract => typeof(RespData);

            public required uint TimeUtc { get; init; }
    
            public required byte RemainingBatteryCapacity { get; init; }
    
            public required byte BadBatteryFlags { get; init; }
    
            public required uint NumberofAccessAttemptsAccessMediumSinceLastBatteryChange { get; init; }
    
            public required uint NumberOfAccessAttemptsAccessMedium { get; init; }
            
            public ushort GetCmdCode() => 21;
            
            public int GetBinaryLength() => BinarySize;
        
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(this.TimeUtc, span.Slice(start: 0, length: 4));
                StructHelper.WriteLittleEndian(this.RemainingBatteryCapacity, span.Slice(start: 4, length: 1));
                StructHelper.WriteLittleEndian(this.BadBatteryFlags, span.Slice(start: 5, length: 1));
                StructHelper.WriteLittleEndian(this.NumberofAccessAttemptsAccessMediumSinceLastBatteryChange, span.Slice(start: 6, length: 4));
                StructHelper.WriteLittleEndian(this.NumberOfAccessAttemptsAccessMedium, span.Slice(start: 10, length: 4));
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = BinarySize;
                return FromSpan(span.Slice(0, BinarySize));
            }
        
            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize) throw new ConvertErrorInStructHelper();
                return new RespData ()
                {
                    TimeUtc = span.Slice(start: 0, length: 4).ReadAsLittleEndian<uint>(isUnsigned: true),
                    RemainingBatteryCapacity = span.Slice(start: 4, length: 1).ReadAsLittleEndian<byte>(isUnsigned: true),
                    BadBatteryFlags = span.Slice(start: 5, length: 1).ReadAsLittleEndian<byte>(isUnsigned: true),
                    NumberofAccessAttemptsAccessMediumSinceLastBatteryChange = span.Slice(start: 6, length: 4).ReadAsLittleEndian<uint>(isUnsigned: true),
                    NumberOfAccessAttemptsAccessMedium = span.Slice(start: 10, length: 4).ReadAsLittleEndian<uint>(isUnsigned: true),
                };
            }
    
            public bool Equals(RespData? other)
            {
                return (object?)other != null && (ReferenceEquals(this, other) || (
					TimeUtc == other.TimeUtc
					&& RemainingBatteryCapacity == other.RemainingBatteryCapacity
					&& BadBatteryFlags == other.BadBatteryFlags
					&& NumberofAccessAttemptsAccessMediumSinceLastBatteryChange == other.NumberofAccessAttemptsAccessMediumSinceLastBatteryChange
					&& NumberOfAccessAttemptsAccessMedium == other.NumberOfAccessAttemptsAccessMedium
				));
            }
    
            public override int GetHashCode()
            {
                System.HashCode hashcode = new System.HashCode();
                hashcode.Add(TimeUtc);
                hashcode.Add(RemainingBatteryCapacity);
                hashcode.Add(BadBatteryFlags);
                hashcode.Add(NumberofAccessAttemptsAccessMediumSinceLastBatteryChange);
                hashcode.Add(NumberOfAccessAttemptsAccessMedium);
                return hashcode.ToHashCode();
            }
    
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }
    
            private bool PrintMembers(System.Text.StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("TimeUtc = ");
                builder.Append(TimeUtc.ToString());
                builder.Append(", RemainingBatteryCapacity = ");
                builder.Append(RemainingBatteryCapacity.ToString());
                builder.Append(", BadBatteryFlags = ");
                builder.Append(BadBatteryFlags.ToString());
                builder.Append(", NumberofAccessAttemptsAccessMediumSinceLastBatteryChange = ");
                builder.Append(NumberofAccessAttemptsAccessMediumSinceLastBatteryChange.ToString());
                builder.Append(", NumberOfAccessAttemptsAccessMedium = ");
                builder.Append(NumberOfAccessAttemptsAccessMedium.ToString());
                return true;
            }
    
            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                this.TimeUtc = original.TimeUtc;
                this.RemainingBatteryCapacity = original.RemainingBatteryCapacity;
                this.BadBatteryFlags = original.BadBatteryFlags;
                this.NumberofAccessAttemptsAccessMediumSinceLastBatteryChange = original.NumberofAccessAttemptsAccessMediumSinceLastBatteryChange;
                this.NumberOfAccessAttemptsAccessMedium = original.NumberOfAccessAttemptsAccessMedium;
            }

            public RespData()
            {

            }
        }
    }

    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ExchangeWsspL2Fpdata
    {
        public const byte Id = 22;
        public const ushort CmdCode = 22;

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [
                APPLICATION, 
                CUSTOMER, 
                FACTORY
            ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [
                APPLICATION, 
                BLANK, 
                CUSTOMER, 
                FACTORY
            ];

        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [
                APPLICATION, 
                BLANK, 
                CUSTOMER, 
                FACTORY, 
                INTEGRATION
            ];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<CmdData>
        {
            public const int BinarySize = 6;
        
            [System.Runtime.CompilerServices.CompilerGenerated]
            private System.Type EqualityContract => typeof(CmdData);

            public required ushort SlaveAddress { get; init; }
    
            public required uint FrameTimeout { get; init; }
    
            public required byte[] Fpdata { get; init; }
            
            public ushort GetCmdCode() => 22;
            
            public int GetBinaryLength() => 6 + (int)Fpdata.Length;
        
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength()) throw new ConvertErrorInStructHelper();
                StructHelper.WriteLittleEndian(this.SlaveAddress, span.Slice(start: 0, length: 2));
                StructHelper.WriteLittleEndian(this.FrameTimeout, span.Slice(start: 2, length: 4));
                this.Fpdata.AsSpan().CopyTo(span.Slice(start: 6));
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                bytesRead = (int)span.Length;
                return FromSpan(span);
            }
        
            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < BinarySize) throw new ConvertErrorInStructHelper();
                return new CmdData ()
                {
                    SlaveAddress = span.Slice(start: 0, length: 2).ReadAsLittleEndian<ushort>(isUnsigned: true),
                    FrameTimeout = span.Slice(start: 2, length: 4).ReadAsLittleEndian<uint>(isUnsigned: true),
                    Fpdata = span.Slice(6).ToArray(),
                };
            }
    
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);
        }
    }
}
