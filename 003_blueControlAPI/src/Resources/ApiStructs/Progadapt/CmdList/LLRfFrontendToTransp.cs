using System;
using System.Collections.Generic;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;using System.Collections.Immutable;
using blueControlAPI.Resources.ApiStructs.Progadapt;
using blueControlAPI.Resources.ApiStructs.Progadapt.Types;

namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList;

/// <summary>
/// Generated from RfFrontendFragment.xml
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class LLRfFrontendToTransp
{
    public const byte Id = 132;
    
    /// <summary>
    /// Generated from GetFrontendInfos.xml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GetFrontendInfos
    {
        public const byte Id = 1;
        
        public const ushort CmdCode = 33793;

        /// <summary>
        /// Access levels that are granted by default.<br />
        /// May contain implied access levels.
        /// </summary>
        /// <remarks>
        /// Automatically generated getter<br />
        /// Implies at least all access levels required for <see cref="BaseCommand" />
        /// </remarks>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [
            
        ];

        /// <summary>
        /// Generated from CmdData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(CmdData); }

            public ushort GetCmdCode()
                => CmdCode;
            
            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    
                };
            }



            /// <summary>
            /// Provides the interface with access to <see cref="GetAccessLevelsFor(ComponentState)" />.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the Access Levels required for a command,<br />
            /// depending on the components current operational state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    // Int Channel Offset = 0
                    ComponentState.NotInitialized => AccessLevelsDefault,
                    
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }


        /// <summary>
        /// Generated from RespData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 2;

            private readonly TranspDataTransferMode _dataTransferMode;
            private readonly Bool _rfEnabled;

            private System.Type EqualityContract { get => typeof(RespData); }

            public required TranspDataTransferMode DataTransferMode
            {
                get => _dataTransferMode;
                init => _dataTransferMode = value;
            }

            public required Bool RfEnabled
            {
                get => _rfEnabled;
                init => _rfEnabled = value;
            }

            public ushort GetCmdCode()
                => CmdCode;

            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<byte>((byte) DataTransferMode, span[0 .. 1]);
                StructHelper.WriteLittleEndian<byte>((byte) RfEnabled, span[1 .. 2]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    DataTransferMode = (TranspDataTransferMode) StructHelper.ReadAsLittleEndian<byte>(span[0 .. 1], true),
                    RfEnabled = (Bool) StructHelper.ReadAsLittleEndian<byte>(span[1 .. 2], true)
                };
            }




            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("DataTransferMode = ");
                builder.Append(DataTransferMode.ToString());
                builder.Append(", RfEnabled = ");
                builder.Append(RfEnabled.ToString());
                return true;
            }
        }
    }


    /// <summary>
    /// Generated from SetDataTransferModeObsolet.xml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SetDataTransferModeObsolet
    {
        public const byte Id = 3;
        
        public const ushort CmdCode = 33795;

        /// <summary>
        /// Access levels that are granted by default.<br />
        /// May contain implied access levels.
        /// </summary>
        /// <remarks>
        /// Automatically generated getter<br />
        /// Implies at least all access levels required for <see cref="BaseCommand" />
        /// </remarks>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [
            
        ];

        /// <summary>
        /// Generated from CmdData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 1;

            private readonly TranspDataTransferMode _dataTransferMode;

            private System.Type EqualityContract { get => typeof(CmdData); }

            public required TranspDataTransferMode DataTransferMode
            {
                get => _dataTransferMode;
                init => _dataTransferMode = value;
            }

            public ushort GetCmdCode()
                => CmdCode;
            
            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<byte>((byte) DataTransferMode, span[0 .. 1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    DataTransferMode = (TranspDataTransferMode) StructHelper.ReadAsLittleEndian<byte>(span[0 .. 1], true)
                };
            }



            /// <summary>
            /// Provides the interface with access to <see cref="GetAccessLevelsFor(ComponentState)" />.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the Access Levels required for a command,<br />
            /// depending on the components current operational state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    // Int Channel Offset = 0
                    ComponentState.NotInitialized => AccessLevelsDefault,
                    
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("DataTransferMode = ");
                builder.Append(DataTransferMode.ToString());
                return true;
            }
        }


        /// <summary>
        /// Generated from RespData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(RespData); }

            public ushort GetCmdCode()
                => CmdCode;

            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    
                };
            }




            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }
    }


    /// <summary>
    /// Generated from SetRfEnabledObsolet.xml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class SetRfEnabledObsolet
    {
        public const byte Id = 4;
        
        public const ushort CmdCode = 33796;

        /// <summary>
        /// Access levels that are granted by default.<br />
        /// May contain implied access levels.
        /// </summary>
        /// <remarks>
        /// Automatically generated getter<br />
        /// Implies at least all access levels required for <see cref="BaseCommand" />
        /// </remarks>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [
            
        ];

        /// <summary>
        /// Generated from CmdData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 1;

            private readonly Bool _rfEnabled;

            private System.Type EqualityContract { get => typeof(CmdData); }

            public required Bool RfEnabled
            {
                get => _rfEnabled;
                init => _rfEnabled = value;
            }

            public ushort GetCmdCode()
                => CmdCode;
            
            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<byte>((byte) RfEnabled, span[0 .. 1]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    RfEnabled = (Bool) StructHelper.ReadAsLittleEndian<byte>(span[0 .. 1], true)
                };
            }



            /// <summary>
            /// Provides the interface with access to <see cref="GetAccessLevelsFor(ComponentState)" />.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the Access Levels required for a command,<br />
            /// depending on the components current operational state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    // Int Channel Offset = 0
                    ComponentState.NotInitialized => AccessLevelsDefault,
                    
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("RfEnabled = ");
                builder.Append(RfEnabled.ToString());
                return true;
            }
        }


        /// <summary>
        /// Generated from RespData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(RespData); }

            public ushort GetCmdCode()
                => CmdCode;

            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    
                };
            }




            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }
    }


    /// <summary>
    /// Generated from GenerateTestpattern.xml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class GenerateTestpattern
    {
        public const byte Id = 18;
        
        public const ushort CmdCode = 33810;

        /// <summary>
        /// Access levels that are granted by default.<br />
        /// May contain implied access levels.
        /// </summary>
        /// <remarks>
        /// Automatically generated getter<br />
        /// Implies at least all access levels required for <see cref="BaseCommand" />
        /// </remarks>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [
            
        ];

        /// <summary>
        /// Generated from CmdData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(CmdData); }

            public ushort GetCmdCode()
                => CmdCode;
            
            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    
                };
            }



            /// <summary>
            /// Provides the interface with access to <see cref="GetAccessLevelsFor(ComponentState)" />.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the Access Levels required for a command,<br />
            /// depending on the components current operational state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    // Int Channel Offset = 0
                    ComponentState.NotInitialized => AccessLevelsDefault,
                    
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }


        /// <summary>
        /// Generated from RespData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(RespData); }

            public ushort GetCmdCode()
                => CmdCode;

            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    
                };
            }




            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }
    }


    /// <summary>
    /// Generated from MeasureExtTranspDemodSettlingTime.xml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class MeasureExtTranspDemodSettlingTime
    {
        public const byte Id = 19;
        
        public const ushort CmdCode = 33811;

        /// <summary>
        /// Access levels that are granted by default.<br />
        /// May contain implied access levels.
        /// </summary>
        /// <remarks>
        /// Automatically generated getter<br />
        /// Implies at least all access levels required for <see cref="BaseCommand" />
        /// </remarks>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [
            
        ];

        /// <summary>
        /// Generated from CmdData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(CmdData); }

            public ushort GetCmdCode()
                => CmdCode;
            
            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    
                };
            }



            /// <summary>
            /// Provides the interface with access to <see cref="GetAccessLevelsFor(ComponentState)" />.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the Access Levels required for a command,<br />
            /// depending on the components current operational state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    // Int Channel Offset = 0
                    ComponentState.NotInitialized => AccessLevelsDefault,
                    
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }


        /// <summary>
        /// Generated from RespData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 8;

            private readonly uint _demodSettlingTimeNs8_136MHz;
            private readonly uint _demodSettlingTimeNs19_888MHz;

            private System.Type EqualityContract { get => typeof(RespData); }

            /// <summary>
            /// Unit: ns
            /// </summary>
            public required uint DemodSettlingTimeNs8_136MHz
            {
                get => _demodSettlingTimeNs8_136MHz;
                init => _demodSettlingTimeNs8_136MHz = value;
            }

            /// <summary>
            /// Unit: ns
            /// </summary>
            public required uint DemodSettlingTimeNs19_888MHz
            {
                get => _demodSettlingTimeNs19_888MHz;
                init => _demodSettlingTimeNs19_888MHz = value;
            }

            public ushort GetCmdCode()
                => CmdCode;

            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<uint>(DemodSettlingTimeNs8_136MHz, span[0 .. 4]);
                StructHelper.WriteLittleEndian<uint>(DemodSettlingTimeNs19_888MHz, span[4 .. 8]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    DemodSettlingTimeNs8_136MHz = StructHelper.ReadAsLittleEndian<uint>(span[0 .. 4], true),
                    DemodSettlingTimeNs19_888MHz = StructHelper.ReadAsLittleEndian<uint>(span[4 .. 8], true)
                };
            }




            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("DemodSettlingTimeNs8_136MHz = ");
                builder.Append(DemodSettlingTimeNs8_136MHz.ToString());
                builder.Append(", DemodSettlingTimeNs19_888MHz = ");
                builder.Append(DemodSettlingTimeNs19_888MHz.ToString());
                return true;
            }
        }
    }


    /// <summary>
    /// Generated from TestTimeBetweenFpgaStartupandReqA.xml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class TestTimeBetweenFpgaStartupandReqA
    {
        public const byte Id = 20;
        
        public const ushort CmdCode = 33812;

        /// <summary>
        /// Access levels that are granted by default.<br />
        /// May contain implied access levels.
        /// </summary>
        /// <remarks>
        /// Automatically generated getter<br />
        /// Implies at least all access levels required for <see cref="BaseCommand" />
        /// </remarks>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [
            
        ];

        /// <summary>
        /// Generated from CmdData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData
            : IApiProgadaptCmdData<CmdData>
        {
            public const int BinarySize = 3;

            private readonly byte _transpLocation;
            private readonly ushort _timeBetweenFpgaStartupandReqA;

            private System.Type EqualityContract { get => typeof(CmdData); }

            public required byte TranspLocation
            {
                get => _transpLocation;
                init => _transpLocation = value;
            }

            /// <summary>
            /// Unit: ns
            /// </summary>
            public required ushort TimeBetweenFpgaStartupandReqA
            {
                get => _timeBetweenFpgaStartupandReqA;
                init => _timeBetweenFpgaStartupandReqA = value;
            }

            public ushort GetCmdCode()
                => CmdCode;
            
            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                StructHelper.WriteLittleEndian<byte>(TranspLocation, span[0 .. 1]);
                StructHelper.WriteLittleEndian<ushort>(TimeBetweenFpgaStartupandReqA, span[1 .. 3]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                return new CmdData
                {
                    TranspLocation = StructHelper.ReadAsLittleEndian<byte>(span[0 .. 1], true),
                    TimeBetweenFpgaStartupandReqA = StructHelper.ReadAsLittleEndian<ushort>(span[1 .. 3], true)
                };
            }



            /// <summary>
            /// Provides the interface with access to <see cref="GetAccessLevelsFor(ComponentState)" />.
            /// </summary>
            IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>
            /// Gets the Access Levels required for a command,<br />
            /// depending on the components current operational state.
            /// </summary>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
                => componentState switch
                {
                    // Int Channel Offset = 0
                    ComponentState.NotInitialized => AccessLevelsDefault,
                    
                    _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
                };


            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
                System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
                builder.Append("TranspLocation = ");
                builder.Append(TranspLocation.ToString());
                builder.Append(", TimeBetweenFpgaStartupandReqA = ");
                builder.Append(TimeBetweenFpgaStartupandReqA.ToString());
                return true;
            }
        }


        /// <summary>
        /// Generated from RespData.xml
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData
            : IApiProgadaptRespData<RespData>
        {
            public const int BinarySize = 0;

            private System.Type EqualityContract { get => typeof(RespData); }

            public ushort GetCmdCode()
                => CmdCode;

            public int GetBinaryLength()
                => BinarySize;

            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                    throw new ConvertErrorInStructHelper();

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }

            public static RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();

                return new RespData
                {
                    
                };
            }




            /// <inheritdoc cref="object.ToString()" />
            public override string ToString()
            {
                var builder = new System.Text.StringBuilder();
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
        }
    }
}
