// Replacement for the library ceTe.DynamicPDF (DynamicPDF Core Suite), which the package registry does
// not serve. A table that is split over pages by rows and by columns, drawn through the served PDFsharp.
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF.PageElements;

/// <summary>
/// A table in a box. Rows and columns that do not fit the box are left to the tables returned by
/// <see cref="GetOverflowRows"/> and <see cref="GetOverflowColumns"/>, which draw the rest on further pages.
/// The first <see cref="RepeatColumnHeaderCount"/> rows (the column headings) are repeated at the top of each
/// row overflow, and the first <see cref="RepeatRowHeaderCount"/> columns (the row headings) at the left of
/// each column overflow. A row is at least as high as set and grows to hold its wrapped text.
/// </summary>
public class Table2 : PageElement
{
    private readonly TableData _data;
    private readonly int _firstRow;
    private readonly int _firstColumn;

    public Table2(float x, float y, float width, float height, Font font, float fontSize)
    {
        _data = new TableData(x, y, width, height, font, fontSize);
    }

    private Table2(TableData data, int firstRow, int firstColumn)
    {
        _data = data;
        _firstRow = firstRow;
        _firstColumn = firstColumn;
    }

    public float X => _data.X;

    public float Y => _data.Y;

    public float Width => _data.Width;

    public float Height => _data.Height;

    public Border Border => _data.Border;

    public CellDefault CellDefault => _data.CellDefault;

    public int RepeatColumnHeaderCount { get => _data.RepeatColumnHeaderCount; set => _data.RepeatColumnHeaderCount = value; }

    public int RepeatRowHeaderCount { get => _data.RepeatRowHeaderCount; set => _data.RepeatRowHeaderCount = value; }

    public Column2List Columns => _data.Columns;

    public Row2List Rows => _data.Rows;

    /// <summary>The same rows with the columns that did not fit, or null when all fit.</summary>
    public Table2? GetOverflowColumns()
    {
        (_, int next) = FitColumns();
        return next < _data.Columns.Count ? new Table2(_data, _firstRow, next) : null;
    }

    /// <summary>The rows that did not fit, from the first column on, or null when all fit.</summary>
    public Table2? GetOverflowRows()
    {
        (_, int next) = FitRows();
        return next < _data.Rows.Count ? new Table2(_data, next, 0) : null;
    }

    internal override void Draw(DrawContext context)
    {
        (List<int> columns, _) = FitColumns();
        (List<int> rows, _) = FitRows();
        XGraphics gfx = context.Graphics;
        double left = context.X(X);
        double top = context.Y(Y);
        double tableWidth = columns.Sum(c => (double)_data.Columns[c].Width);
        double y = top;
        foreach (int r in rows)
        {
            Row2 row = _data.Rows[r];
            double rowHeight = _data.RowHeight(r);
            double x = left;
            foreach (int c in columns)
            {
                double width = _data.Columns[c].Width;
                XRect box = new(x, y, width, rowHeight);
                Cell2? cell = c < row.Cells.Count ? row.Cells[c] : null;
                RgbColor? background = cell?.BackgroundColor ?? row.BackgroundColor;
                if (background is not null)
                    gfx.DrawRectangle(new XSolidBrush(background.ToXColor()), box);
                if (_data.CellDefault.Border.Width is > 0 and float cellBorder)
                    gfx.DrawRectangle(new XPen((_data.CellDefault.Border.Color ?? RgbColor.Black).ToXColor(), cellBorder), box);
                if (cell is not null)
                {
                    double padding = _data.Padding(row);
                    XRect textBox = new(x + padding, y + padding, Math.Max(1, width - 2 * padding), Math.Max(1, rowHeight - 2 * padding));
                    TextBox.Draw(gfx, cell.Text, row.Font ?? _data.Font, row.FontSize ?? _data.FontSize,
                        row.TextColor ?? RgbColor.Black, textBox,
                        cell.Align ?? row.CellDefault.Align ?? _data.CellDefault.Align ?? TextAlign.Left,
                        cell.VAlign ?? row.CellDefault.VAlign ?? _data.CellDefault.VAlign ?? VAlign.Top);
                }

                x += width;
            }

            y += rowHeight;
        }

        if (Border.Width is > 0 and float outer && columns.Count > 0 && rows.Count > 0)
            gfx.DrawRectangle(new XPen((Border.Color ?? RgbColor.Black).ToXColor(), outer), new XRect(left, top, tableWidth, y - top));
    }

