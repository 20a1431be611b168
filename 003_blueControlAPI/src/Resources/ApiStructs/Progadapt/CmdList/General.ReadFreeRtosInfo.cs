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
		internal static class ReadFreeRtosInfo
		{
			    public const byte Id = 5;
        public const ushort CmdCode = General.Id << 8 | Id; // 5
        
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



            public const int BinarySize = 48; // 48
    
                
		  public required UInt32 StackSizeHceTask { get; init; }
		
		    
		  public required UInt32 HighWaterMarkHceTask { get; init; }
		
		    
		  public required UInt32 StackSizeHcePermanentAppRunnerTask { get; init; }
		
		    
		  public required UInt32 HighWaterMarkHcePermanentAppRunnerTask { get; init; }
		
		    
		  public required UInt32 StackSizeReserveTask { get; init; }
		
		    
		  public required UInt32 HighWaterMarkReserveTask { get; init; }
		
		    
		  public required UInt32 StackSizeWsspSlaveTask { get; init; }
		
		    
		  public required UInt32 HighWaterMarkWsspSlaveTask { get; init; }
		
		    
		  public required UInt32 StackSizeMainTask { get; init; }
		
		    
		  public required UInt32 HighWaterMarkMainTask { get; init; }
		
		    
		  public required UInt32 StackSizeTimerTask { get; init; }
		
		    
		  public required UInt32 HighWaterMarkTimerTask { get; init; }

    public UInt16 GetCmdCode() => CmdCode;
    public int GetBinaryLength() => BinarySize;

  
			public void ToSpan(Span<byte> span)
			{
			  if (span.Length != BinarySize)
			    throw new ConvertErrorInStructHelper();
				
			  
			
			  StructHelper.WriteLittleEndian(StackSizeHceTask, span.Slice(0, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(HighWaterMarkHceTask, span.Slice(4, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(StackSizeHcePermanentAppRunnerTask, span.Slice(8, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(HighWaterMarkHcePermanentAppRunnerTask, span.Slice(12, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(StackSizeReserveTask, span.Slice(16, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(HighWaterMarkReserveTask, span.Slice(20, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(StackSizeWsspSlaveTask, span.Slice(24, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(HighWaterMarkWsspSlaveTask, span.Slice(28, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(StackSizeMainTask, span.Slice(32, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(HighWaterMarkMainTask, span.Slice(36, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(StackSizeTimerTask, span.Slice(40, sizeof(UInt32)));
			
			  
			
			  StructHelper.WriteLittleEndian(HighWaterMarkTimerTask, span.Slice(44, sizeof(UInt32)));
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
			      
			    StackSizeHceTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(0, sizeof(UInt32)), true),
			
			    
			    HighWaterMarkHceTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(4, sizeof(UInt32)), true),
			
			    
			    StackSizeHcePermanentAppRunnerTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(8, sizeof(UInt32)), true),
			
			    
			    HighWaterMarkHcePermanentAppRunnerTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(12, sizeof(UInt32)), true),
			
			    
			    StackSizeReserveTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(16, sizeof(UInt32)), true),
			
			    
			    HighWaterMarkReserveTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(20, sizeof(UInt32)), true),
			
			    
			    StackSizeWsspSlaveTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(24, sizeof(UInt32)), true),
			
			    
			    HighWaterMarkWsspSlaveTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(28, sizeof(UInt32)), true),
			
			    
			    StackSizeMainTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(32, sizeof(UInt32)), true),
			
			    
			    HighWaterMarkMainTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(36, sizeof(UInt32)), true),
			
			    
			    StackSizeTimerTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(40, sizeof(UInt32)), true),
			
			    
			    HighWaterMarkTimerTask = StructHelper.ReadAsLittleEndian<UInt32>(span.Slice(44, sizeof(UInt32)), true),
			  };
			}

		  public bool Equals(RespData? other)
		  {
		    if (other is null)
		      return false;

		    if (ReferenceEquals(this, other))
		      return true;

		    return StackSizeHceTask == other.StackSizeHceTask
		      &&		    HighWaterMarkHceTask == other.HighWaterMarkHceTask
		      &&		    StackSizeHcePermanentAppRunnerTask == other.StackSizeHcePermanentAppRunnerTask
		      &&		    HighWaterMarkHcePermanentAppRunnerTask == other.HighWaterMarkHcePermanentAppRunnerTask
		      &&		    StackSizeReserveTask == other.StackSizeReserveTask
		      &&		    HighWaterMarkReserveTask == other.HighWaterMarkReserveTask
		      &&		    StackSizeWsspSlaveTask == other.StackSizeWsspSlaveTask
		      &&		    HighWaterMarkWsspSlaveTask == other.HighWaterMarkWsspSlaveTask
		      &&		    StackSizeMainTask == other.StackSizeMainTask
		      &&		    HighWaterMarkMainTask == other.HighWaterMarkMainTask
		      &&		    StackSizeTimerTask == other.StackSizeTimerTask
		      &&		    HighWaterMarkTimerTask == other.HighWaterMarkTimerTask
		           ;
		  }
		
		  public override int GetHashCode()
		  {
		    var hash = new HashCode();
		    
		    hash.Add(StackSizeHceTask);
		    
		    
		    hash.Add(HighWaterMarkHceTask);
		    
		    
		    hash.Add(StackSizeHcePermanentAppRunnerTask);
		    
		    
		    hash.Add(HighWaterMarkHcePermanentAppRunnerTask);
		    
		    
		    hash.Add(StackSizeReserveTask);
		    
		    
		    hash.Add(HighWaterMarkReserveTask);
		    
		    
		    hash.Add(StackSizeWsspSlaveTask);
		    
		    
		    hash.Add(HighWaterMarkWsspSlaveTask);
		    
		    
		    hash.Add(StackSizeMainTask);
		    
		    
		    hash.Add(HighWaterMarkMainTask);
		    
		    
		    hash.Add(StackSizeTimerTask);
		    
		    
		    hash.Add(HighWaterMarkTimerTask);
		    
		    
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
			    
			    
			    builder.Append("StackSizeHceTask");
			    builder.Append(" = ");
			    builder.Append(StackSizeHceTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("HighWaterMarkHceTask");
			    builder.Append(" = ");
			    builder.Append(HighWaterMarkHceTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("StackSizeHcePermanentAppRunnerTask");
			    builder.Append(" = ");
			    builder.Append(StackSizeHcePermanentAppRunnerTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("HighWaterMarkHcePermanentAppRunnerTask");
			    builder.Append(" = ");
			    builder.Append(HighWaterMarkHcePermanentAppRunnerTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("StackSizeReserveTask");
			    builder.Append(" = ");
			    builder.Append(StackSizeReserveTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("HighWaterMarkReserveTask");
			    builder.Append(" = ");
			    builder.Append(HighWaterMarkReserveTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("StackSizeWsspSlaveTask");
			    builder.Append(" = ");
			    builder.Append(StackSizeWsspSlaveTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("HighWaterMarkWsspSlaveTask");
			    builder.Append(" = ");
			    builder.Append(HighWaterMarkWsspSlaveTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("StackSizeMainTask");
			    builder.Append(" = ");
			    builder.Append(StackSizeMainTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("HighWaterMarkMainTask");
			    builder.Append(" = ");
			    builder.Append(HighWaterMarkMainTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("StackSizeTimerTask");
			    builder.Append(" = ");
			    builder.Append(StackSizeTimerTask.ToString());
			    builder.Append(", ");
				
			    
			    
			    builder.Append("HighWaterMarkTimerTask");
			    builder.Append(" = ");
			    builder.Append(HighWaterMarkTimerTask.ToString());
			    return true;
			  }
            
    }

		}

  }

}
