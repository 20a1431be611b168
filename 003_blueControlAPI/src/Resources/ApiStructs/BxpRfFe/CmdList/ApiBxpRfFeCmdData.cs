namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.CmdList;

using blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;
using System;
using System.CodeDom.Compiler;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;

#region Enums

// Using strongly typed raw byte values for correct enum mapping - https://stackoverflow.com/a/41645666

[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum Bool : byte
{
	False = 0,
	True = 1
}

/// <summary>
/// All types of packet events
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum EventList : byte
{
	/// <summary>
	/// Dealing with time and everything around it.
	/// </summary>
	Time,

	/// <summary>
	/// Dealing with updates.
	/// </summary>
	Update,

	/// <summary>
	/// Dealing with resets in the API.
	/// </summary>
	Reset,

	/// <summary>
	/// Dealing with the memory.
	/// </summary>
	Memory,

	/// <summary>
	/// Dealing with development stuff.<br />
	/// Only sent if the BxpRf module is rooted! <br />
	/// Should only be sent if VisualStudio and SSH Tunnel are open / Source Code is present.
	/// </summary>
	Development,

	/// <summary>
	/// Dealing with other stuff that is not covered by the enums above.
	/// </summary>
	Others,

	/// <summary>
	/// Dealing with the door opening / closing / interlocking.
	/// </summary>
	Door,
}

/// <summary>
/// How the offset is evaluated when reading events
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum OffsetRelation : byte
{
	/// <summary>
	/// Offset is relative to the newest events <br />
	/// Offset 0 is the newest available event
	/// </summary>
	RelativeToNewestEvent,

	/// <summary>
	/// Offset is relative to the oldest events <br />
	/// Offset 0 is the oldest available event
	/// </summary>
	RelativeToOldestEvent,
}

#endregion Enums

/// <summary>
/// Object that will be received from the API when a websocket request is made.
/// </summary>
public interface IApiBxpRfFeCmdData : ICmdData, IData
{
	/// <summary>
	/// Returns all AccessLevels that have access to this data packet, based on the current <see cref="ComponentState"/>.
	/// </summary>
	IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState);
}

public interface IApiBxpRfFeCmdData<out T> : IApiBxpRfFeCmdData, ICmdData<T>, IData<T>
{
}

public interface IApiBxpRfFeRespData : IRespData, IData
{
}

public interface IApiBxpRfFeRespData<out T> : IApiBxpRfFeRespData, IRespData<T>, IData<T>
{
}