    // The heading columns (repeated when this table starts further right), then the columns from the
    // first one on that fit the width; at least one is always taken. Also gives the next column left over.
    private (List<int> Columns, int Next) FitColumns()
        => Fit(_firstColumn, RepeatRowHeaderCount, _data.Columns.Count, Width, c => _data.Columns[c].Width);

    private (List<int> Rows, int Next) FitRows()
        => Fit(_firstRow, RepeatColumnHeaderCount, _data.Rows.Count, Height, _data.RowHeight);

    private static (List<int> Taken, int Next) Fit(int first, int repeatCount, int count, float room, Func<int, double> size)
    {
        List<int> taken = [];
        double used = 0;
        for (int i = 0; i < Math.Min(repeatCount, Math.Min(first, count)); i++)
        {
            taken.Add(i);
            used += size(i);
        }

        int headings = taken.Count;
        int next = first;
        while (next < count && (taken.Count == headings || used + size(next) <= room + 0.01))
        {
            used += size(next);
            taken.Add(next);
            next++;
        }

        return (taken, next);
    }

    private sealed class TableData(float x, float y, float width, float height, Font font, float fontSize)
    {
        public float X { get; } = x;
        public float Y { get; } = y;
        public float Width { get; } = width;
        public float Height { get; } = height;
        public Font Font { get; } = font;
        public float FontSize { get; } = fontSize;
        public Border Border { get; } = new();
        public CellDefault CellDefault { get; } = new();
        public int RepeatColumnHeaderCount { get; set; }
        public int RepeatRowHeaderCount { get; set; }
        public Column2List Columns { get; } = new();
        public Row2List Rows { get; } = new();

        public double Padding(Row2 row) => row.CellDefault.Padding.Value ?? CellDefault.Padding.Value ?? 0;

        public double RowHeight(int r)
        {
            Row2 row = Rows[r];
            double height = row.Height;
            double padding = Padding(row);
            Font font = row.Font ?? Font;
            float fontSize = row.FontSize ?? FontSize;
            double lineHeight = TextBox.LineHeight(font, fontSize);
            for (int c = 0; c < Math.Min(row.Cells.Count, Columns.Count); c++)
            {
                int lines = TextBox.Wrap(row.Cells[c].Text, font, fontSize, Math.Max(1, Columns[c].Width - 2 * padding)).Count;
                height = Math.Max(height, lines * lineHeight + 2 * padding);
            }

            return height;
        }
    }
}

public class Column2List : List<Column2>
{
    public Column2 Add(float width)
    {
        Column2 column = new(width);
        Add(column);
        return column;
    }
}

public class Column2(float width)
{
    public float Width { get; set; } = width;
}

public class Row2List : List<Row2>
{
    public Row2 Add(float height, Font font, float fontSize, RgbColor textColor, RgbColor backgroundColor)
    {
        Row2 row = new(height) { Font = font, FontSize = fontSize, TextColor = textColor, BackgroundColor = backgroundColor };
        Add(row);
        return row;
    }
}

/// <summary>A row: its minimum height, its text style and its cells, one for each column in turn.</summary>
public class Row2(float height)
{
    public float Height { get; set; } = height;

    public Font? Font { get; set; }

    public float? FontSize { get; set; }

    public RgbColor? TextColor { get; set; }

    public RgbColor? BackgroundColor { get; set; }

    public CellDefault CellDefault { get; } = new();

    public Cell2List Cells { get; } = new();
}

public class Cell2List : List<Cell2>
{
    public Cell2 Add(string text)
    {
        Cell2 cell = new(text);
        Add(cell);
        return cell;
    }
}

/// <summary>A cell; what it leaves unset comes from its row's and then its table's cell defaults.</summary>
public class Cell2(string text)
{
    public string Text { get; set; } = text;

    public TextAlign? Align { get; set; }

    public VAlign? VAlign { get; set; }

    public RgbColor? BackgroundColor { get; set; }
}

/// <summary>What cells take when they set nothing of their own.</summary>
public class CellDefault
{
    public TextAlign? Align { get; set; }

    public VAlign? VAlign { get; set; }

    public Padding Padding { get; } = new();

    public Border Border { get; } = new();
}

public class Padding
{
    public float? Value { get; set; }
}

/// <summary>A border line; no width means none is drawn.</summary>
public class Border
{
    public float? Width { get; set; }

    public RgbColor? Color { get; set; }
}
