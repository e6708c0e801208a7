/*
 * Downloads a folio's PDF and saves it, returning the saved path.
 */
using Microsoft.Extensions.Logging;
using Reporteador.PdfShared.Entities;

namespace Reporteador.PdfShared.Services;

public class DoctosPdfService(PdfApiService pdfApiService, OptionsDI options, ILogger<DoctosPdfService> logger)
{
    /// <summary>
    /// Bearer token sent with each download; LoginForm sets it.
    /// </summary>
    public string Token { get; set; }

    public async Task<string> GenerarPdfAsync(string folio)
    {
        // Folio F100 with PdfDirectory "C:/pdfs/" gives "C:/pdfs/F100.pdf"; an existing file is
        // overwritten.
        var ruta = options.PdfDirectory + folio + ".pdf";
        Directory.CreateDirectory(options.PdfDirectory);
        File.WriteAllBytes(ruta, await pdfApiService.GetPdfAsync(Token, folio));
        logger.LogInformation("PDF guardado en {Ruta}", ruta);
        return ruta;
    }
}
