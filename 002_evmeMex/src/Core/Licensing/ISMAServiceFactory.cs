/*
 * Creates an ISMAService from one of several connection sources: app settings, built-in defaults,
 * or an explicit root connection string. Every connect method has a nullable result, so callers
 * must handle a missing service. The constants hold the default root connection and database
 * names.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace evmeMex.Core.Licensing;

internal interface ISMAServiceFactory
{
	public const string DEFAULT_ROOT_CONNECTIONSTRING = "server=.\\BLUECONTROL;integrated security=true;database=blueControl;trust server certificate=true;";
	public const string DEFAULT_SYSTEMMANAGEMENT_DBNAME = "blueControl_AV";
	public const string DEFAULT_PRIMARY_DBNAME = "blueControl";
	Task<ISMAService?> TryConnectFromAllMethodsAsync();
	ISMAService? TryConnectFromAllMethods();

	Task<ISMAService?> TryConnectFromAppSettingsAsync();
	Task<ISMAService?> TryConnectFromDefaultsAsync();
	Task<ISMAService?> TryConnectFromExplicitConnectionStringAsync([NotNullWhen(false)] string? rootConnectionString);
}
