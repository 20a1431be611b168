/*
 * Lays out a table of a heading row and 60 data rows with PdfExportWorker, adds it to a document
 * part by part, draws it to memory and reads the text back with pdftotext. The checks are that the
 * output is a PDF, spans at least two pages, repeats the heading on each page and keeps the first
 * and last rows.
 */
using System.Diagnostics;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Worker;
using ceTe.DynamicPDF;
using ceTe.DynamicPDF.PageElements;
using Xunit;

namespace blueControl.Tests.Stubs;

/// <summary>
/// The PDF export job: the project's own export code (PdfExportWorker) lays out a record table, and the
/// replacement of ceTe.DynamicPDF in stubs/ writes it through PDFsharp. The file is read back with pdftotext
/// (Debian's poppler-utils, installed by .ci/run).
/// </summary>
public class PdfExportTests
{
    public sealed class Row
    {
        public string Name { get; init; }
        public string Ort { get; init; }
    }

    private enum Feld : ushort
    {
        Name = 1,
        Ort = 2
    }

    [Fact]
    public void ExportTableIsWrittenAsPdfWithItsRowsOverPagesAndTheHeadingOnEach()
    {
        EntityProperties<Row, Feld> properties = new(null!);
        properties.AddEntityProperty(Feld.Name, "Name", row => row.Name);
        properties.AddEntityProperty(Feld.Ort, "Ort", row => row.Ort);
        PdfExportWorker<Row> worker = new(null!, properties, "", 1, FeldsteuerungDTO.FeldsteuerungObjektId.Person);
        string[][] values =
        [
            ["Nr", "Name", "Ort"],
            .. Enumerable.Range(1, 60).Select(i => new[] { i.ToString(), $"Person {i}", $"Ort {i}" })
        ];

        PageDimensions pageDim = PdfExportWorker.GetPageDimensionsA4();
        Document document = new();
        // CreatePdfTable gives the rows that fit the first page; each GetOverflowRows gives the
        // rest that did not fit, until it returns null, and every part is passed to
        // AddPdfTableToPage.
        for (Table2 table = worker.CreatePdfTable(pageDim, values); table != null; table = table.GetOverflowRows())
        {
            worker.AddPdfTableToPage(document, pageDim, table);
        }

        using MemoryStream pdf = new();
        document.Draw(pdf);

        Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(pdf.ToArray(), 0, 5));
        // pdftotext separates pages with form feeds, so splitting on them gives one string per
        // page.
        string[] pages = PdfToText(pdf.ToArray()).Split('\f', StringSplitOptions.RemoveEmptyEntries);
        Assert.True(pages.Length >= 2, $"60 rows of 25 pt fill more than one A4 page, got {pages.Length}");
        Assert.All(pages, page => Assert.Contains("Name", page));
        string text = string.Join("\n", pages);
        // The trailing space keeps "Person 1" from matching "Person 10" to "Person 19".
        Assert.Contains("Person 1 ", text);
        Assert.Contains("Ort 60", text);
    }

    internal static string PdfToText(byte[] pdf)
    {
        // A unique temporary file, because pdftotext is given a path; the "-" argument sends its
        // text to standard output.
        string file = Path.Combine(Path.GetTempPath(), $"bc-export-{Guid.NewGuid():N}.pdf");
        File.WriteAllBytes(file, pdf);
        try
        {
            using Process process = Process.Start(new ProcessStartInfo("pdftotext", $"-layout {file} -")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            })!;
            string text = process.StandardOutput.ReadToEnd();
            string errors = process.StandardError.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, $"pdftotext failed: {errors}");
            return text;
        }
        finally
        {
            File.Delete(file);
        }
    }
}
