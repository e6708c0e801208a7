/*
 * Integration tests against live local services: a token and PDF endpoint on port 5000, and an
 * SMTP server on port 2525 that drops messages into /tmp/correo/new.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging.Abstractions;
using Reporteador.PdfShared.Entities;
using Reporteador.PdfShared.Services;
using Xunit;

namespace Reporteador.PdfServiceWin.Tests;

public class ServiciosTests
{
    /// <summary>
    /// Unique temp folder with a trailing slash because the services concatenate paths; static, so
    /// both tests share it.
    /// </summary>
    private static readonly string carpeta = Path.GetTempPath() + Guid.NewGuid() + "/";
    private readonly OptionsDI options = new() { DataDirectory = carpeta, PdfDirectory = carpeta, UrlReporteador = "http://127.0.0.1:5000/reporteador/" };

    [Fact]
    public async Task GuardaElPdfDelFolio()
    {
        var httpClient = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:5000/api/") };
        var doctosPdfService = new DoctosPdfService(new PdfApiService(httpClient, options), options, NullLogger<DoctosPdfService>.Instance);
        // The token URL resolves to the BaseAddress plus "token"; the PDF URL comes from
        // UrlReporteador.
        doctosPdfService.Token = await new TokenClientService(httpClient).GetTokenAsync("admin", "admin");
        // Reads the saved PDF as text and expects the folio marker inside.
        Assert.Contains("folio F100", File.ReadAllText(await doctosPdfService.GenerarPdfAsync("F100")));
    }

    [Fact]
    public void GuardaLaConfiguracionYEnviaUnCorreo()
    {
        var configuracion = new ConfigurationFileService(options);
        var encryptService = new EncryptService();
        Assert.Empty(configuracion.Leer());
        configuracion.Guardar(new() { ["Servidor"] = "127.0.0.1", ["Puerto"] = "2525", ["Usuario"] = "usuario", ["Password"] = encryptService.Encrypt("secreto"), ["Remitente"] = "pdfs@ejemplo.mx" });
        // The password must reach disk only in encrypted form.
        Assert.DoesNotContain("secreto", File.ReadAllText(carpeta + "config.json"));
        var asunto = Guid.NewGuid().ToString();
        new SmtpHelperService(configuracion, encryptService).Enviar("cliente@ejemplo.mx", asunto, "Correo de prueba");
        // The random subject identifies this run's message among any older files.
        Assert.Contains(Directory.GetFiles("/tmp/correo/new"), archivo => File.ReadAllText(archivo).Contains(asunto));
    }
}
