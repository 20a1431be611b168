/*
 * Positional record bundling one recipient with SMTP host, login, port and encryption setting.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;


public record SendTestMailDto(string MailRecipient, string MailHost, string MailUsername, string MailPassword, int MailPort, GlobalEnums.SmtpSecureSocketOptions MailEncryption);
