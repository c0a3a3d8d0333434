/*
 * A command-line and windowed WHOIS client. Main points console output at an auto-flushing writer
 * and hides the main window. With arguments, "/?" prints usage; any other first argument is sent
 * as a query by consultar, using the optional second argument as the server. consultar opens a TCP
 * connection, writes the domain, and copies each reply line to standard output, sending errors to
 * standard error. Without arguments, the Form1 window runs instead.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WHOis
{
    static class Program
    {
        /// <summary>
        /// Each call to consultar replaces these connection objects with new ones for that query.
        /// </summary>
        static TcpClient tcpWhois;
        static NetworkStream nsWhois;
        static BufferedStream bfWhois;
        static StreamWriter strmSend;
        static StreamReader strmRecive;
        const int SW_HIDE = 0;

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Función que consulta un dominio con un registrador whois
        /// </summary>
        /// <param name="dominio">Dominio que se consultará</param>
        /// <param name="registrador">Registrador donde se consultará el dominio</param>
        internal static void consultar(string dominio, string registrador)
        {
            try
            {
                // An empty registrar falls back to the InterNIC server, which is what happens when
                // only a domain is given on the command line.
                if (registrador == "")
                {
                    registrador = "whois.internic.net";
                }
                // Port 43 is the standard WHOIS port; a failure to resolve or connect throws and
                // is reported by the outer catch.
                tcpWhois = new TcpClient(registrador, 43);
                nsWhois = tcpWhois.GetStream();

                bfWhois = new BufferedStream(nsWhois);

                //Para escribir en el stream
                strmSend = new StreamWriter(bfWhois);
                // The WHOIS query is the domain as a single line; on Windows, WriteLine ends it
                // with CRLF.
                strmSend.WriteLine(dominio);
                // Flushing pushes the buffered query onto the socket before any reading starts.
                strmSend.Flush();

                //Lectura de respuesta
                string line = "";

                try
                {
                    // The reader shares the same BufferedStream as the writer, so it reads the
                    // server's reply on the same connection.
                    strmRecive = new StreamReader(bfWhois);
                    while (strmRecive == null)
                    {
                        Thread.Sleep(100);
                    }
                    // ReadLine returns null once the server closes the connection, which marks the
                    // end of the WHOIS reply.
                    while ((line = strmRecive.ReadLine()) != null)
                    {
                        Console.Out.WriteLine(line + "\r");
                    }
                }
                catch (System.Exception e)
                {
                    // A failure while reading is reported separately from a connection failure,
                    // and the socket is still closed in finally.
                    Console.Error.WriteLine("Error en el servidor whois: " + e.Message);
                }
            }
            catch (System.Exception e)
            {
                Console.Error.WriteLine("No existe conexión a internet o existe otro problema: " + e.Message);
            }
            finally
            {
                try{
                    // The empty catch stops any error from closing the client, such as when no
                    // connection was ever made, from escaping.
                    tcpWhois.Close();
                }catch{

                }
            }
        }

        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Auto-flush makes each line appear at once instead of staying in the writer's buffer.
            StreamWriter strcon = new StreamWriter(Console.OpenStandardOutput());
            strcon.AutoFlush = true;
            Console.SetOut(strcon);
            ShowWindow(Process.GetCurrentProcess().MainWindowHandle, SW_HIDE);
            if (args.Length != 0)
            {
                string param = args[0];
                switch (param)
                {
                    case null:
                        ShowWindow(Process.GetCurrentProcess().MainWindowHandle, SW_HIDE);
                        break;
                    case "/?":
                        StreamWriter wrt = new StreamWriter(Console.OpenStandardOutput());
                        wrt.AutoFlush = true;
                        Console.SetOut(wrt);
                        StreamWriter strmer = new StreamWriter(Console.OpenStandardError());
                        strmer.AutoFlush = true;
                        Console.SetError(strmer);
                        Console.Out.WriteLine("Ayuda -> Ejecute: whois nombredeldominio.com [opcional_registrador]");
                        break;
                    default:
                        string reg = "";
                        try
                        {
                            // With only one argument, args[1] throws IndexOutOfRangeException; the
                            // empty catch leaves reg as "", so the InterNIC default is used.
                            if (args[1] != null)
                            {
                                reg = args[1];
                            }
                        }
                        catch { }
                        strcon = new StreamWriter(Console.OpenStandardOutput());
                        strcon.AutoFlush = true;
                        Console.SetOut(strcon);
                        StreamWriter strer = new StreamWriter(Console.OpenStandardError());
                        strer.AutoFlush = true;
                        Console.SetError(strer);
                        consultar(param, reg);
                        break;
                }
            }
            else
            {
                ShowWindow(Process.GetCurrentProcess().MainWindowHandle, SW_HIDE);
                // With no arguments, the windowed interface runs on this STA thread until the form
                // closes.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
        }
    }
}
