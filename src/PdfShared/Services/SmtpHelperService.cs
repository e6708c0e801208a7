/*
 * Sends a plain mail with the SMTP settings read from configuration at each call, decrypting the
 * stored password.
 */
using System.Net;
using System.Net.Mail;

namespace Reporteador.PdfShared.Services;

public class SmtpHelperService(IConfigurationService configurationService, EncryptService encryptService)
{
    public void Enviar(string para, string asunto, string cuerpo)
    {
        var configuracion = configurationService.Leer();
        // Missing keys throw KeyNotFoundException and a non-numeric port throws FormatException.
        using var cliente = new SmtpClient(configuracion["Servidor"], int.Parse(configuracion["Puerto"]))
        {
            Credentials = new NetworkCredential(configuracion["Usuario"], encryptService.Decrypt(configuracion["Password"]))
        };
        cliente.Send(configuracion["Remitente"], para, asunto, cuerpo);
    }
}
