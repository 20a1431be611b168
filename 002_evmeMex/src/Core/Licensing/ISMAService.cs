/*
 * Asynchronous checks for whether an update is unlicensed, and a URL lookup.
 */
using System.Threading.Tasks;
using System;

namespace evmeMex.Core.Licensing;

internal interface ISMAService
{
    Task<bool> IsUnlicensedUpdateAsync();
    Task<Uri> GetSMAUrlAsync();
}
