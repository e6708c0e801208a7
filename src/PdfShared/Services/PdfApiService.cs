/*
 * Fetches a folio's PDF bytes from UrlReporteador followed by the folio.
 */
using System.Net.Http.Headers;
using Reporteador.PdfShared.Entities;

namespace Reporteador.PdfShared.Services;

public class PdfApiService(HttpClient httpClient, OptionsDI options)
{
    public Task<byte[]> GetPdfAsync(string token, string folio)
    {
        // Setting the default header affects every later request on this HttpClient.
        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return httpClient.GetByteArrayAsync(options.UrlReporteador + folio);
    }
}
