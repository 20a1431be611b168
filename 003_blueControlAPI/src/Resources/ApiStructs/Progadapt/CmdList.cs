using System.Buffers.Binary;
using System.Collections.Generic;
using blueControlAPI.WhComm;
using Microsoft.Extensions.Logging;

#nullable enable
namespace blueControlAPI.Resources.ApiStructs.Progadapt
{
    namespace CmdList
    {
    public interface IApiProgadaptCmdData : ICmdData, IData
    {
        IReadOnlySet<Access.AccessLevel> GetAccessLevelsFor(Access.ComponentState componentState);
    }

    public interface IApiProgadaptCmdData<out T> : IApiProgadaptCmdData, ICmdData<T>, IData<T>
    {
    }

    public interface IApiProgadaptRespData : IRespData, IData
    {
    }

    public interface IApiProgadaptRespData<out T> : IApiProgadaptRespData, IRespData<T>, IData<T>
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum Bool : byte
    {
        False = 0,
        True = 1,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum ConnectionMode : byte
    {
        Programming = 0,
        ReaderOnlyInternalTransp = 1,
        PoweradapterExternalTransp = 2,
        ReaderOnlyExternalTransp = 3,
        PoweradapterInternalTransp = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum ReaderFrontendMode : byte
    {
        CardMode = 0,
        PoweradapterMode = 1,
        IdleMode = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum ReaderDataTransferMode : byte
    {
        TxFromTranspBypass = 0,
        TxFromTranspRenew = 1,
        TxFromMcu = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum TranspDataTransferMode : byte
    {
        TxFromZylBypass = 0,
        TxFromZylRenew = 1,
        TxFromMcu = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum StartCardEmulationOnExternalRfMode : byte
    {
        UseConfigFromMemory = 0,
        Enabled = 1,
        Disabled = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum EventList : byte
    {
        Development = 0,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    enum OffsetRelation : byte
    {
        RelativeToNewestEvent = 0,
        RelativeToOldestEvent = 1,
    }
    }
}
