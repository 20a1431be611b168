#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Text;
using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Progadapt.Types;
using blueControlAPI.Resources.ApiStructs.Progadapt.Access;


namespace blueControlAPI.Resources.ApiStructs.Progadapt.CmdList
{
  [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
  internal static partial class General
  {

    public const Byte Id = 0x00; // 0

	

    [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]			
		internal static class ReadInfo
		{
			    public const byte Id = 1;
        public const ushort CmdCode = General.Id << 8 | Id; // 1
        
		    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.Initialize, AccessLevel.UnlockedInAppFlash, AccessLevel.BaseLevel, AccessLevel.UnlockDualBank];
      
      [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
  {

  
    public const Int32 BinarySize = 0;
  

    public UInt16 GetCmdCode() => CmdCode;
  

    public int GetBinaryLength() => BinarySize;


    public void ToSpan(Span<byte> span)
    {
      if (span.Length != BinarySize)
        throw new ConvertErrorInStructHelper();
    
    }


    public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
    {           
      if (span.Length < 0)
        throw new ConvertErrorInStructHelper();

      bytesRead = 0;
      return FromSpan(span[..0]);
    }


    public static CmdData FromSpan(ReadOnlySpan<byte> span)
    {
      if (span.Length != BinarySize)
        throw new ConvertErrorInStructHelper();
      
      return new CmdData
      {
      };
    }


    IReadOnlySet<AccessLevel> IApiProgadaptCmdData.GetAccessLevelsFor(ComponentState componentState)
    {
      return GetAccessLevelsFor(componentState);
    }


    public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState)
    {
      ImmutableHashSet<AccessLevel> accessLevels;

      if (componentState == ComponentState.Default)
        accessLevels = AccessLevelsDefault;
      else
        throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State");

      return accessLevels;
    }

  }


      [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
          internal sealed record RespData : IApiProgadaptRespData<RespData>
  {



            public const int BinarySize = 164; // 164
    
		  public required Byte FwVersionMajor { get; init; }
		
		  public required Byte FwVersionMinor { get; init; }
		
		  public required Byte FwVersionPatch { get; init; }
		
		  public required Array40 FwGitCommitHash { get; init; }
		
		  public required Byte FwGitCleanFlag { get; init; }
		
		  public required UInt32 FwCompilerVersion { get; init; }
		
		  public required Array8 FwBuildTime { get; init; }
		
		  public required Array11 FwBuildDate { get; init; }
		
		  public required Byte HasBootloader { get; init; }
		
		  public required Byte BlVersionMajor { get; init; }
		
		  public required Byte BlVersionMinor { get; init; }
		
		  public required Byte BlVersionPatch { get; init; }
		
		  public required Array40 BlGitCommitHash { get; init; }
		
		  public required Byte BlGitCleanFlag { get; init; }
		
		  public required UInt32 BlCompilerVersion { get; init; }
		
		  public required Array8 BlBuildTime { get; init; }
		
		  public required Array11 BlBuildDate { get; init; }
		
		  public required UInt32 FpgaVersionMajor { get; init; }
		
		  public required Byte FpgaVersionMinor { get; init; }
		
		  public required Byte FpgaVersionPatch { get; init; }
		
		  public required UInt32 FpgaBuildTimestamp { get; init; }
		
		  public required Byte HwVersionSystemId { get; init; }
		
		  public required Byte HwVersionTypeId { get; init; }
		
		  public required Byte HwVersionIteration { get; init; }
		
		  public required Array16 InfoText { get; init; }

    public UInt16 GetCmdCode() => CmdCode;
    public int GetBinaryLength() => BinarySize;

  
			public void ToSpan(Span<byte> span)
			{
			  if (span.Length != BinarySize)
			    throw new ConvertErrorInStructHelper();
			
			  StructHelper.WriteLittleEndian(FwVersionMajor, span.Slice(0, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(FwVersionMinor, span.Slice(1, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(FwVersionPatch, span.Slice(2, sizeof(Byte)));
			  FwGitCommitHash.ToSpan(span.Slice(3, 40));
			  StructHelper.WriteLittleEndian(FwGitCleanFlag, span.Slice(43, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(FwCompilerVersion, span.Slice(44, sizeof(UInt32)));
			  FwBuildTime.ToSpan(span.Slice(48, 8));
			  FwBuildDate.ToSpan(span.Slice(56, 11));
			  StructHelper.WriteLittleEndian(HasBootloader, span.Slice(67, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(BlVersionMajor, span.Slice(68, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(BlVersionMinor, span.Slice(69, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(BlVersionPatch, span.Slice(70, sizeof(Byte)));
			  BlGitCommitHash.ToSpan(span.Slice(71, 40));
			  StructHelper.WriteLittleEndian(BlGitCleanFlag, span.Slice(111, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(BlCompilerVersion, span.Slice(112, sizeof(UInt32)));
			  BlBuildTime.ToSpan(span.Slice(116, 8));
			  BlBuildDate.ToSpan(span.Slice(124, 11));
			  StructHelper.WriteLittleEndian(FpgaVersionMajor, span.Slice(135, sizeof(UInt32)));
			  StructHelper.WriteLittleEndian(FpgaVersionMinor, span.Slice(139, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(FpgaVersionPatch, span.Slice(140, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(FpgaBuildTimestamp, span.Slice(141, sizeof(UInt32)));
			  StructHelper.WriteLittleEndian(HwVersionSystemId, span.Slice(145, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(HwVersionTypeId, span.Slice(146, sizeof(Byte)));
			  StructHelper.WriteLittleEndian(HwVersionIteration, span.Slice(147, sizeof(Byte)));
			  InfoText.ToSpan(span.Slice(148, 16));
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
			    FwVersionMajor = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(0, sizeof(Byte)), true),
			    FwVersionMinor = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(1, sizeof(Byte)), true),
			    FwVersionPatch = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(2, sizeof(Byte)), true),
			    FwGitCommitHash = Array40.FromSpan(span.Slice(3, 40)),
			    FwGitCleanFlag = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(43, sizeof(Byte)), true),
			    FwCompilerVersion = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(44, sizeof(UInt32)), true),
			    FwBuildTime = Array8.FromSpan(span.Slice(48, 8)),
			    FwBuildDate = Array11.FromSpan(span.Slice(56, 11)),
			    HasBootloader = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(67, sizeof(Byte)), true),
			    BlVersionMajor = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(68, sizeof(Byte)), true),
			    BlVersionMinor = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(69, sizeof(Byte)), true),
			    BlVersionPatch = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(70, sizeof(Byte)), true),
			    BlGitCommitHash = Array40.FromSpan(span.Slice(71, 40)),
			    BlGitCleanFlag = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(111, sizeof(Byte)), true),
			    BlCompilerVersion = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(112, sizeof(UInt32)), true),
			    BlBuildTime = Array8.FromSpan(span.Slice(116, 8)),
			    BlBuildDate = Array11.FromSpan(span.Slice(124, 11)),
			    FpgaVersionMajor = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(135, sizeof(UInt32)), true),
			    FpgaVersionMinor = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(139, sizeof(Byte)), true),
			    FpgaVersionPatch = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(140, sizeof(Byte)), true),
			    FpgaBuildTimestamp = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(141, sizeof(UInt32)), true),
			    HwVersionSystemId = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(145, sizeof(Byte)), true),
			    HwVersionTypeId = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(146, sizeof(Byte)), true),
			    HwVersionIteration = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(147, sizeof(Byte)), true),
			    InfoText = Array16.FromSpan(span.Slice(148, 16)),
			  };
			}

		  public bool Equals(RespData? other)
		  {
		    if (other is null)
		      return false;

		    if (ReferenceEquals(this, other))
		      return true;

		    return FwVersionMajor == other.FwVersionMajor
		      &&		    FwVersionMinor == other.FwVersionMinor
		      &&		    FwVersionPatch == other.FwVersionPatch
		      &&		    FwGitCommitHash.Equals(other.FwGitCommitHash)
		      &&		    FwGitCleanFlag == other.FwGitCleanFlag
		      &&		    FwCompilerVersion == other.FwCompilerVersion
		      &&		    FwBuildTime.Equals(other.FwBuildTime)
		      &&		    FwBuildDate.Equals(other.FwBuildDate)
		      &&		    HasBootloader == other.HasBootloader
		      &&		    BlVersionMajor == other.BlVersionMajor
		      &&		    BlVersionMinor == other.BlVersionMinor
		      &&		    BlVersionPatch == other.BlVersionPatch
		      &&		    BlGitCommitHash.Equals(other.BlGitCommitHash)
		      &&		    BlGitCleanFlag == other.BlGitCleanFlag
		      &&		    BlCompilerVersion == other.BlCompilerVersion
		      &&		    BlBuildTime.Equals(other.BlBuildTime)
		      &&		    BlBuildDate.Equals(other.BlBuildDate)
		      &&		    FpgaVersionMajor == other.FpgaVersionMajor
		      &&		    FpgaVersionMinor == other.FpgaVersionMinor
		      &&		    FpgaVersionPatch == other.FpgaVersionPatch
		      &&		    FpgaBuildTimestamp == other.FpgaBuildTimestamp
		      &&		    HwVersionSystemId == other.HwVersionSystemId
		      &&		    HwVersionTypeId == other.HwVersionTypeId
		      &&		    HwVersionIteration == other.HwVersionIteration
		      &&		    InfoText.Equals(other.InfoText)
		           ;
		  }
		
		  public override int GetHashCode()
		  {
		    var hash = new HashCode();
		    
		    hash.Add(FwVersionMajor);
		    hash.Add(FwVersionMinor);
		    hash.Add(FwVersionPatch);
		    hash.Add(FwGitCommitHash);
		    hash.Add(FwGitCleanFlag);
		    hash.Add(FwCompilerVersion);
		    hash.Add(FwBuildTime);
		    hash.Add(FwBuildDate);
		    hash.Add(HasBootloader);
		    hash.Add(BlVersionMajor);
		    hash.Add(BlVersionMinor);
		    hash.Add(BlVersionPatch);
		    hash.Add(BlGitCommitHash);
		    hash.Add(BlGitCleanFlag);
		    hash.Add(BlCompilerVersion);
		    hash.Add(BlBuildTime);
		    hash.Add(BlBuildDate);
		    hash.Add(FpgaVersionMajor);
		    hash.Add(FpgaVersionMinor);
		    hash.Add(FpgaVersionPatch);
		    hash.Add(FpgaBuildTimestamp);
		    hash.Add(HwVersionSystemId);
		    hash.Add(HwVersionTypeId);
		    hash.Add(HwVersionIteration);
		    hash.Add(InfoText);
		    
		    return hash.ToHashCode();
		  }
				
			  public override string ToString() 
			  {
			    StringBuilder builder = new();
			    builder.Append(nameof(RespData));
			    builder.Append(" { ");
			    
			    if (PrintMembers(builder))
			      builder.Append(' ');
			    
			    builder.Append('}');
			    return builder.ToString();
			  }
			  
			  
				
			  private bool PrintMembers(StringBuilder builder)
			  {
			    RuntimeHelpers.EnsureSufficientExecutionStack();
			    
			    builder.Append("FwVersionMajor = ");
			    builder.Append(FwVersionMajor.ToString());
			    builder.Append(", FwVersionMinor = ");
			    builder.Append(FwVersionMinor.ToString());
			    builder.Append(", FwVersionPatch = ");
			    builder.Append(FwVersionPatch.ToString());
			    builder.Append(", FwGitCommitHash = ");
			    builder.Append(FwGitCommitHash.ToString());
			    builder.Append(", FwGitCleanFlag = ");
			    builder.Append(FwGitCleanFlag.ToString());
			    builder.Append(", FwCompilerVersion = ");
			    builder.Append(FwCompilerVersion.ToString());
			    builder.Append(", FwBuildTime = ");
			    builder.Append(FwBuildTime.ToString());
			    builder.Append(", FwBuildDate = ");
			    builder.Append(FwBuildDate.ToString());
			    builder.Append(", HasBootloader = ");
			    builder.Append(HasBootloader.ToString());
			    builder.Append(", BlVersionMajor = ");
			    builder.Append(BlVersionMajor.ToString());
			    builder.Append(", BlVersionMinor = ");
			    builder.Append(BlVersionMinor.ToString());
			    builder.Append(", BlVersionPatch = ");
			    builder.Append(BlVersionPatch.ToString());
			    builder.Append(", BlGitCommitHash = ");
			    builder.Append(BlGitCommitHash.ToString());
			    builder.Append(", BlGitCleanFlag = ");
			    builder.Append(BlGitCleanFlag.ToString());
			    builder.Append(", BlCompilerVersion = ");
			    builder.Append(BlCompilerVersion.ToString());
			    builder.Append(", BlBuildTime = ");
			    builder.Append(BlBuildTime.ToString());
			    builder.Append(", BlBuildDate = ");
			    builder.Append(BlBuildDate.ToString());
			    builder.Append(", FpgaVersionMajor = ");
			    builder.Append(FpgaVersionMajor.ToString());
			    builder.Append(", FpgaVersionMinor = ");
			    builder.Append(FpgaVersionMinor.ToString());
			    builder.Append(", FpgaVersionPatch = ");
			    builder.Append(FpgaVersionPatch.ToString());
			    builder.Append(", FpgaBuildTimestamp = ");
			    builder.Append(FpgaBuildTimestamp.ToString());
			    builder.Append(", HwVersionSystemId = ");
			    builder.Append(HwVersionSystemId.ToString());
			    builder.Append(", HwVersionTypeId = ");
			    builder.Append(HwVersionTypeId.ToString());
			    builder.Append(", HwVersionIteration = ");
			    builder.Append(HwVersionIteration.ToString());
			    builder.Append(", InfoText = ");
			    builder.Append(InfoText.ToString());
			    return true;
			  }
            
    }

		}

  }

}
