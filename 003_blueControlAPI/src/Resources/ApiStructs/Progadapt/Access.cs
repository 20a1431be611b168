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
        None = 1,
        NotInitialized = 2,
        Online = 3,
        __0 = 4,
    }

    [System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    public enum AccessLevel
    {
        None = 0,
        AccessService = 1,
        Admin = 2,
        Administrator = 3,
        Anyone = 4,
        BaseLevel = 5,
        Bootloader = 6,
        Customer = 7,
        Debug = 8,
        EditSystem = 9,
        Initialize = 10,
        L0_Smoke = 11,
        Maintenance = 12,
        Manage = 13,
        Operator = 14,
        ProgadaptRO = 15,
        ProgadaptROP = 16,
        ProgadaptRW = 17,
        ProgadaptRWP = 18,
        Reader = 19,
        Supervisor = 20,
        System = 21,
        UnlockDualBank = 22,
        UnlockedInAppFlash = 23,
        User = 24,
        Write = 25,
        __5 = 26,
        __10 = 27,
        __50 = 28,
        __55 = 29,
        __58 = 30,
        __60 = 31,
        __100 = 32,
    }
    }
}
