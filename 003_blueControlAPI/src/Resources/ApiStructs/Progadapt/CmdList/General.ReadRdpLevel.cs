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
  internal static partial class General
  {

    [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]			
		internal static class ReadRdpLevel
		{
			    public const byte Id = 8;
        public const ushort CmdCode = General.Id << 8 | Id; // 8
        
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



            public const int BinarySize = 1; // 1
    
                
		  public required Byte RdpLevel { get; init; }

    public UInt16 GetCmdCode() => CmdCode;
    public int GetBinaryLength() => BinarySize;

  
			public void ToSpan(Span<byte> span)
			{
			  if (span.Length != BinarySize)
			    throw new ConvertErrorInStructHelper();
				
			  
			
			  StructHelper.WriteLittleEndian(RdpLevel, span.Slice(0, sizeof(Byte)));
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
			      
			    RdpLevel = StructHelper.ReadAsLittleEndian<Byte>(span.Slice(0, sizeof(Byte)), true),
			  };
			}

		  public bool Equals(RespData? other)
		  {
		    if (other is null)
		      return false;

		    if (ReferenceEquals(this, other))
		      return true;

		    return RdpLevel == other.RdpLevel
		           ;
		  }
		
		  public override int GetHashCode()
		  {
		    var hash = new HashCode();
		    
		    hash.Add(RdpLevel);
		    
		    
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
			    
			    
			    builder.Append("RdpLevel");
			    builder.Append(" = ");
			    builder.Append(RdpLevel.ToString());
			    
			    
			    
			    return true;
			  }
            
    }

		}

  }

}
