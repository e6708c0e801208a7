/*
 * Sends a fixed test message to the typed address with the saved mail settings and reports success
 * or the error text.
 */
using Reporteador.PdfShared.Services;

namespace Reporteador.PdfServiceWin;

public class ProbarCorreoForm : Form
{
    public ProbarCorreoForm(SmtpHelperService smtpHelperService)
    {
        Text = "Probar correo";
        var para = new TextBox();
        var enviar = new Button { Text = "Enviar" };
        Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, Controls = { new Label { Text = "Para" }, para, enviar } });
        enviar.Click += (_, _) =>
        {
            try
            {
                // Send runs synchronously on the UI thread, so the form blocks until SMTP
                // finishes.
                smtpHelperService.Enviar(para.Text, "Prueba", "Correo de prueba");
                MessageBox.Show("Correo enviado");
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        };
    }
}
