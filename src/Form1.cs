using System;
using System.IO;
using System.Windows.Forms;

namespace WHOis
{
    /// <summary>
    /// Ventana principal: consulta un dominio y muestra la respuesta del registrador.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Consulta el dominio con Program.consultar, recogiendo su salida y sus errores en la ventana.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            TextWriter salida = Console.Out;
            TextWriter errores = Console.Error;
            StringWriter respuesta = new StringWriter();
            Console.SetOut(respuesta);
            Console.SetError(respuesta);
            try
            {
                Program.consultar(txtDominio.Text, txtRegistrador.Text);
            }
            finally
            {
                Console.SetOut(salida);
                Console.SetError(errores);
            }
            txtRespuesta.Text = respuesta.ToString();
        }
    }
}
