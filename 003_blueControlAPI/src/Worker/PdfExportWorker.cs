using blueControlAPI.Datamodell;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using TextAlign = ceTe.DynamicPDF.TextAlign;
using VAlign = ceTe.DynamicPDF.VAlign;

namespace blueControlAPI.Worker;

/// <summary>
/// Static helpers that build an A4 landscape PDF export of a record list, return it as a file
/// download and write a log entry for the export.
/// </summary>
public static class PdfExportWorker
{
    internal const string DynamicPdfLicenceKey = "YOUR-DYNAMICPDF-LICENSE-KEY";

    /// <summary>
    /// The licence is registered once, before any method of this class can run, so every document
    /// created here is drawn under it.
    /// </summary>
    static PdfExportWorker()
    {
        ceTe.DynamicPDF.Document.AddLicense(DynamicPdfLicenceKey);
    }

    /// <summary>
    /// Loads the entity properties from the data manager and then hands off to the overload that
    /// takes them directly.
    /// </summary>
    public static async Task<FileContentHttpResult> PerformExportAsync<TEntity, TEntityGetDTO, TEntitySetDTO>(
        IApiEnvironment apiEnvironment, FeldsteuerungObjektId objektId, GlobalEnums.SystemEreignis systemEreignis,
        IExportableBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> dataManager,
        IReadOnlyCollection<TEntityGetDTO> entityList, string qualifier, bool withFirstField = false,
        CancellationToken cancellationToken = default)
        where TEntity : class
        where TEntityGetDTO : class, TEntitySetDTO
        where TEntitySetDTO : class
    {
        EntityProperties<TEntitySetDTO> entityProperties;
        try
        {
            entityProperties = await dataManager.GetEntityPropertiesAsync();
        }
        catch (Exception ex) when (ex is not CustomException)
        {
            ExceptionHandler.HandleException(ex);
            throw new CommonError(ex, "Pdf Export failed");
        }

        return await PerformExportAsync(apiEnvironment, objektId, systemEreignis, entityProperties,
            entityList, qualifier, withFirstField, cancellationToken);
    }

    public static async Task<FileContentHttpResult> PerformExportAsync<TEntitySetDTO>(IApiEnvironment apiEnvironment,
        FeldsteuerungObjektId objektId, GlobalEnums.SystemEreignis systemEreignis,
        EntityProperties<TEntitySetDTO> entityProperties,
        IReadOnlyCollection<TEntitySetDTO> entityList, string qualifier, bool withFirstField = false,
        CancellationToken cancellationToken = default)
        where TEntitySetDTO : class
    {
        FileContentHttpResult result;
        try
        {
            // The local time is used as the last-modified date of the returned file.
            DateTimeOffset dtsNow = apiEnvironment.ResolveService<TimeProvider>().GetLocalNow();
            long userId = apiEnvironment.GetUserId();
            PdfExportWorker<TEntitySetDTO> worker = new(apiEnvironment, entityProperties, qualifier, userId, objektId);
            ceTe.DynamicPDF.Document docPdf = await worker.CreatePdfAsync(entityList, withFirstField);

            using MemoryStream memStream = new();
            docPdf.Draw(memStream);
            // The download name is the object id, for example "Person.pdf"; false means the
            // response carries no range processing.
            result = TypedResults.Bytes(memStream.GetContents(), "application/pdf", $"{objektId}.pdf",
                false, dtsNow);
        }
        catch (Exception ex) when (ex is not CustomException)
        {
            ExceptionHandler.HandleException(ex);
            throw new CommonError(ex, "Pdf Export failed");
        }

        // Cancellation is only checked after the PDF has been built, so a cancelled request writes
        // no log entry but still pays for the drawing.
        cancellationToken.ThrowIfCancellationRequested();

        // Protokolleintrag schreiben
        await apiEnvironment.ResolveService<ISystemprotokollWriter>().WriteProtokollAsync(
            GlobalEnums.SystemEreignisGruppe.Export, systemEreignis,
            "PDF", apiEnvironment.GetUserPrincipal());

        return result;
    }

    /// <summary>
    /// Builds landscape A4 (297 x 210 mm) with a 15 mm left margin and 10 mm on the other sides;
    /// Body excludes these margins.
    /// </summary>
    internal static ceTe.DynamicPDF.PageDimensions GetPageDimensionsA4()
    {
        ceTe.DynamicPDF.PageDimensions pageDim = new(
            ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(297),
            ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(210))
        {
            TopMargin = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(10),
            BottomMargin = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(10),
            LeftMargin = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(15),
            RightMargin = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(10)
        };
        return pageDim;
    }
}

