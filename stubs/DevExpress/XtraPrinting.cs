// Stand-in for DevExpress XtraPrinting and the report preview (not served here): the pages a
// report lays out (texts at their places), drawn with System.Drawing; the window that asks a
// report's parameters; the preview window that shows the pages and prints or saves them.
namespace DevExpress.XtraPrinting
{
    using System.Collections.Generic;
    using System.Drawing;

    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight
    }

    /// <summary>A text printed in an area of a page, from the band named Band.</summary>
    public class TextBrick
    {
        public TextBrick(string band, string text, RectangleF rect, Font font, TextAlignment alignment)
        {
            Band = band;
            Text = text;
            Rect = rect;
            Font = font;
            Alignment = alignment;
        }

        public string Band { get; }
        public string Text { get; }
        public RectangleF Rect { get; }
        public Font Font { get; }
        public TextAlignment Alignment { get; }
    }

    /// <summary>A page of a document, in hundredths of an inch.</summary>
    public class Page
    {
        private static readonly Font Letra = new Font(FontFamily.GenericSansSerif, 9F);

        public Page(float width, float height)
        {
            Size = new SizeF(width, height);
        }

        public SizeF Size { get; }
        public List<TextBrick> Bricks { get; } = new List<TextBrick>();

        /// <summary>Draws the page on a surface measured in hundredths of an inch (a printer's, or a 100 dpi picture).</summary>
        public void Dibuja(Graphics g)
        {
            foreach (var brick in Bricks)
            {
                using (var formato = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                {
                    formato.Alignment = brick.Alignment == TextAlignment.TopRight ? StringAlignment.Far
                        : brick.Alignment == TextAlignment.TopCenter ? StringAlignment.Center : StringAlignment.Near;
                    g.DrawString(brick.Text, brick.Font ?? Letra, Brushes.Black, brick.Rect, formato);
                }
            }
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraReports.Parameters;

    /// <summary>Asks the visible parameters of a report, each with its editor; Aceptar writes them into the report.</summary>
    public class ParametersRequestForm : Form
    {
        public ParametersRequestForm(XtraReport report)
        {
            var solicitud = report.RaiseParametersRequestBeforeShow();
            Text = "Parámetros del reporte";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            var tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260));
            foreach (var info in solicitud.ParametersInformation.Where(i => i.Parameter.Visible))
            {
                tabla.Controls.Add(new Label { Text = info.Parameter.Description ?? info.Parameter.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                info.Editor.Dock = DockStyle.Fill;
                tabla.Controls.Add(info.Editor);
            }

            var aceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK };
            var cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            aceptar.Click += (sender, e) => report.RaiseParametersRequestSubmit(solicitud);
            var botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            botones.Controls.AddRange(new Control[] { cancelar, aceptar });
            Controls.Add(tabla);
            Controls.Add(botones);
            AcceptButton = aceptar;
            CancelButton = cancelar;
            ClientSize = new Size(460, Math.Min(600, 52 + 30 * tabla.Controls.Count / 2));
        }
    }

    /// <summary>Shows the pages of a created document one under the other, with Imprimir and Guardar.</summary>
    public class PrintPreviewFormEx : Form
    {
        public PrintPreviewFormEx(XtraReport report)
        {
            Text = "Vista previa";
            Size = new Size(900, 700);
            WindowState = FormWindowState.Maximized;
            var paginas = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.DarkGray };
            foreach (var pagina in report.Pages)
            {
                var imagen = new Bitmap((int)pagina.Size.Width, (int)pagina.Size.Height);
                using (var g = Graphics.FromImage(imagen))
                {
                    g.Clear(Color.White);
                    pagina.Dibuja(g);
                }

                paginas.Controls.Add(new PictureBox { Image = imagen, Size = imagen.Size, Margin = new Padding(12) });
            }

            var barra = new ToolStrip();
            barra.Items.Add("Imprimir", null, (sender, e) =>
            {
                try
                {
                    report.PrintDialog();
                }
                catch (System.Drawing.Printing.InvalidPrinterException ex)
                {
                    MessageBox.Show(this, ex.Message, Text);
                }
            });
            barra.Items.Add("Guardar", null, (sender, e) =>
            {
                using (var guardar = new SaveFileDialog { Filter = "Imagen PNG (*.png)|*.png", DefaultExt = "png" })
                {
                    if (guardar.ShowDialog(this) == DialogResult.OK)
                    {
                        report.ExportToImage(guardar.FileName);
                    }
                }
            });
            barra.Items.Add("Cerrar", null, (sender, e) => Close());
            barra.Items.Add(new ToolStripLabel(report.Pages.Count + " página(s)"));
            Controls.Add(paginas);
            Controls.Add(barra);
        }
    }
}
