/*
 * Settings bag; directory values are joined straight to file names, so each needs a trailing
 * separator.
 */
namespace Reporteador.PdfShared.Entities;

public class OptionsDI
{
    public string DataDirectory { get; set; }
    public string PdfDirectory { get; set; }
    public string LogDirectory { get; set; }
    public string UrlReporteador { get; set; }
    public string UrlApi { get; set; }
    public string PdfServiceName { get; set; }
}