/// <summary>
/// Turns a record list into a DynamicPDF document. Each page carries a header template, and the
/// table is split across pages by rows and by columns.
/// </summary>
public sealed class PdfExportWorker<TEntitySetDTO> : ImportExportWorker<TEntitySetDTO> where TEntitySetDTO : class
{
    private readonly System.Resources.ResourceManager _rmImages =
        new(@"blueControlAPI.Resources.Images", System.Reflection.Assembly.GetExecutingAssembly());

    public System.Resources.ResourceManager RmStrings { get; } =
        new(@"blueControlAPI.Resources.Strings", System.Reflection.Assembly.GetExecutingAssembly());

    private readonly System.Globalization.CultureInfo _ci = System.Globalization.CultureInfo.CurrentCulture;
    private readonly ceTe.DynamicPDF.Font _font = ceTe.DynamicPDF.Font.Helvetica;
    private readonly ceTe.DynamicPDF.Font _fontBold = ceTe.DynamicPDF.Font.HelveticaBold;
    private readonly int _fontsizeTable = 10;
    private readonly int _fontsizeHeader = 16;
    private readonly int _fontsizePageNo = 10;
    private readonly ceTe.DynamicPDF.RgbColor _fontcolorTable = ceTe.DynamicPDF.RgbColor.Black;
    private readonly ceTe.DynamicPDF.RgbColor _fontcolorHeader = new(22, 70, 114);
    private readonly ceTe.DynamicPDF.RgbColor _fontcolorPageNo = ceTe.DynamicPDF.RgbColor.Black;
    private readonly int _heigthRow = 25;
    private readonly int _paddingCell = 5;
    private readonly ceTe.DynamicPDF.RgbColor _colCell = new(245, 245, 245);
    private readonly ceTe.DynamicPDF.RgbColor _colHeader = new(230, 230, 230);
    private readonly float _heightHeader = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(25);
    private readonly float _heigthLabelHeader = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(7);
    public float WidthColMin { get; } = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(10);
    public float WidthColMax { get; } = ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(60);

    public PdfExportWorker(IApiEnvironment apiEnvironment, EntityProperties<TEntitySetDTO> entityProperties,
        string qualifier, long userId, FeldsteuerungObjektId objektId) :
        base(apiEnvironment, entityProperties, qualifier, userId, objektId)
    {
        // nix zu tun
    }

    /// <summary>
    /// Throws ObjectIsNull when the list is null. An empty list still produces a header row and at
    /// least one page.
    /// </summary>
    public async Task<ceTe.DynamicPDF.Document> CreatePdfAsync(IReadOnlyCollection<TEntitySetDTO> entityList, bool withFirstField)
    {
        if (entityList == null)
            throw new ObjectIsNull();

        string[][] valueArray = await FillPdfValueArrayAsync(entityList, withFirstField);

        ceTe.DynamicPDF.PageDimensions pageDim = PdfExportWorker.GetPageDimensionsA4();
        ceTe.DynamicPDF.Template pdfHeader = CreatePdfHeader(pageDim);
        ceTe.DynamicPDF.Document docPdf = new()
        {
            // Für jede Seite wird der Header eingefügt
            Template = pdfHeader
        };

        // Erstellt für einen spezifischen A4 und die übergebene AnzeigeArray-Tabelle ein Pdf-Dokument
        ceTe.DynamicPDF.PageElements.Table2 tablePdf = CreatePdfTable(pageDim, valueArray);

        // Each pass places one band of rows and then every column overflow of that band on its own
        // page. The next pass then continues with the row overflow.
        int cntColPdfPages;
        do
        {
            // This is reset on every pass, so the page layout below reflects only the last band of
            // rows.
            cntColPdfPages = 0;
            AddPdfTableToPage(docPdf, pageDim, tablePdf);
            for (ceTe.DynamicPDF.PageElements.Table2 tablePdfOverflowCol = tablePdf.GetOverflowColumns();
                 tablePdfOverflowCol != null; tablePdfOverflowCol = tablePdfOverflowCol.GetOverflowColumns())
            {
                cntColPdfPages++;
                AddPdfTableToPage(docPdf, pageDim, tablePdfOverflowCol);
            }

            tablePdf = tablePdf.GetOverflowRows();
        } while (tablePdf != null);

        // Exactly one extra column page gets a one-column layout fitted to width. Otherwise a
        // single-page layout fitted to the box is used.
        docPdf.InitialPageLayout = cntColPdfPages == 1
            ? ceTe.DynamicPDF.PageLayout.OneColumn
            : ceTe.DynamicPDF.PageLayout.SinglePage;
        docPdf.InitialPageZoom = cntColPdfPages == 1
            ? ceTe.DynamicPDF.PageZoom.FitWidth
            : ceTe.DynamicPDF.PageZoom.FitBox;

        return docPdf;
    }

