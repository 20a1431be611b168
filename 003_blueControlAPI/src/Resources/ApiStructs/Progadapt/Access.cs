using System.Buffers.Binary;
using blueControlAPI.WhComm;
using Microsoft.Extensions.Logging;

#nullable enable
namespace blueControlAPI.Resources.ApiStructs.Progadapt
{
    namespace Access
    {
    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public enum ComponentState
    {
        Default = 0,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public enum AccessLevel
    {
        None = 0,
    }
    }
}
