/*
 * Posts form-encoded credentials to "token", relative to the client's BaseAddress, and returns the
 * raw response body as the token; a non-success status throws.
 */
namespace Reporteador.PdfShared.Services;

public class TokenClientService(HttpClient httpClient)
{
    public async Task<string> GetTokenAsync(string usuario, string password)
    {
        var respuesta = await httpClient.PostAsync("token", new FormUrlEncodedContent(new Dictionary<string, string> { ["usuario"] = usuario, ["password"] = password }));
        respuesta.EnsureSuccessStatusCode();
        return await respuesta.Content.ReadAsStringAsync();
    }
}
