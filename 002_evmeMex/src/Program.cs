/*
 * Hands a new BA to the WiX managed bootstrapper runner, disposes it afterwards, and returns 0.
 */
using evmeMex.Core;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex;

internal class Program
{
    public static int Main(string[] args)
    {
        using var ba = new BA();
        ManagedBootstrapperApplication.Run(ba);
        return 0;
    }
}
