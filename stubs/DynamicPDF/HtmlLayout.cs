// Replacement for the library ceTe.DynamicPDF (DynamicPDF Core Suite), which the package registry does
// not serve. Lays out an HTML document as PDF pages: headings, paragraphs, line breaks, list items, table
// rows (cells side by side) and images; style sheets and inline formatting are not applied.
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ceTe.DynamicPDF.PageElements;
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF;

public enum PageSize
{
    A4,
    Letter
}

public enum PageOrientation
{
    Portrait,
    Landscape
}

/// <summary>The paper of the pages an <see cref="HtmlLayout"/> fills.</summary>
public class PageInfo
{
    public PageInfo(PageSize pageSize, PageOrientation orientation)
    {
        PageSize = pageSize;
        Orientation = orientation;
    }

    public PageSize PageSize { get; set; }

    public PageOrientation Orientation { get; set; }

    internal PageDimensions ToDimensions(float margin)
    {
        (float width, float height) = PageSize switch
        {
            PageSize.Letter => (612f, 792f),
            _ => (UnitConverter.MillimetersToPoints(210), UnitConverter.MillimetersToPoints(297))
        };
        if (Orientation == PageOrientation.Landscape)
            (width, height) = (height, width);
        return new PageDimensions(width, height)
        {
            TopMargin = margin, BottomMargin = margin, LeftMargin = margin, RightMargin = margin
        };
    }
}

/// <summary>Turns HTML into a document; relative image paths are taken from the base URI.</summary>
public partial class HtmlLayout
{
    private const float Margin = 50f;
    private const float BodyFontSize = 11f;
    private static readonly HashSet<string> SkippedElements = ["head", "style", "script", "title"];
    private static readonly HashSet<string> BlockElements =
        ["p", "div", "br", "li", "ul", "ol", "tr", "table", "section", "header", "footer", "article", "blockquote", "hr", "body", "h1", "h2", "h3", "h4", "h5", "h6"];

    private readonly string _html;
    private readonly Uri _baseUri;
    private readonly PageInfo _pageInfo;

    public HtmlLayout(string html, Uri baseUri, PageInfo pageInfo)
    {
        _html = html;
        _baseUri = baseUri;
        _pageInfo = pageInfo;
    }

    [GeneratedRegex(@"<!--.*?-->|<(?<close>/)?(?<name>[a-zA-Z][a-zA-Z0-9]*)(?<attrs>[^>]*)>|(?<text>[^<]+)|<", RegexOptions.Singleline)]
    private static partial Regex HtmlToken();

    [GeneratedRegex(@"\bsrc\s*=\s*(""(?<v>[^""]*)""|'(?<v>[^']*)'|(?<v>[^\s>]+))", RegexOptions.IgnoreCase)]
    private static partial Regex SrcAttribute();

    [GeneratedRegex(@"\s+")]
    private static partial Regex Whitespace();

    public Document Layout()
    {
        PageDimensions dimensions = _pageInfo.ToDimensions(Margin);
        Document document = new();
        Writer writer = new(document, dimensions);
        StringBuilder text = new();
        int heading = 0;
        int cellCount = 0;
        string? skipping = null;

        void Flush()
        {
            string block = Whitespace().Replace(text.ToString(), " ").Trim();
            text.Clear();
            cellCount = 0;
            if (block.Length > 0)
                writer.WriteText(block, heading > 0 ? Font.HelveticaBold : Font.Helvetica, heading > 0 ? BodyFontSize + 2 * (7 - heading) : BodyFontSize);
        }

        foreach (Match token in HtmlToken().Matches(_html))
        {
            string name = token.Groups["name"].Value.ToLowerInvariant();
            bool closing = token.Groups["close"].Success;
            if (skipping is not null)
            {
                if (closing && name == skipping)
                    skipping = null;
                continue;
            }

            if (token.Groups["text"].Success)
            {
                text.Append(WebUtility.HtmlDecode(token.Value));
            }
            else if (name.Length == 0)
            {
                if (token.Value == "<")
                    text.Append('<');
            }
            else if (SkippedElements.Contains(name) && !closing)
            {
                skipping = name;
            }
            else if (name is "td" or "th" && !closing)
            {
                // The cells of a table row stand side by side on one line.
                if (cellCount++ > 0)
                    text.Append("   ");
            }
            else if (name == "img" && !closing)
            {
                Flush();
                Match src = SrcAttribute().Match(token.Groups["attrs"].Value);
                if (src.Success)
                    writer.WriteImage(new Uri(_baseUri, WebUtility.HtmlDecode(src.Groups["v"].Value)));
            }
            else if (BlockElements.Contains(name))
            {
                Flush();
                if (name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]))
                    heading = closing ? 0 : name[1] - '0';
                if (name is "p" or "table" or "ul" or "ol" && closing || name[0] == 'h' && name.Length == 2 && closing)
                    writer.Space(BodyFontSize / 2);
            }
        }

        Flush();
        writer.EnsurePage();
        return document;
    }

    private sealed class Writer(Document document, PageDimensions dimensions)
    {
        private Page? _page;
        private float _y;

        private float BodyWidth => dimensions.Body.Width;

        private float BodyHeight => dimensions.Body.Height;

        public void EnsurePage()
        {
            if (_page is not null)
                return;
            _page = new Page(dimensions);
            document.Pages.Add(_page);
            _y = 0;
        }

        public void WriteText(string text, Font font, float fontSize)
        {
            float lineHeight = (float)TextBox.LineHeight(font, fontSize);
            foreach (string line in TextBox.Wrap(text, font, fontSize, BodyWidth))
            {
                Reserve(lineHeight);
                _page!.Elements.Add(new Label(line, 0, _y, BodyWidth, lineHeight, font, fontSize, TextAlign.Left, RgbColor.Black));
                _y += lineHeight;
            }
        }

        public void WriteImage(Uri source)
        {
            if (!source.IsFile || !File.Exists(source.LocalPath))
                return;
            byte[] data = File.ReadAllBytes(source.LocalPath);
            using XImage image = XImage.FromStream(new MemoryStream(data, false));
            float scale = (float)Math.Min(1, Math.Min(BodyWidth / image.PointWidth, BodyHeight / image.PointHeight));
            float height = (float)(image.PointHeight * scale);
            Reserve(height);
            _page!.Elements.Add(new PageElements.Image(new MemoryStream(data, false), 0, _y, scale));
            _y += height;
        }

        public void Space(float height)
        {
            if (_page is not null)
                _y += height;
        }

        private void Reserve(float height)
        {
            EnsurePage();
            if (_y > 0 && _y + height > BodyHeight)
            {
                _page = null;
                EnsurePage();
            }
        }
    }
}