    /// <summary>
    /// Builds a grid whose row 0 holds the headers and column 0 the running number. For 3 records
    /// with 4 fields the result is 4 rows of 5 strings.
    /// </summary>
    internal async Task<string[][]> FillPdfValueArrayAsync(IReadOnlyCollection<TEntitySetDTO> entityListData,
        bool withFirstField = false)
    {
        // Alle zu exportierenden Felder ermitteln
        List<ushort> listFeldIDs = await GetFeldIdsToExportAsync(withFirstField);

        // HeaderListe anlegen
        List<string> entityHeaderValues = GetEntityHeaderValuesToExport(listFeldIDs);
        int cntHeader = entityHeaderValues.Count;

        // Erstelle Stringlisten-Array: +1 für Header...
        string[][] valueArray = new string[entityListData.Count + 1][];

        // Header einfüllen
        valueArray[0] = new string[cntHeader + 1];
        valueArray[0][0] = _apiEnvironment.Loc[L10n.Nr]!;
        for (int i = 0; i < cntHeader; i++)
        {
            // Every header and value is wrapped in Qualifier on both sides.
            valueArray[0][i + 1] = Qualifier + entityHeaderValues[i] + Qualifier;
        }

        // Daten-Zeilen
        List<string> entityPropsValues = [];
        int rowIndex = 1;
        foreach (TEntitySetDTO tEntitySetDTO in entityListData)
        {
            // The list is reused for every record, so this call must replace its contents rather
            // than append to them.
            await GetEntityPropValuesToExportAsync(tEntitySetDTO, listFeldIDs, entityPropsValues);
            int cntValues = entityPropsValues.Count;
            // Abfrage nötig, da ein Fehler in der Verwaltung vermeiden werden soll. Dann ist die ganze Pdf-Datei verschoben und unlesbar
            if (cntValues != cntHeader)
            {
                string errorMessage =
                    RmStrings.GetString("ErrorMismatchNumberHeadlinesValues", _ci) ?? string.Empty;
                throw new Exception(errorMessage);
            }

            valueArray[rowIndex] = new string[cntValues + 1];
            // The running number is the 1-based position in the list, formatted for the current
            // culture.
            valueArray[rowIndex][0] = rowIndex.ToString(_ci);
            for (int j = 0; j < cntValues; j++)
            {
                valueArray[rowIndex][j + 1] = Qualifier + entityPropsValues[j] + Qualifier;
            }

            rowIndex++;
        }

        int expectedRowCount = entityListData.Count + 1;
        int expectedColumnCount = cntHeader + 1;
        if (valueArray.Length != expectedRowCount || valueArray[0].Length != expectedColumnCount)
        {
            // Abfrage nötig, da ein Fehler in der Verwaltung vermeiden werden soll. Dann ist die ganze Pdf-Datei verschoben und unlesbar
            string errorMessage =
                RmStrings.GetString("ErrorIncorrectNumberRowsColums", _ci) ?? string.Empty;
            throw new Exception(errorMessage);
        }

        return valueArray;
    }


