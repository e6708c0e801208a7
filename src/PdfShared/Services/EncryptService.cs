/*
 * Encrypts strings with Windows DPAPI for the current user and Base64-encodes them for text
 * storage; only that same user account can decrypt them.
 */
using System.Security.Cryptography;
using System.Text;

namespace Reporteador.PdfShared.Services;

public class EncryptService
{
    public string Encrypt(string texto) =>
        Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(texto), null, DataProtectionScope.CurrentUser));

    public string Decrypt(string texto) =>
        Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(texto), null, DataProtectionScope.CurrentUser));
}
