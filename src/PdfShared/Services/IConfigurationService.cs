/*
 * Reads and saves the flat key-value settings used for mail.
 */
namespace Reporteador.PdfShared.Services;

public interface IConfigurationService
{
    Dictionary<string, string> Leer();
    void Guardar(Dictionary<string, string> valores);
}
