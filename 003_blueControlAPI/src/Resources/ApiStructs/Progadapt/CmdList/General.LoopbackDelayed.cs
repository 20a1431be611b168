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
		internal static class LoopbackDelayed
		{
			    public const byte Id = 11;
        public const ushort CmdCode = General.Id << 8 | Id; // 11
        
		    public static readonly ImmutableHashSet<AccessLevel> AccessLevelsDefault = [AccessLevel.Initialize, AccessLevel.UnlockedInAppFlash, AccessLevel.BaseLevel, AccessLevel.UnlockDualBank];
      
      [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
          internal sealed record CmdData : IApiProgadaptCmdData<CmdData>
  {

    public const Int32 BinarySize = 5;


    public required UInt32 ResponseDelayMs { get; init; }

    public required Byte WaitMode { get; init; }

    public required Byte[] Data { get; init; }



    public UInt16 GetCmdCode() => CmdCode;


	
    public int GetBinaryLength()
    {
	    int binarySize = BinarySize;
      return binarySize + (Data.Length * sizeof(Byte));
	}



	
    public void ToSpan(Span<byte> span)
    {
	    if (span.Length != GetBinaryLength())
        throw new ConvertErrorInStructHelper();
      
      StructHelper.WriteLittleEndian(ResponseDelayMs, span[..sizeof(UInt32)]);
      StructHelper.WriteLittleEndian(WaitMode, span[4..(4+sizeof(Byte))]);

      Data.AsSpan().CopyTo(span.Slice(5));
    }



    public static CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
    {
	    if (span.Length < BinarySize)
        throw new ConvertErrorInStructHelper();

      bytesRead = span.Length;
      return FromSpan(span);
    }

	

    public static CmdData FromSpan(ReadOnlySpan<byte> span)
    {
	    if (span.Length < BinarySize)
        throw new ConvertErrorInStructHelper();

      return new CmdData
      {
        ResponseDelayMs = StructHelper.ReadAsLittleEndian<UInt32>(span[..sizeof(UInt32)], true),
        WaitMode = StructHelper.ReadAsLittleEndian<Byte>(span[4..(4+sizeof(Byte))], true),
        Data = span.Slice(5).ToArray(),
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


    public bool Equals(CmdData? other)
    {
      if (other is null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      return ResponseDelayMs == other.ResponseDelayMs
        && WaitMode == other.WaitMode
        && Data.AsSpan().SequenceEqual(other.Data.AsSpan());
    }


    public override int GetHashCode()
    {
      var hash = new HashCode();

      hash.Add(ResponseDelayMs);
      hash.Add(WaitMode);
      hash.AddBytes(Data);

      return hash.ToHashCode();
    }


    public override string ToString()
    {
      StringBuilder builder = new();
      builder.Append(nameof(CmdData));
      builder.Append(" { ");

      if (PrintMembers(builder))
        builder.Append(' ');

      builder.Append('}');
      return builder.ToString();
    }


    private bool PrintMembers(StringBuilder builder)
    {
      RuntimeHelpers.EnsureSufficientExecutionStack();

      builder.Append("ResponseDelayMs");
      builder.Append(" = ");
      builder.Append(ResponseDelayMs.ToString());
      builder.Append(", ");

      builder.Append("WaitMode");
      builder.Append(" = ");
      builder.Append(WaitMode.ToString());
      builder.Append(", ");

      builder.Append("Data");
      builder.Append(" = ");
      builder.Append(Data);
      return true;
    }

  }


      [GeneratedCodeAttribute("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
          internal sealed record RespData : IApiProgadaptRespData<RespData>
  {



            public const int BinarySize = 0; // 0
    
                
		  public required Byte[] Data { get; init; }

    public UInt16 GetCmdCode() => CmdCode;
    public int GetBinaryLength() => Data.Length;

  
			public void ToSpan(Span<byte> span)
			{
			  if (span.Length != GetBinaryLength())
			    throw new ConvertErrorInStructHelper();
			
			  Data.AsSpan().CopyTo(span.Slice(0,Data.Length));
			}
		
			public static RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
			{           
			  if (span.Length < 0)
			    throw new ConvertErrorInStructHelper();

			  bytesRead = span.Length;
			  return FromSpan(span);
			}
		
			public static RespData FromSpan(ReadOnlySpan<byte> span)
			{
			  if (span.Length < 0)
			    throw new ConvertErrorInStructHelper();
			  
			  return new RespData
			  {
			      
			    Data = span.Slice(0).ToArray(),
			  };
			}

		  public bool Equals(RespData? other)
		  {
		    if (other is null)
		      return false;

		    if (ReferenceEquals(this, other))
		      return true;

		    return Data.AsSpan().SequenceEqual(other.Data.AsSpan())
		           ;
		  }
		
		  public override int GetHashCode()
		  {
		    var hash = new HashCode();
		    
		    hash.AddBytes(Data);
		    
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
			    
			    
			    builder.Append("Data");
			    builder.Append(" = ");
			    builder.Append(Data);
			    
			    
			    
			    return true;
			  }
            
    }

		}

  }

}
