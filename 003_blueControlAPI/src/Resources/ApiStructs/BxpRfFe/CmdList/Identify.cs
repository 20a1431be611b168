using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using blueControlAPI.Helper;

namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class TransponderCtrl
{
    public const byte Id = 2;
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class Identify
    {
        public const byte Id = 0x0;
        public const ushort CmdCode = 0x0200;
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiBxpRfFeCmdData<CmdData>
        {
            public const int BinarySize = 0;
            public bool Equals(CmdData? other)
            {
                if (other is null)
                {
                    return false;
                }
                return true;
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new();
                return hashCode.ToHashCode();
            }

            public override string ToString()
            {
                StringBuilder builder = new("CmdData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                return false;
            }

            private CmdData(CmdData original)
            {
            }

            public CmdData()
            {
            }

            public ushort GetCmdCode()
            {
                return 0x0200;
            }

            public int GetBinaryLength()
            {
                int length = 0;
                return length;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = 0;
                return FromSpan(span[..0]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != 0)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new CmdData
                {
                };
            }

            IReadOnlySet<AccessLevel> IApiBxpRfFeCmdData.GetAccessLevelsFor(ComponentState componentState)
            {
                return GetAccessLevelsFor(componentState);
            }

            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
            {
                return componentState switch
                {
                    ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                    ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                    ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State")
                };
            }
        }



        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiBxpRfFeRespData<RespData>
        {
            public const int BinarySize = 8;
            private readonly byte validAts;
            private readonly uint lanbeNex;
            private readonly byte accessMediumType;
            private readonly byte colour;
            private readonly byte design;
            private readonly byte[] applicationInformation;

            public required byte ValidAts
            {
                get
                {
                    return validAts;
                }
                init
                {
                    validAts = value;
                }
            }

            public required uint LanbeNex
            {
                get
                {
                    return lanbeNex;
                }
                init
                {
                    lanbeNex = value;
                }
            }

            public required byte AccessMediumType
            {
                get
                {
                    return accessMediumType;
                }
                init
                {
                    accessMediumType = value;
                }
            }

            public required byte Colour
            {
                get
                {
                    return colour;
                }
                init
                {
                    colour = value;
                }
            }

            public required byte Design
            {
                get
                {
                    return design;
                }
                init
                {
                    design = value;
                }
            }

            public required byte[] ApplicationInformation
            {
                get
                {
                    return applicationInformation;
                }
                init
                {
                    applicationInformation = value;
                }
            }

            public bool Equals(RespData? other)
            {
                if (other is null)
                {
                    return false;
                }
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                if (ValidAts != other.ValidAts)
                {
                    return false;
                }
                if (LanbeNex != other.LanbeNex)
                {
                    return false;
                }
                if (AccessMediumType != other.AccessMediumType)
                {
                    return false;
                }
                if (Colour != other.Colour)
                {
                    return false;
                }
                if (Design != other.Design)
                {
                    return false;
                }
                if (!ApplicationInformation.AsSpan().SequenceEqual(other.ApplicationInformation.AsSpan()))
                {
                    return false;
                }


                return true;
            }

            public override int GetHashCode()
            {
                HashCode hashCode = new();
                hashCode.Add(ValidAts);
                hashCode.Add(LanbeNex);
                hashCode.Add(AccessMediumType);
                hashCode.Add(Colour);
                hashCode.Add(Design);
                hashCode.AddBytes(ApplicationInformation);
                return hashCode.ToHashCode();
            }

            public override string ToString()
            {
                StringBuilder builder = new("RespData");
                builder.Append(" { ");
                if (PrintMembers(builder))
                {
                    builder.Append(' ');
                }
                builder.Append('}');
                return builder.ToString();
            }

            private bool PrintMembers(StringBuilder builder)
            {
                RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("ValidAts = ");
                builder.Append(ValidAts.ToString());
                builder.Append(", LanbeNex = ");
                builder.Append(LanbeNex.ToString());
                builder.Append(", AccessMediumType = ");
                builder.Append(AccessMediumType.ToString());
                builder.Append(", Colour = ");
                builder.Append(Colour.ToString());
                builder.Append(", Design = ");
                builder.Append(Design.ToString());
                builder.Append(", ApplicationInformation = ");
                builder.Append((object)ApplicationInformation);
                return true;
            }

            [SetsRequiredMembers]
            private RespData(RespData original)
            {
                validAts = original.validAts;
                lanbeNex = original.lanbeNex;
                accessMediumType = original.accessMediumType;
                colour = original.colour;
                design = original.design;
                applicationInformation = original.applicationInformation;
            }

            public RespData()
            {
            }

            public ushort GetCmdCode()
            {
                return 0x0200;
            }

            public int GetBinaryLength()
            {
                int length = 8;
                length += ApplicationInformation.Length;
                return length;
            }

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != GetBinaryLength())
                {
                    throw new ConvertErrorInStructHelper();
                }
                StructHelper.WriteLittleEndian(ValidAts, span.Slice(0, 1));
                StructHelper.WriteLittleEndian(LanbeNex, span.Slice(1, 4));
                StructHelper.WriteLittleEndian(AccessMediumType, span.Slice(5, 1));
                StructHelper.WriteLittleEndian(Colour, span.Slice(6, 1));
                StructHelper.WriteLittleEndian(Design, span.Slice(7, 1));
                ApplicationInformation.AsSpan().CopyTo(span.Slice(8));
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < RespData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                bytesRead = span.Length;
                return FromSpan(span);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length < RespData.BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }
                return new RespData
                {
                    ValidAts = StructHelper.ReadAsLittleEndian<byte>(span.Slice(0, 1), true),
                    LanbeNex = StructHelper.ReadAsLittleEndian<uint>(span.Slice(1, 4), true),
                    AccessMediumType = StructHelper.ReadAsLittleEndian<byte>(span.Slice(5, 1), true),
                    Colour = StructHelper.ReadAsLittleEndian<byte>(span.Slice(6, 1), true),
                    Design = StructHelper.ReadAsLittleEndian<byte>(span.Slice(7, 1), true),
                    ApplicationInformation = span.Slice(8).ToArray(),
                };
            }
        }
    }
}