    /// <summary>
    /// This template is repeated on every page. The title, object name and page number are centred
    /// over the left half of the body, and the logo sits 20 mm from the right edge.
    /// </summary>
    internal ceTe.DynamicPDF.Template CreatePdfHeader(ceTe.DynamicPDF.PageDimensions pageDim)
    {
        ceTe.DynamicPDF.Template template = new();

        float locY = 0;

        template.Elements.Add(new ceTe.DynamicPDF.PageElements.Label(RmStrings.GetString("blueControl_BE", _ci) ?? "blueControl BE",
            0, locY, pageDim.Body.Width / 2, _heigthLabelHeader,
            _font, _fontsizeHeader, TextAlign.Center, _fontcolorHeader));
        locY += _heigthLabelHeader;

        template.Elements.Add(new ceTe.DynamicPDF.PageElements.Label(GetTranslatedObjectText(),
            0, locY, pageDim.Body.Width / 2, _heigthLabelHeader,
            _fontBold, _fontsizeHeader, TextAlign.Center, _fontcolorHeader));
        // This 10 mm step leaves 3 mm below the object label, which is 7 mm high.
        locY += ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(10);

        // LabelPageNo  add according pageinfo
        ceTe.DynamicPDF.PageElements.PageNumberingLabel pageNoLabel = new(
            RmStrings.GetString("TokenstringPagenumber", _ci) ?? "%%CP(1)%% / %%TP(1)%%", 0,
            locY, pageDim.Body.Width / 2, _heigthLabelHeader, _font, _fontsizePageNo,
            TextAlign.Center, _fontcolorPageNo, false);

        template.Elements.Add(pageNoLabel);

        // Image hinzufügen
        object imgWHLogoObj =
            _rmImages.GetObject("WH-Logo", _ci)!;
        // The stream stays open because the image is read only when the document is drawn.
        MemoryStream msLogo = new((byte[])imgWHLogoObj);
        float xPos = pageDim.Body.Width - ceTe.DynamicPDF.UnitConverter.MillimetersToPoints(20);
        template.Elements.Add(new ceTe.DynamicPDF.PageElements.Image(msLogo, xPos, 0, 0.14f));

        return template;
    }

    internal ceTe.DynamicPDF.PageElements.Table2 CreatePdfTable(ceTe.DynamicPDF.PageDimensions pageDim,
        string[][] valueArray)
    {
        // The table starts below the 25 mm header area and fills the rest of the body. Its first
        // row and first column repeat on every overflow page.
        ceTe.DynamicPDF.PageElements.Table2 tablePdf = new(0, _heightHeader, pageDim.Body.Width,
            pageDim.Body.Height - _heightHeader, _font, _fontsizeTable)
        {
            Border = {Width = 0.5f, Color = _colHeader},
            CellDefault = {Border = {Width = 0.5f, Color = _colHeader}},
            RepeatColumnHeaderCount = 1,
            RepeatRowHeaderCount = 1
        };

        // Spalten einrichten
        CreatePdfColumns(tablePdf, valueArray);

        // Header-Strings übertragen
        CreatePdfRowHeadings(tablePdf, valueArray);

        // Werte-Strings übertragen
        CreatePdfRows(tablePdf, valueArray);

        return tablePdf;
    }

    private void CreatePdfColumns(ceTe.DynamicPDF.PageElements.Table2 tablePdf, string[][] valueArray)
    {
        // Für jede Spalte die Werte-Map durchgehen
        for (int j = 0; j < valueArray[0].Length; j++)
        {
            // The width comes from all cells of the column, header included, and depends on every
            // row having the same length.
            IEnumerable<string> colTexts = valueArray.Select(row => row[j]);
            tablePdf.Columns.Add(CalcPdfColumnWidth(tablePdf, colTexts));
        }
    }

    private void CreatePdfRowHeadings(ceTe.DynamicPDF.PageElements.Table2 tablePdf, string[][] valueArray)
    {
        // Lege HeaderRow an
        ceTe.DynamicPDF.PageElements.Row2 headerRow = tablePdf.Rows.Add(_heigthRow, _fontBold, _fontsizeTable,
            _fontcolorTable, _colHeader);
        headerRow.CellDefault.Align = TextAlign.Center;
        headerRow.CellDefault.VAlign = VAlign.Bottom;
        headerRow.CellDefault.Padding.Value = _paddingCell;
        ceTe.DynamicPDF.PageElements.Cell2 headerCell = headerRow.Cells.Add(valueArray[0][0]);
        headerCell.Align = TextAlign.Right;
        for (int j = 1; j < valueArray[0].Length; j++)
        {
            headerRow.Cells.Add(valueArray[0][j]);
        }
    }

