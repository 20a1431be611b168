/*
 * What the user is doing with the bundle; the default value is Unknown.
 */
namespace evmeMex.Core;

internal enum Intent
{
	Unknown,
	FirstInstall,
	Uninstall,
	ChangeSettings,
	Repair,
	VersionChange,
}
