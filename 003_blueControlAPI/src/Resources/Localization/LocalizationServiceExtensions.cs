/*
 * Registers the shared translation provider and string localizer as singletons, and turns on
 * ASP.NET Core request localization limited to the supported cultures. AddWeblateLocalization
 * belongs to service registration and UseWeblateLocalization to the request pipeline, which then
 * sets each request's culture that the localizer reads.
 */
using blueControl.Interceptors;
using blueControlAPI.Helper.Extensions;
using GlobalEnums = blueControlAPI.Helper.GlobalEnums;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Resources.Localization;

public static class LocalizationServiceExtensions
{
    public static IServiceCollection AddWeblateLocalization(this IServiceCollection services)
    {
        // The first access to Instance reads every translation file, so a missing directory or
        // file makes startup fail here.
        services.AddSingleton(WeblateTranslationProvider.Instance);
        services.AddSingleton<IStringLocalizer<L10n>>(WeblateStringLocalizer.Instance);

        return services;
    }

    public static IApplicationBuilder UseWeblateLocalization(this IApplicationBuilder app)
    {
        // The first supported culture becomes the default for requests that ask for no supported
        // culture; an empty list would throw on index 0.
        var localizationOptions = new RequestLocalizationOptions()
            .SetDefaultCulture(WeblateLocalizationHelper.SupportedCultures[0])
            .AddSupportedCultures(WeblateLocalizationHelper.SupportedCultures)
            .AddSupportedUICultures(WeblateLocalizationHelper.SupportedCultures);

        app.UseRequestLocalization(localizationOptions);

        return app;
    }
}
