/*
 * Sends one templated mail to a recipient list in a given Sprache; headline, subheadline and view
 * model are optional and default to null.
 */
using blueControlAPI.Helper;
using MimeKit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper;

public interface IMailSender
{
    Task SendMailAsync(InternetAddressList mailRecipients, string templateName, GlobalEnums.Sprache sprache,
        string mailBody, string mailSubject, string? mailHeadline = null, string? mailSubHeadline = null,
        Dictionary<string, object>? viewModel = null);
}
