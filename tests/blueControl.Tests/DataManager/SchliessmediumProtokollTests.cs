/*
 * Exports a key's handover protocol as a PDF through
 * SchliessmediumProtokolleController.PdfExportAsync, then turns the file back into text lines to
 * check its layout and placeholder filling. The person is saved first, because the key needs the
 * person's generated Id; the key and the protocol template are saved next. The export must also
 * change the stored key's Ausgegeben state.
 */
using blueControl.Tests.Stubs;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.AspNetCore.Http.HttpResults;
using Xunit;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControl.Tests.DataManager;

/// <summary>
/// The handover report of a key (POST api/schliessmedienprotokolle): the company's protocol text set into the
/// report template that TemplateEngine copies into the application data folder, with the person's and the key's
/// fields, drawn as PDF and read back with pdftotext.
/// </summary>
public class SchliessmediumProtokollTests
{
    [Fact]
    public async Task HandoverReportOfAKeyIsAPdfWithTheProtocolTextThePersonAndTheKey()
    {
        await using var program = new ProgramServicesOnSqlite();
        var person = new Person { Vorname = "Eva", Nachname = "Berg", Personalnummer = "1001", Personenart = PersonDTO.Personenarten.Normal };
        var medium = new Schliessmedium { LanbeNex = 880011, WHSchliessmediumId = 4011, NXPId = "04AA", Zusatzkennung = "Schl-A", Bauform = SchliessmediumDTO.Bauformen.Nutzerschluessel, AufbuchintervallId = null };
        await program.AddAsync(new Benutzer { BenutzerName = "system", NameKurz = "SY", Benutzergruppe = new Benutzergruppe { Bezeichnung = "Admin" } }, person);
        // PersonId exists only after the first save, so the key is added in a second AddAsync.
        medium.PersonId = person.Id;
        await program.AddAsync(medium,
            new ProtokollVorlage { Art = ProtokollArt.Ausgabeprotokoll, Bezeichnung = "Ausgabe Werk Nord", SpracheCbNr = Sprache.Deutsch, Text = "Erhalten von {{SurnameFirstname}}.\nUnterschrift" });
        var env = program.ApiEnvironment;
        var controller = new SchliessmediumProtokolleController(env, env.ResolveService<ISchliessmediumProtokolleManager>(),
            env.ResolveService<IPersonManager>(), env.ResolveService<ISchliessmedienManager>());

        var antwort = await controller.PdfExportAsync(new GetOrCreateIdentmediumProtokollDTO(ProtokollArt.Ausgabeprotokoll, medium.Id, person.Id, null, Sprache.Deutsch));

        var datei = Assert.IsType<FileContentHttpResult>(antwort.Result);
        // The text is split into trimmed, non-empty lines, so blank lines and indentation in the
        // PDF do not affect the comparison.
        string[] zeilen = PdfExportTests.PdfToText(datei.FileContents.ToArray()).Split('\n').Select(z => z.Trim()).Where(z => z.Length > 0).ToArray();
        // The first four lines are the template's Bezeichnung, the person as surname, comma, first
        // name, the personnel number, and LanbeNex with Zusatzkennung; the line at index 4 is
        // checked by neither assertion.
        Assert.Equal(["Ausgabe Werk Nord", "Berg, Eva", "1001", "880011 / Schl-A"], zeilen[..4]);
        // The template's {{SurnameFirstname}} is filled in the same surname-comma-first-name form,
        // and the line break in the template text becomes a separate line in the PDF.
        Assert.Equal(["Erhalten von Berg, Eva.", "Unterschrift"], zeilen[5..]);
        // The export also changes the stored key: its Ausgegeben value is read back from the
        // database.
        Assert.Equal(SchliessmediumDTO.AusgabeKennzeichen.Ausgegeben, (await program.Db.Schliessmedien.FindAsync(medium.Id))!.Ausgegeben);
    }
}
