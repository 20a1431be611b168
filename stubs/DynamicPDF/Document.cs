// Replacement for the library ceTe.DynamicPDF (DynamicPDF Core Suite), which the package registry does
// not serve. Written from the calls of blueControlAPI (PdfExportWorker, SchliessmediumProtokolleManager);
// it writes real PDF documents by handing on to the served PDFsharp.
using ceTe.DynamicPDF.PageElements;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace ceTe.DynamicPDF;

/// <summary>A PDF document: its pages, a template drawn on every page, and how a viewer opens it.</summary>
public class Document
{
    /// <summary>
    /// Takes the licence key of the original library. This replacement draws through PDFsharp (MIT),
    /// which needs no licence, so the key is not checked here and unlocks nothing.
    /// </summary>
    public static void AddLicense(string licenseKey)
    {
        ArgumentException.ThrowIfNullOrEmpty(licenseKey);
    }

    public Pages Pages { get; } = new();

    /// <summary>Drawn on every page, under the page's own elements.</summary>
    public Template? Template { get; set; }

    public PageLayout InitialPageLayout { get; set; } = PageLayout.SinglePage;

    public PageZoom InitialPageZoom { get; set; } = PageZoom.Retain;

    /// <summary>Writes the document as PDF to the stream, which stays open.</summary>
    public void Draw(Stream stream)
    {
        PdfFonts.EnsureResolver();
        using PdfDocument pdf = new();
        pdf.PageLayout = InitialPageLayout switch
        {
            PageLayout.OneColumn => PdfPageLayout.OneColumn,
            _ => PdfPageLayout.SinglePage
        };

        int pageNumber = 0;
        foreach (Page page in Pages)
        {
            pageNumber++;
            PdfPage pdfPage = pdf.AddPage();
            pdfPage.Width = XUnit.FromPoint(page.Dimensions.Width);
            pdfPage.Height = XUnit.FromPoint(page.Dimensions.Height);
            using XGraphics gfx = XGraphics.FromPdfPage(pdfPage);
            DrawContext context = new(gfx, page.Dimensions, pageNumber, Pages.Count);
            Template?.Elements.Draw(context);
            page.Elements.Draw(context);
        }

        if (pdf.PageCount > 0 && InitialPageZoom != PageZoom.Retain)
        {
            // The open action shows the first page fitted to the window (/Fit) or to its width (/FitH).
            PdfArray openAction = new(pdf);
            openAction.Elements.Add(pdf.Pages[0].Reference!);
            openAction.Elements.Add(new PdfName(InitialPageZoom == PageZoom.FitWidth ? "/FitH" : "/Fit"));
            pdf.Internals.Catalog.Elements["/OpenAction"] = openAction;
        }

        pdf.Save(stream, false);
    }
}

public class Pages : List<Page>
{
}

/// <summary>A page of the given size; its elements are placed relative to the body (inside the margins).</summary>
public class Page
{
    public Page(PageDimensions dimensions)
    {
        Dimensions = dimensions;
    }

    public PageDimensions Dimensions { get; }

    public Group Elements { get; } = new();
}

/// <summary>Elements drawn on every page of a document.</summary>
public class Template
{
    public Group Elements { get; } = new();
}

/// <summary>The size of a page and its margins, in points.</summary>
public class PageDimensions
{
    public PageDimensions(float width, float height)
    {
        Width = width;
        Height = height;
    }

    public float Width { get; set; }

    public float Height { get; set; }

    public float TopMargin { get; set; }

    public float BottomMargin { get; set; }

    public float LeftMargin { get; set; }

    public float RightMargin { get; set; }

    /// <summary>The area inside the margins.</summary>
    public Body Body => new(Width - LeftMargin - RightMargin, Height - TopMargin - BottomMargin);
}

public readonly record struct Body(float Width, float Height);

public static class UnitConverter
{
    public static float MillimetersToPoints(float millimeters) => millimeters * 72f / 25.4f;
}

/// <summary>An RGB colour, each part 0 to 255.</summary>
public class RgbColor
{
    public RgbColor(byte red, byte green, byte blue)
    {
        Red = red;
        Green = green;
        Blue = blue;
    }

    public static RgbColor Black => new(0, 0, 0);

    public static RgbColor White => new(255, 255, 255);

    public byte Red { get; }

    public byte Green { get; }

    public byte Blue { get; }

    internal XColor ToXColor() => XColor.FromArgb(Red, Green, Blue);
}

public enum TextAlign
{
    Left,
    Center,
    Right
}

public enum VAlign
{
    Top,
    Center,
    Bottom
}

public enum PageLayout
{
    SinglePage,
    OneColumn
}

public enum PageZoom
{
    Retain,
    FitWidth,
    FitBox
}
