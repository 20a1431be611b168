/*
 * Registers page types and page factories with the dependency-injection container as transient
 * services, so every resolution yields a new instance. Returns the collection it received, so
 * further registrations can chain.
 */
using evmeMex.UI.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace evmeMex.Pages;

internal static class ServiceCollectionExtensions
{
    public static ServiceCollection AddPages(this ServiceCollection services)
    {
        // Only the error page factory is bound to an interface; the rest resolve by concrete type.
        services.AddTransient<IErrorPageFactory, ErrorPageFactory>();
        services.AddTransient<WelcomePage>();
        services.AddTransient<UninstallPage>();
        services.AddTransient<SqlPage>();
        services.AddTransient<ProgressPage>();
        services.AddTransient<ModifyPage>();
        services.AddTransient<Pages.LicensePage>();
        services.AddTransient<InstallLocationPage>();
        services.AddTransient<HttpsConfigurationPage>();
        services.AddTransient<FinishPage>();
        services.AddTransient<ConfirmInstallationPage>();
        services.AddTransient<RestartRequiredPage>();
        services.AddTransient<Pages.ResumeAfterRebootPage>();
        services.AddTransient<Pages.UpdateLicenseMissingPageFactory>();
        return services;
    }
}
