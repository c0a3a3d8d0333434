using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WHOis.Tests
{
    /// <summary>
    /// Arranca stubs/whoisd.py en 127.0.0.1:43 y lo detiene al terminar.
    /// </summary>
    public class ServidorWhois : IDisposable
    {
        /// <summary>
        /// The script path is resolved from the test output directory, four levels up;
        /// Process.Start returns before the server listens, hence the constructor's polling.
        /// </summary>
        Process servidor = Process.Start("python3", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/whoisd.py"));

        public ServidorWhois()
        {
            // Retries every 100 ms; the filter lets attempts 0 to 99 retry, so after about ten
            // seconds the next failure escapes and fixture setup fails.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", 43).Close(); return; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            servidor.Kill();
        }
    }

    public class WhoisTests : IClassFixture<ServidorWhois>
    {
        /// <summary>
        /// The trailing \r must appear in the printed output for StartsWith to match.
        /// </summary>
        const string registro = "Domain Name: EXAMPLE.COM\r";
        const string errorConexion = "No existe conexión a internet o existe otro problema: ";

        /// <summary>
        /// Ejecuta whois.exe con mono como un usuario; devuelve su salida y sus errores.
        /// </summary>
        static string[] ejecutar(string argumentos)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "whois.exe " + argumentos);
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process proceso = Process.Start(info))
            {
                // Stderr is read asynchronously while stdout is read synchronously, so neither
                // full pipe can block the child.
                var errores = proceso.StandardError.ReadToEndAsync();
                return new string[] { proceso.StandardOutput.ReadToEnd(), errores.Result };
            }
        }

        [Fact]
        public void AyudaMuestraElUso()
        {
            Assert.Equal("Ayuda -> Ejecute: whois nombredeldominio.com [opcional_registrador]\n", ejecutar("/?")[0]);
        }

        [Fact]
        public void ConsultaImprimeElRegistro()
        {
            string[] resultado = ejecutar("example.com 127.0.0.1");
            Assert.StartsWith(registro, resultado[0]);
            Assert.Contains("A.IANA-SERVERS.NET", resultado[0]);
            Assert.DoesNotContain("EXAMPLE.NET", resultado[0]);
            Assert.Equal("", resultado[1]);
        }

        [Fact]
        public void ServidorInalcanzableImprimeElError()
        {
            // The .invalid top-level domain never resolves, forcing the connection-error path.
            string[] resultado = ejecutar("example.com nowhere.invalid");
            Assert.Equal("", resultado[0]);
            Assert.StartsWith(errorConexion, resultado[1]);
        }

        [Fact]
        public void VentanaMuestraLaRespuestaOElError()
        {
            using (Form1 ventana = new Form1())
            {
                ventana.Show();
                // Controls are found by the Name values set in the designer; PerformClick runs the
                // handler synchronously, so txtRespuesta is filled before the assertion.
                ventana.Controls["txtDominio"].Text = "example.com";
                ventana.Controls["txtRegistrador"].Text = "127.0.0.1";
                ((Button)ventana.Controls["btnConsultar"]).PerformClick();
                Assert.StartsWith(registro, ventana.Controls["txtRespuesta"].Text);

                ventana.Controls["txtRegistrador"].Text = "nowhere.invalid";
                ((Button)ventana.Controls["btnConsultar"]).PerformClick();
                Assert.StartsWith(errorConexion, ventana.Controls["txtRespuesta"].Text);
            }
        }
    }
}
