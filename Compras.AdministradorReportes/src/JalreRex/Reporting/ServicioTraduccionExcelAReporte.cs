using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Una celda del diseño: su fórmula (un texto, o "=" seguido de campos entre corchetes como
    /// "=[Clave]") y su formato de número al modo de Excel ("#,##0.00", "dd/MM/yyyy").
    /// </summary>
    public class CeldaExcel
    {
        public string Formula { get; set; }
        public string NumberFormat { get; set; }
    }

    public class BeforeProcessCellEventArgs : EventArgs
    {
        public BeforeProcessCellEventArgs(XtraReport report, CeldaExcel cell)
        {
            Report = report;
            Cell = cell;
        }

        public XtraReport Report { get; }
        public CeldaExcel Cell { get; }
    }

    /// <summary>
    /// Traduce el diseño de un archivo de reporte, hecho de celdas como una hoja de Excel, a las
    /// etiquetas de las bandas del reporte: cada &lt;Banda Nombre=""&gt; tiene &lt;Fila&gt;s de
    /// &lt;Celda Ancho="" Formato="" Negrita=""&gt;fórmula&lt;/Celda&gt;. Antes de traducir cada
    /// celda avisa con BeforeProcessCell, donde se puede cambiar su fórmula y su formato.
    /// </summary>
    public class ServicioTraduccionExcelAReporte
    {
        private const float AltoDeFila = 20F;

        public event EventHandler<BeforeProcessCellEventArgs> BeforeProcessCell;

        public void Traduce(XElement diseno, XtraReport reporte)
        {
            foreach (var elementoBanda in diseno.Elements("Banda"))
            {
                var nombre = (string)elementoBanda.Attribute("Nombre");
                var banda = BuscaBanda(reporte.Bands, nombre);
                if (banda == null)
                {
                    throw new InvalidOperationException("El reporte " + reporte.GetType().Name + " no tiene la banda " + nombre + ".");
                }

                float y = 0;
                foreach (var fila in elementoBanda.Elements("Fila"))
                {
                    float x = 0;
                    foreach (var elementoCelda in fila.Elements("Celda"))
                    {
                        var celda = new CeldaExcel { Formula = elementoCelda.Value, NumberFormat = (string)elementoCelda.Attribute("Formato") ?? "" };
                        BeforeProcessCell?.Invoke(this, new BeforeProcessCellEventArgs(reporte, celda));
                        var ancho = (float?)elementoCelda.Attribute("Ancho") ?? 100F;
                        var numero = celda.NumberFormat.IndexOfAny(new[] { '0', '#' }) >= 0;
                        banda.Controls.Add(new XRLabel
                        {
                            LocationF = new PointF(x, y),
                            WidthF = ancho,
                            HeightF = AltoDeFila,
                            Text = celda.Formula.StartsWith("=") ? celda.Formula.Substring(1) : celda.Formula,
                            TextFormatString = celda.NumberFormat.Length == 0 ? null : "{0:" + celda.NumberFormat + "}",
                            TextAlignment = numero ? TextAlignment.TopRight : TextAlignment.TopLeft,
                            Font = (bool?)elementoCelda.Attribute("Negrita") == true ? new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold) : null
                        });
                        x += ancho;
                    }

                    y += AltoDeFila;
                }
            }
        }

        private static Band BuscaBanda(XRControlCollection bandas, string nombre)
        {
            foreach (var banda in bandas.OfType<Band>())
            {
                var encontrada = banda.Name == nombre ? banda : banda is DetailReportBand ? BuscaBanda(((DetailReportBand)banda).Bands, nombre) : null;
                if (encontrada != null)
                {
                    return encontrada;
                }
            }

            return null;
        }
    }
}