    private void CreatePdfRows(ceTe.DynamicPDF.PageElements.Table2 tablePdf, string[][] valueArray)
    {
        // Lege die restlichen Zeilen an
        for (int i = 1; i < valueArray.Length; i++)
        {
            ceTe.DynamicPDF.PageElements.Row2 row = tablePdf.Rows.Add(_heigthRow, _font, _fontsizeTable,
                _fontcolorTable, ceTe.DynamicPDF.RgbColor.White);
            row.CellDefault.Align = TextAlign.Center;
            row.CellDefault.VAlign = VAlign.Bottom;
            row.CellDefault.Padding.Value = _paddingCell;
            // Odd data rows get grey shading and even rows stay white, which gives alternating
            // bands.
            ceTe.DynamicPDF.RgbColor rowColor = i % 2 == 1 ? _colCell : ceTe.DynamicPDF.RgbColor.White;
            ceTe.DynamicPDF.PageElements.Cell2 cell = row.Cells.Add(valueArray[i][0]);
            cell.BackgroundColor = rowColor;
            cell.Align = TextAlign.Right;
            for (int j = 1; j < valueArray[0].Length; j++)
            {
                cell = row.Cells.Add(valueArray[i][j]);
                cell.BackgroundColor = rowColor;
            }
        }
    }

    internal void AddPdfTableToPage(ceTe.DynamicPDF.Document docPdf, ceTe.DynamicPDF.PageDimensions pageDim,
        ceTe.DynamicPDF.PageElements.Table2 table)
    {
        // Lege eine neue Seite an und weise das Pdf-Array der Tabelle der Seite zu
        ceTe.DynamicPDF.Page page = new(pageDim);
        page.Elements.Add(table);
        docPdf.Pages.Add(page);
    }

    /// <summary>
    /// The first text, the header, is measured in bold and the rest in the regular font. For
    /// example, a widest text of 40 pt plus 2·5 padding plus 2·0.5 border gives 51 pt, which is
    /// then clamped to between 10 and 60 mm.
    /// </summary>
    internal float CalcPdfColumnWidth(ceTe.DynamicPDF.PageElements.Table2 tablePdf, IEnumerable<string> colTexts)
    {
        using IEnumerator<string> enumerator = colTexts.GetEnumerator();
        // An empty column gets the minimum width.
        if (!enumerator.MoveNext())
        {
            return WidthColMin;
        }

        float maxWidth = _fontBold.GetTextWidth(enumerator.Current, _fontsizeTable);
        // Once a text reaches the maximum width, the scan stops early and padding is no longer
        // added.
        if (maxWidth >= WidthColMax)
        {
            return WidthColMax;
        }

        while (enumerator.MoveNext())
        {
            float width = _font.GetTextWidth(enumerator.Current, _fontsizeTable);
            if (width <= maxWidth)
            {
                continue;
            }

            if (width >= WidthColMax)
            {
                return WidthColMax;
            }

            maxWidth = width;
        }

        // A border width of 2 is assumed when the table border has none set.
        float borderWidth = tablePdf.Border.Width ?? 2;
        maxWidth += 2 * _paddingCell + 2f * borderWidth; // Padding links und rechts

        return Math.Clamp(maxWidth, WidthColMin, WidthColMax);
    }

    /// <summary>
    /// Returns the localized plural name of the exported object. Object ids not listed here leave
    /// the header label empty.
    /// </summary>
    private string GetTranslatedObjectText()
    {
        return _objektId switch
        {
            FeldsteuerungObjektId.Person => _apiEnvironment.Loc[L10n.Personen]!,
            FeldsteuerungObjektId.Tuer => _apiEnvironment.Loc[L10n.Tueren]!,
            FeldsteuerungObjektId.Schliessmedium_Buchungen => _apiEnvironment.Loc[L10n.SchliessmediumBuchungen]!,
            FeldsteuerungObjektId.Tuer_Buchungen => _apiEnvironment.Loc[L10n.TuerBuchungen]!,
            FeldsteuerungObjektId.Tuerkomponenten_Buchungen => _apiEnvironment.Loc[L10n.TuerkomponentenBuchungen]!,
            FeldsteuerungObjektId.Personen_Buchungen => _apiEnvironment.Loc[L10n.PersonenBuchungen]!,
            FeldsteuerungObjektId.AuswertPersonen_Buchungen =>
                _apiEnvironment.Loc[L10n.AuswertPersonenBuchungen]!,
            FeldsteuerungObjektId.AuswertTueren_Buchungen =>
                _apiEnvironment.Loc[L10n.AuswertTuerBuchungen]!,
            _ => ""
        };
    }
}
