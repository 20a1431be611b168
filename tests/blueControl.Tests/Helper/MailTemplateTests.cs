using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper.Templates;
using MimeKit;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.Helper;

/// <summary>
/// Mails as TemplateEngine renders them: the template of the caller's name, copied from the build into the
/// application data folder, filled with the view model RenderEMailTemplateAsync builds and the caller's own fields.
/// </summary>
public class MailTemplateTests
{
    [Fact]
    public async Task TestMailAndAlarmMailAreRenderedFromTheirTemplatesWithTheirFields()
    {
        await using var program = new ProgramServicesOnSqlite();
        var templateEngine = program.ApiEnvironment.ResolveService<ITemplateEngine>();

        // The test mail of the system settings, as SystemeinstellungenManager.SendTestMailAsync renders it (in the request's language).
        using var sprache = Sprache.Deutsch.SetAsUiCulture();
        string testMail = Html(await templateEngine.RenderEMailTemplateAsync(ITemplateEngine.TestMailTemplate, "Zeile 1\nZeile <2>", "Betreff", "Testmail"));
        Assert.Contains("<html lang=\"de\">", testMail);
        Assert.Contains("<title>Betreff</title>", testMail);
        Assert.Contains("<h1>Testmail</h1>", testMail);
        Assert.Contains("<p>Zeile 1<br/>\nZeile &lt;2&gt;</p>", testMail);
        Assert.Contains("<p>Mail.Closing</p>", testMail);

        // An alarm mail with the fields AlarmeManager adds: the alarm, its door component and the medium's holder.
        Dictionary<string, object> viewModel = new()
        {
            ["alarm"] = new Dictionary<string, object?> { ["name"] = "Stiller Alarm", ["time"] = "2026-01-02 03:04", ["count"] = 3, ["additionalInformation"] = "PIN 4711" },
            ["doorComponent"] = new Dictionary<string, object?> { ["lanbeNex"] = 80001L, ["additionalIdentifier"] = "T1", ["door"] = new Dictionary<string, object> { ["name"] = "Buero", ["locationName"] = "Werk Nord" } },
            ["identificationMediumPerson"] = new Dictionary<string, object> { ["firstName"] = "Eva", ["lastName"] = "Berg" },
        };
        string alarmMail = Html(await templateEngine.RenderEMailTemplateAsync(ITemplateEngine.SilentAlarmMailTemplate, Sprache.Englisch, "Stiller Alarm", "Alarm: Stiller Alarm", "Stiller Alarm", viewModel: viewModel));
        Assert.Contains("<html lang=\"en\">", alarmMail);
        foreach (string feld in new[] { "<p>2026-01-02 03:04</p>", "<p>3</p>", "<p>PIN 4711</p>", "<p>80001 T1</p>", "<p>Buero Werk Nord</p>", "<p>Berg, Eva</p>" })
            Assert.Contains(feld, alarmMail);
    }

    private static string Html(MimeEntity body) => new MimeMessage { Body = body }.HtmlBody;
}
