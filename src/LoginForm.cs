/*
 * Modal login dialog that fetches a token with the typed credentials and, on success, stores it on
 * the DoctosPdfService and returns OK.
 */
using Reporteador.PdfShared.Services;

namespace Reporteador.PdfServiceWin;

public class LoginForm : Form
{
    public LoginForm(TokenClientService tokenClientService, DoctosPdfService doctosPdfService)
    {
        Text = "Login";
        var usuario = new TextBox();
        var contraseña = new TextBox { PasswordChar = '*' };
        var entrar = new Button { Text = "Entrar" };
        Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, Controls = { new Label { Text = "Usuario" }, usuario, new Label { Text = "Contraseña" }, contraseña, entrar } });
        entrar.Click += async (_, _) =>
        {
            try
            {
                doctosPdfService.Token = await tokenClientService.GetTokenAsync(usuario.Text, contraseña.Text);
                // Setting DialogResult closes the modal dialog; on any failure the message is
                // shown and the dialog stays open for another try.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        };
    }
}
