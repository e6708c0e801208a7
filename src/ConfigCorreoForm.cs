/*
 * Edits the mail settings through a form. Each time the form becomes visible, it reloads the
 * settings from the configuration service and decrypts the password. The save button encrypts the
 * password, writes the five values back and closes the form.
 */
using Reporteador.PdfShared.Services;

namespace Reporteador.PdfServiceWin;

public class ConfigCorreoForm : Form
{
    public ConfigCorreoForm(IConfigurationService configurationService, EncryptService encryptService)
    {
        Text = "Configurar correo";
        // These names are the keys SmtpHelperService reads.
        var campos = new[] { "Servidor", "Puerto", "Usuario", "Password", "Remitente" }
            .ToDictionary(campo => campo, campo => new TextBox { PasswordChar = campo == "Password" ? '*' : '\0' });
        var guardar = new Button { Text = "Guardar" };
        var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
        panel.Controls.AddRange([.. campos.SelectMany(campo => new Control[] { new Label { Text = campo.Key }, campo.Value }), guardar]);
        Controls.Add(panel);
        VisibleChanged += (_, _) =>
        {
            if (!Visible)
                return;
            var valores = configurationService.Leer();
            foreach (var campo in campos)
                campo.Value.Text = valores.TryGetValue(campo.Key, out var valor) && campo.Key == "Password" ? encryptService.Decrypt(valor) : valor;
        };
        guardar.Click += (_, _) =>
        {
            configurationService.Guardar(campos.ToDictionary(campo => campo.Key, campo => campo.Key == "Password" ? encryptService.Encrypt(campo.Value.Text) : campo.Value.Text));
            Close();
        };
    }
}
