/*
 * Stores the settings dictionary as JSON in config.json under DataDirectory.
 */
using System.Text.Json;
using Reporteador.PdfShared.Entities;

namespace Reporteador.PdfShared.Services;

public class ConfigurationFileService(OptionsDI options) : IConfigurationService
{
    /// <summary>
    /// Plain concatenation: DataDirectory must end in a separator, e.g. "C:/data/" gives
    /// "C:/data/config.json".
    /// </summary>
    private string Archivo => options.DataDirectory + "config.json";

    public Dictionary<string, string> Leer() =>
        File.Exists(Archivo) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Archivo)) : [];

    public void Guardar(Dictionary<string, string> valores)
    {
        Directory.CreateDirectory(options.DataDirectory);
        File.WriteAllText(Archivo, JsonSerializer.Serialize(valores));
    }
}
