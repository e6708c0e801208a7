/*
 * Starts the desktop app. It reads an optional appsettings.json, takes its "Options" section and
 * normalizes the directory paths and URLs in it. It then registers logging, the API client
 * services, the options and the forms in a dependency-injection container, sets es-MX as the
 * culture and runs the main form built by that container. Normalization must come first, because
 * the HttpClient factory and the OptionsDI singleton both read the same local options object when
 * they are resolved.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Reporteador.PdfShared.Entities;
using Reporteador.PdfShared.Services;

namespace Reporteador.PdfServiceWin
{
    internal static class Program
    {
        #region Variables Globales y Perzonalizadas
        /// <summary>
        /// Assigned at the start of Main and exposed publicly, so code outside this class can read
        /// settings after startup.
        /// </summary>
        public static IConfiguration? Configuration;
        #endregion
        #region Propiedades
        /// <summary>
        /// Bandeja de Servicios encargados de los procesos que se controlan en esta APP
        /// </summary>
        private static IServiceProvider ServiceProvider { get; set; }

        #endregion
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Configuration = new ConfigurationBuilder()
            .AddJsonFile("appsettings.json", true, true)
            .Build();
            // The section must supply all three directories and both URLs, since the steps below
            // call string methods on each of them.
            var options = Configuration.GetSection("Options").Get<OptionsDI>();

            #region Verificar carpetas de Carga y Respaldo
            // Removing the ".\" prefix before combining is required, because Path.Combine would
            // otherwise keep the dot segment. For example, with a base of "C:\App\", ".\Data"
            // becomes "C:\App\Data".
            if (options.DataDirectory.StartsWith(@".\"))
            {
                options.DataDirectory = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, options.DataDirectory.Remove(0, 2));
            }
            if (options.PdfDirectory.StartsWith(@".\"))
            {
                options.PdfDirectory = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, options.PdfDirectory.Remove(0, 2));
            }
            if (options.LogDirectory.StartsWith(@".\"))
            {
                options.LogDirectory = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, options.LogDirectory.Remove(0, 2));
            }

            // A bare "." does not start with ".\", so it is handled here and mapped straight to
            // the executable's folder.
            if (options.DataDirectory == ".")
            {
                options.DataDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            }
            if (options.PdfDirectory == ".")
            {
                options.PdfDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            }
            if (options.LogDirectory == ".")
            {
                options.LogDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            }

            // A trailing separator lets callers append file names directly, for example
            // "C:\App\Data" becomes "C:\App\Data\".
            if (!options.DataDirectory.EndsWith(@"\"))
                options.DataDirectory += @"\";

            if (!options.PdfDirectory.EndsWith(@"\"))
                options.PdfDirectory += @"\";

            if (!options.LogDirectory.EndsWith(@"\"))
                options.LogDirectory += @"\";

            if (!options.UrlReporteador.EndsWith(@"/"))
                options.UrlReporteador += @"/";

            if (!options.UrlApi.EndsWith(@"/"))
                options.UrlApi += @"/";


            #endregion

            #region Bandeja de Servicios para Inyeccion de Dependencias
            var serviceCollection = new ServiceCollection();
            serviceCollection.AddLogging(configure =>
            {
                configure
                    .AddConsole()
                    .AddEventLog(el => el.SourceName = "ConfigApp PDFs Decide");
            });

            #region Configurar Servicios Externos
            // Each resolution creates a new client. new Uri throws here if UrlApi is not an
            // absolute URI.
            serviceCollection.AddTransient<HttpClient>(builder => new HttpClient() { BaseAddress = new Uri(options.UrlApi) });
            serviceCollection.AddTransient<TokenClientService>();
            serviceCollection.AddTransient<PdfApiService>();
            serviceCollection.AddTransient<EncryptService>();
            #endregion

            #region Options Injection

            // The factory runs once, on first request, and copies the normalized values.
            // PdfServiceName is copied as read, without normalization.
            serviceCollection.AddSingleton(builder =>
            {
                return new OptionsDI
                {
                    DataDirectory = options.DataDirectory,
                    PdfDirectory = options.PdfDirectory,
                    LogDirectory = options.LogDirectory,
                    UrlReporteador = options.UrlReporteador,
                    UrlApi = options.UrlApi,
                    PdfServiceName = options.PdfServiceName
                };
            });

            #endregion

            #region Interface de Configuracion de Archivo para este servicio
            // A single instance is shared by every consumer for the life of the provider.
            serviceCollection.AddSingleton<DoctosPdfService>();

            serviceCollection.AddTransient<IConfigurationService, ConfigurationFileService>();


            serviceCollection.AddTransient<SmtpHelperService>();

            #endregion

            #region Agregar las vistas del systema

            serviceCollection.AddTransient<MainForm>();
            serviceCollection.AddTransient<LoginForm>();
            // These two forms are returned as the same instance on every request, while MainForm
            // and LoginForm are created anew each time.
            serviceCollection.AddSingleton<ConfigCorreoForm>();
            serviceCollection.AddSingleton<ProbarCorreoForm>();
            #endregion

            ServiceProvider = serviceCollection.BuildServiceProvider();

            #endregion

            #region Culture Information
            var customCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-MX");
            System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // Setting the defaults as well makes threads created later also format dates and
            // numbers as es-MX, not only the UI thread.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = customCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = customCulture;
            #endregion
            ApplicationConfiguration.Initialize();
            // The container builds MainForm with its registered dependencies, and the message loop
            // runs until that form closes.
            Application.Run(ServiceProvider.GetService<MainForm>());
        }
    }
}
