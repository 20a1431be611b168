// Replacement for the library ceTe.DynamicPDF (DynamicPDF Core Suite), which the package registry does
// not serve. Fonts, drawn and measured through the served PDFsharp.
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace ceTe.DynamicPDF;

/// <summary>A font face. Helvetica and Helvetica Bold are drawn with the faces PDFsharp ships (Segoe WP),
/// so a PDF can be written on a machine without any font installed.</summary>
public class Font
{
    private static readonly object MeasureLock = new();
    private static XGraphics? _measureContext;

    private Font(string familyName, bool bold)
    {
        FamilyName = familyName;
        Bold = bold;
    }

    public static Font Helvetica { get; } = new("Helvetica", false);

    public static Font HelveticaBold { get; } = new("Helvetica", true);

    internal string FamilyName { get; }

    internal bool Bold { get; }

    /// <summary>The width in points of the text in this font at the given size.</summary>
    public float GetTextWidth(string text, float fontSize)
    {
        if (string.IsNullOrEmpty(text))
            return 0;
        XFont font = ToXFont(fontSize);
        lock (MeasureLock)
        {
            _measureContext ??= XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
            return (float)_measureContext.MeasureString(text, font).Width;
        }
    }

    internal XFont ToXFont(float fontSize)
    {
        PdfFonts.EnsureResolver();
        return new XFont(FamilyName, fontSize, Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
    }
}

/// <summary>Gives PDFsharp the shipped Segoe WP faces for every family asked for, unless the program
/// has set a font resolver of its own.</summary>
internal sealed class PdfFonts : IFontResolver
{
    private const string Regular = "SegoeWP";
    private const string BoldFace = "SegoeWPBold";
    private static readonly object ResolverLock = new();
    private static bool _checked;

    public static void EnsureResolver()
    {
        lock (ResolverLock)
        {
            if (_checked)
                return;
            GlobalFontSettings.FontResolver ??= new PdfFonts();
            _checked = true;
        }
    }

    public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        => new(bold ? BoldFace : Regular, false, italic);

    public byte[] GetFont(string faceName)
        => faceName == BoldFace ? PdfSharp.WPFonts.FontDataHelper.SegoeWPBold : PdfSharp.WPFonts.FontDataHelper.SegoeWP;
}
