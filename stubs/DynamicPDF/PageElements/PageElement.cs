// Replacement for the library ceTe.DynamicPDF (DynamicPDF Core Suite), which the package registry does
// not serve. Page elements (text labels, images) drawn through the served PDFsharp.
using System.Text.RegularExpressions;
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF.PageElements;

/// <summary>Something placed on a page; its position is relative to the page body.</summary>
public abstract class PageElement
{
    internal abstract void Draw(DrawContext context);
}

/// <summary>The elements of a page or a template, drawn in the order they were added.</summary>
public class Group : List<PageElement>
{
    internal void Draw(DrawContext context)
    {
        foreach (PageElement element in this)
        {
            element.Draw(context);
        }
    }
}

/// <summary>One page being drawn: the graphics, the body origin and the page numbers.</summary>
internal sealed class DrawContext(XGraphics graphics, PageDimensions dimensions, int pageNumber, int totalPages)
{
    public XGraphics Graphics { get; } = graphics;

    public int PageNumber { get; } = pageNumber;

    public int TotalPages { get; } = totalPages;

    public double X(float x) => dimensions.LeftMargin + x;

    public double Y(float y) => dimensions.TopMargin + y;
}

/// <summary>Text in a box: wrapped at the box width, aligned inside it; lines below the box are not drawn.</summary>
public class Label : PageElement
{
    public Label(string text, float x, float y, float width, float height, Font font, float fontSize,
        TextAlign align, RgbColor textColor)
    {
        Text = text;
        X = x;
        Y = y;
        Width = width;
        Height = height;
        Font = font;
        FontSize = fontSize;
        Align = align;
        TextColor = textColor;
    }

    public string Text { get; set; }

    public float X { get; set; }

    public float Y { get; set; }

    public float Width { get; set; }

    public float Height { get; set; }

    public Font Font { get; set; }

    public float FontSize { get; set; }

    public TextAlign Align { get; set; }

    public RgbColor TextColor { get; set; }

    private protected virtual string GetText(DrawContext context) => Text;

    internal override void Draw(DrawContext context)
    {
        TextBox.Draw(context.Graphics, GetText(context), Font, FontSize, TextColor,
            new XRect(context.X(X), context.Y(Y), Width, Height), Align, VAlign.Top);
    }
}

/// <summary>
/// A label whose text may hold page numbers: %%CP(1)%% is the current page and %%TP(1)%% the number of
/// pages, both in arabic numerals.
/// </summary>
public partial class PageNumberingLabel : Label
{
    public PageNumberingLabel(string text, float x, float y, float width, float height, Font font, float fontSize,
        TextAlign align, RgbColor textColor, bool rightToLeft)
        : base(text, x, y, width, height, font, fontSize, align, textColor)
    {
        if (rightToLeft)
            throw new NotSupportedException("Right-to-left page numbering labels are not supported by this replacement.");
    }

    [GeneratedRegex(@"%%(?<token>CP|TP)(\(1\))?%%")]
    private static partial Regex PageToken();

    private protected override string GetText(DrawContext context)
        => PageToken().Replace(Text, match => (match.Groups["token"].Value == "CP" ? context.PageNumber : context.TotalPages)
            .ToString(System.Globalization.CultureInfo.InvariantCulture));
}

/// <summary>A picture (PNG, JPEG or BMP) at its natural size times the scale; the stream is read when
/// the document is drawn.</summary>
public class Image : PageElement
{
    private readonly Stream _stream;
    private byte[]? _data;

    public Image(Stream stream, float x, float y, float scale)
    {
        _stream = stream;
        X = x;
        Y = y;
        Scale = scale;
    }

    public float X { get; set; }

    public float Y { get; set; }

    public float Scale { get; set; }

    internal override void Draw(DrawContext context)
    {
        if (_data is null)
        {
            using MemoryStream buffer = new();
            _stream.CopyTo(buffer);
            _data = buffer.ToArray();
        }

        using XImage image = XImage.FromStream(new MemoryStream(_data, false));
        context.Graphics.DrawImage(image, context.X(X), context.Y(Y), image.PointWidth * Scale, image.PointHeight * Scale);
    }
}

/// <summary>Wraps, aligns and draws text inside a box.</summary>
internal static class TextBox
{
    public static double LineHeight(Font font, float fontSize) => font.ToXFont(fontSize).GetHeight();

    public static void Draw(XGraphics gfx, string text, Font font, float fontSize, RgbColor color, XRect box,
        TextAlign align, VAlign vAlign)
    {
        if (string.IsNullOrEmpty(text))
            return;
        XFont xFont = font.ToXFont(fontSize);
        double lineHeight = xFont.GetHeight();
        List<string> lines = Wrap(text, font, fontSize, box.Width);
        int fitting = Math.Max(1, Math.Min(lines.Count, (int)Math.Floor((box.Height + 0.01) / lineHeight)));
        double blockHeight = fitting * lineHeight;
        double top = vAlign switch
        {
            VAlign.Center => box.Y + (box.Height - blockHeight) / 2,
            VAlign.Bottom => box.Y + box.Height - blockHeight,
            _ => box.Y
        };
        XSolidBrush brush = new(color.ToXColor());
        for (int i = 0; i < fitting; i++)
        {
            double width = font.GetTextWidth(lines[i], fontSize);
            double left = align switch
            {
                TextAlign.Center => box.X + (box.Width - width) / 2,
                TextAlign.Right => box.X + box.Width - width,
                _ => box.X
            };
            gfx.DrawString(lines[i], xFont, brush, left, top + i * lineHeight, XStringFormats.TopLeft);
        }
    }

    /// <summary>Breaks the text into lines no wider than the width: at line breaks, then between words,
    /// and inside a word that is wider than the width on its own.</summary>
    public static List<string> Wrap(string text, Font font, float fontSize, double width)
    {
        List<string> lines = [];
        foreach (string paragraph in text.ReplaceLineEndings("\n").Split('\n'))
        {
            string line = string.Empty;
            foreach (string word in paragraph.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (font.GetTextWidth(candidate, fontSize) <= width)
                {
                    line = candidate;
                    continue;
                }

                if (line.Length > 0)
                    lines.Add(line);
                line = word;
                while (line.Length > 1 && font.GetTextWidth(line, fontSize) > width)
                {
                    int cut = line.Length - 1;
                    while (cut > 1 && font.GetTextWidth(line[..cut], fontSize) > width)
                        cut--;
                    lines.Add(line[..cut]);
                    line = line[cut..];
                }
            }

            lines.Add(line);
        }

        return lines;
    }
}
