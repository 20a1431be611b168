using blueControlAPI.Helper;
using MimeKit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper.Templates;

/// <summary>
/// Renders e-mail and PDF templates; the key constants name the view model entries the templates
/// read.
/// </summary>
public interface ITemplateEngine
{
    public const string MailLanguage = "lang";
    public const string MailSubject = "subject";
    public const string MailHeadline = "headline";
    public const string MailSubHeadline = "subHeadline";
    public const string MailBody = "body";
    public const string MailClosing = "closing";
    /// <summary>
    /// Key under which content ids of embedded resources are passed.
    /// </summary>
    public const string MailContentIds = "@cids";
    public const string CytanexAddress = "cytanexAddress";
    /// <summary>
    /// Template names are the constant names themselves, so renaming a constant changes the
    /// template name being looked up.
    /// </summary>
    public const string TestMailTemplate = nameof(TestMailTemplate);
    public const string ForgotPasswordMailTemplate = nameof(ForgotPasswordMailTemplate);
    public const string AlarmMailTemplate = nameof(AlarmMailTemplate);
    public const string SilentAlarmMailTemplate = nameof(SilentAlarmMailTemplate);
    public const string AlarmPinCodeMaximumAttemptsExceededTemplate = nameof(AlarmPinCodeMaximumAttemptsExceededTemplate);
    public const string FailedToLockIdentMediumVirally = nameof(FailedToLockIdentMediumVirally);
    public const string LocalVnCommandExpired = nameof(LocalVnCommandExpired);
    public const string UserLockedMailTemplate = nameof(UserLockedMailTemplate);
    public const string IdentificationMediumProtocolTemplate = nameof(IdentificationMediumProtocolTemplate);

    /// <summary>
    /// Copies only when needed; the method below always copies.
    /// </summary>
    Task CopyFilesToCommonApplicationDataIfNeededAsync(string? anlagennummer = null);

    Task CopyFilesToCommonApplicationDataAsync(string? anlagennummer = null);

    /// <summary>
    /// Rendert eine HTML-Template in eine MIME-Entity
    /// </summary>
    /// <param name="templateName">Name des Templates (inkl. Zonendatei)</param>
    /// <param name="mailBody">Nachrichtentext der E-Mail</param>
    /// <param name="mailSubject">Nachrichtenbetreff der E-Mail</param>
    /// <param name="mailHeadline">Überschrift der E-Mail</param>
    /// <param name="mailSubHeadline">Zweite Überschrift der E-Mail</param>
    /// <param name="viewModel">weitere dynamische Eigenschaften für die ViewEngine</param>
    /// <returns>HTML-Template als MIME-Entity zum Senden des E-Mail</returns>
    Task<MimeEntity> RenderEMailTemplateAsync(string templateName, string mailBody, string mailSubject,
        string? mailHeadline = null, string? mailSubHeadline = null, Dictionary<string, object>? viewModel = null);

    /// <summary>
    /// Rendert eine HTML-Template in eine MIME-Entity
    /// </summary>
    /// <param name="templateName">Name des Templates (inkl. Zonendatei)</param>
    /// <param name="mailBody">Nachrichtentext der E-Mail</param>
    /// <param name="mailSubject">Nachrichtenbetreff der E-Mail</param>
    /// <param name="mailHeadline">Überschrift der E-Mail</param>
    /// <param name="mailSubHeadline">Zweite Überschrift der E-Mail</param>
    /// <param name="viewModel">weitere dynamische Eigenschaften für die ViewEngine</param>
    /// <returns>HTML-Template als MIME-Entity zum Senden des E-Mail</returns>
    Task<MimeEntity> RenderEMailTemplateAsync(string templateName, GlobalEnums.Sprache sprache, string mailBody,
        string mailSubject, string? mailHeadline = null, string? mailSubHeadline = null,
        Dictionary<string, object>? viewModel = null);

    /// <summary>
    /// Returns the rendered HTML as a string instead of a MIME entity.
    /// </summary>
    Task<string> RenderEMailHtmlTemplateAsync(string templateName, GlobalEnums.Sprache sprache,
        Dictionary<string, object> viewModel);

    /// <summary>
    /// Path of the PDF template in the given language.
    /// </summary>
    Task<string> GetPdfTemplatePathAsync(string templateName, GlobalEnums.Sprache sprache);
}
