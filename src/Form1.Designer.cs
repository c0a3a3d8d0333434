using System.Drawing;
using System.Windows.Forms;

namespace WHOis
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.lblDominio = new Label();
            this.txtDominio = new TextBox();
            this.lblRegistrador = new Label();
            this.txtRegistrador = new TextBox();
            this.btnConsultar = new Button();
            this.txtRespuesta = new TextBox();
            this.SuspendLayout();
            // lblDominio
            this.lblDominio.Location = new Point(12, 15);
            this.lblDominio.Text = "Dominio:";
            // txtDominio
            this.txtDominio.Name = "txtDominio";
            this.txtDominio.Location = new Point(115, 12);
            this.txtDominio.Size = new Size(200, 20);
            // lblRegistrador
            this.lblRegistrador.Location = new Point(12, 41);
            this.lblRegistrador.Text = "Registrador:";
            // txtRegistrador
            this.txtRegistrador.Name = "txtRegistrador";
            this.txtRegistrador.Location = new Point(115, 38);
            this.txtRegistrador.Size = new Size(200, 20);
            // btnConsultar
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Location = new Point(325, 36);
            this.btnConsultar.Size = new Size(90, 23);
            this.btnConsultar.Text = "Consultar";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // txtRespuesta
            this.txtRespuesta.Name = "txtRespuesta";
            this.txtRespuesta.Location = new Point(12, 70);
            this.txtRespuesta.Multiline = true;
            this.txtRespuesta.ReadOnly = true;
            this.txtRespuesta.ScrollBars = ScrollBars.Both;
            this.txtRespuesta.Size = new Size(560, 280);
            // Form1
            this.ClientSize = new Size(584, 362);
            this.Controls.AddRange(new Control[] { this.lblDominio, this.txtDominio, this.lblRegistrador, this.txtRegistrador, this.btnConsultar, this.txtRespuesta });
            this.Text = "WHOis";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblDominio;
        private TextBox txtDominio;
        private Label lblRegistrador;
        private TextBox txtRegistrador;
        private Button btnConsultar;
        private TextBox txtRespuesta;
    }
}
