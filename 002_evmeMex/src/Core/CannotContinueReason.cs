/*
 * Reasons the installer gives when it cannot proceed with setup.
 */
namespace evmeMex.Core;

public enum CannotContinueReason
{
	NewerVersionInstalled,
	AlreadyInstalled,
	RebootPending,
	UnsupportedOS,
	ChromiumBrowserNotInstalled,
}
