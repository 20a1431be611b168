/*
 * License tiers with fixed numeric values, where Unknown sits apart at 99.
 */
namespace evmeMex.Core.Licensing;

internal enum BaseLicenses
{
	Online = 0,
	Basic = 1,
	Advanced = 2,
	Ultimate = 3,
	Unknown = 99,
}
