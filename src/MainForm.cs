/*
 * Main window that requires a successful login first, then generates the PDF for a typed folio and
 * opens the mail configuration and mail test dialogs.
 */
using Reporteador.PdfShared.Entities;
using Reporteador.PdfShared.Services;

namespace Reporteador.PdfServiceWin;

public class MainForm : Form
{
    public MainForm(OptionsDI options, LoginForm loginForm, DoctosPdfService doctosPdfService, ConfigCorreoForm configCorreoForm, ProbarCorreoForm probarCorreoForm)
    {
        Text = options.PdfServiceName;
        var folio = new TextBox();
        var generarPdf = new Button { Text = "Generar PDF", AutoSize = true };
        var configurarCorreo = new Button { Text = "Configurar correo", AutoSize = true };
        var probarCorreo = new Button { Text = "Probar correo", AutoSize = true };
        Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, Controls = { new Label { Text = "Folio" }, folio, generarPdf, configurarCorreo, probarCorreo } });
        Load += (_, _) =>
        {
            // Login runs modally on load; cancelling it or closing it without OK closes the main
            // window too.
            if (loginForm.ShowDialog(this) != DialogResult.OK)
                Close();
        };
        generarPdf.Click += async (_, _) =>
        {
            try
            {
                // An empty folio only prompts for input; otherwise the saved PDF path is shown,
                // and any download or write error is displayed instead.
                MessageBox.Show(folio.Text == "" ? "Capture el folio" : await doctosPdfService.GenerarPdfAsync(folio.Text));
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        };
        configurarCorreo.Click += (_, _) => configCorreoForm.ShowDialog(this);
        probarCorreo.Click += (_, _) => probarCorreoForm.ShowDialog(this);
    }
}
