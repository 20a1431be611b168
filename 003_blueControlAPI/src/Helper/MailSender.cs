/*
 * Sends e-mail over SMTP with MailKit, using the mail server settings from
 * ISystemeinstellungenManager. SendMailAsync renders a template through ITemplateEngine. The
 * instance SendMail then reads and validates the host and username and passes everything to the
 * static SendMail, which builds the message, connects, authenticates if needed, sends and
 * disconnects. Each SMTP stage logs a warning and throws its own exception type, and every
 * exception goes through ExceptionHandler before it is rethrown.
 */
using System;
using System.Collections.Generic;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Templates;
using blueControlAPI.Interface.Helper;

namespace blueControlAPI.Helper
{
    public partial class MailSender : IMailSender
    {
        /// <summary>
        /// Kept so that ITemplateEngine can be resolved on each SendMailAsync call.
        /// </summary>
        IApiEnvironment _apiEnvironment;

        readonly Interface.DataManager.ISystemeinstellungenManager _systemeinstellungenManager;
        readonly Microsoft.Extensions.Logging.ILogger<MailSender> _logger;

        public MailSender(IApiEnvironment apiEnvironment)
        {
            this._apiEnvironment = apiEnvironment;

            // Resolved once here, while the settings themselves are fetched for each mail, so a
            // change takes effect on the next send.
            _systemeinstellungenManager = _apiEnvironment.ResolveService<Interface.DataManager.ISystemeinstellungenManager>();
            _logger = _apiEnvironment.ResolveService<Microsoft.Extensions.Logging.ILogger<MailSender>>();
        }

        internal void SendMail(InternetAddressList mailRecipients, string mailSubject, MimeEntity mailBody)
        {
            var systemSettings = _systemeinstellungenManager.GetSystemeinstellungen();

            // Host and username must be non-empty; the password may be empty, which skips
            // authentication later.
            if (systemSettings?.MailHost==null||systemSettings.MailHost.Length==0
                ||systemSettings.MailUsername == null || systemSettings.MailUsername.Length == 0)
                throw new InvalidOperationException("Cannot send mail without valid mail host and/or username");

            // MailEncryption is cast by its integer value, so the stored number must match a
            // SecureSocketOptions member.
            SendMail(_logger, mailRecipients, mailSubject, mailBody,
                systemSettings.MailHost, systemSettings.MailUsername, systemSettings.MailPassword,
                systemSettings.MailPort, (MailKit.Security.SecureSocketOptions)systemSettings.MailEncryption);
        }

        /// <summary>
        /// sends mails
        /// </summary>
        /// <remarks>
        /// does NOT start a new thread thus started inside a new thread !
        /// </remarks>
        public async System.Threading.Tasks.Task SendMailAsync(InternetAddressList mailRecipients, string templateName, GlobalEnums.Sprache sprache,
                                            string mailBody, string mailSubject, string? mailHeadline = null, string? mailSubHeadline = null,
                                            Dictionary<string, object>? viewModel = null)
        {
            // The subject is placed in the view model so that rendering can read it and may
            // replace it.
            viewModel ??= [];
            viewModel["subject"] = mailSubject;
            var templateEngine = _apiEnvironment.ResolveService<ITemplateEngine>();
            var mailRenderedBody = await templateEngine.RenderEMailTemplateAsync(templateName, sprache, mailBody, mailSubject, mailHeadline, mailSubHeadline, viewModel);
            // A non-empty string left under "subject" after rendering overrides the passed
            // subject; anything else falls back to mailSubject.
            if (viewModel.TryGetValue("subject", out var updatedSubject) && updatedSubject is string updatedSubjectString && updatedSubjectString.Length > 0)
                SendMail(mailRecipients, updatedSubjectString, mailRenderedBody);
            else
                SendMail(mailRecipients, mailSubject, mailRenderedBody);
        }

        internal static void SendMail(Microsoft.Extensions.Logging.ILogger<MailSender> logger, InternetAddressList mailRecipients, string mailSubject, MimeEntity mailBody,
                                    string mailHost, string mailUsername, string mailPassword, int mailPort, MailKit.Security.SecureSocketOptions mailEncryption)
        {
            try
            {
                using var message = new MimeMessage();
                // The SMTP username is used as the sender and must parse as a mailbox address;
                // otherwise Parse throws into the outer catch.
                message.From.Add(MailboxAddress.Parse(mailUsername)!);

                // Exactly one recipient goes into To; any other count goes into Bcc, so recipients
                // do not see each other's addresses.
                if (mailRecipients.Count != 1)
                {
                    message.Bcc.AddRange(mailRecipients);
                }
                else
                {
                    message.To.Add(mailRecipients[0]);
                }

                message.Subject = mailSubject;
                message.Body = mailBody;

                using var client = new SmtpClient();
                try
                {
                    // A connection error is logged with host, port and socket option, then
                    // rethrown wrapped with the original as the inner exception.
                    client.Connect(mailHost, mailPort, mailEncryption);
                }
                catch (Exception ex)
                {
                    LogExceptionWhileConnectingToMailserver(logger, ex, mailHost, mailPort, mailEncryption);
                    throw new SmtpConnectionFailed(ex, ex.Message);
                }

                // Without a password the mail is sent unauthenticated.
                if (!string.IsNullOrEmpty(mailPassword))
                {
                    try
                    {
                        client.Authenticate(mailUsername, mailPassword);
                    }
                    catch (Exception ex)
                    {
                        LogExceptionWhileAuthenticatingToMailserver(logger, ex, mailHost, mailPort, mailEncryption);
                        // The authentication exception is kept only in the log entry; the
                        // exception thrown here carries none.
                        throw new SmtpAuthenticationFailed();
                    }
                }

                try
                {
                    client.Send(message);
                }
                catch (Exception ex)
                {
                    LogExceptionWhileSendingMailByMailserver(logger, ex, mailHost, mailPort, mailEncryption);
                    throw new SmtpSendFailed(ex, ex.Message);
                }

                // Errors while disconnecting are ignored because the message has already been sent
                // at this point.
                try { client.Disconnect(true); } catch { }
            }
            catch (Exception ex)
            {
                // Every failure, including the wrapped SMTP ones, passes through ExceptionHandler
                // and is then rethrown with its original stack.
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Implemented by the LoggerMessage source generator; each of these three methods logs a
        /// Warning with the exception, host, port and socket option.
        /// </summary>
        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Warning,
                                                     "Failed to connect to mail-server {MailHost}:{MailPort} using SSL: {SecureSocketOptions}")]
        private static partial void LogExceptionWhileConnectingToMailserver(Microsoft.Extensions.Logging.ILogger<MailSender> logger, Exception e,
                                                                            string mailHost, int mailPort, SecureSocketOptions secureSocketOptions);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Warning,
                                                     "Failed to authenticate to mail-server {MailHost}:{MailPort} using SSL: {SecureSocketOptions}")]
        private static partial void LogExceptionWhileAuthenticatingToMailserver(Microsoft.Extensions.Logging.ILogger<MailSender> logger, Exception e,
                                                                                string mailHost, int mailPort, SecureSocketOptions secureSocketOptions);

        [Microsoft.Extensions.Logging.LoggerMessage(Microsoft.Extensions.Logging.LogLevel.Warning,
                                                     "Failed to send mail by mail-server {MailHost}:{MailPort} using SSL: {SecureSocketOptions}")]
        private static partial void LogExceptionWhileSendingMailByMailserver(Microsoft.Extensions.Logging.ILogger<MailSender> logger, Exception e,
                                                                             string mailHost, int mailPort, SecureSocketOptions secureSocketOptions);
    }
}
