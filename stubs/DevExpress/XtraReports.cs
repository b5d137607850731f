// Stand-in for DevExpress XtraReports (not served here), a plain renderer: a report holds bands
// (report and page headers and footers, the detail band, nested DetailReportBands), labels in
// them, parameters and a data source. CreateDocument asks for the data (DataSourceDemanded), binds
// the rows of DataSource/DataMember, raises DataSourceRowChanged for each row and lays the bands
// out into pages of text (DevExpress.XtraPrinting.Page), honouring page breaks. The preview window
// asks the visible parameters first, then shows the pages, prints them or saves them as a picture.
namespace DevExpress.XtraReports.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.Parameters;

    public enum PageBreak
    {
        None,
        BeforeBand,
        AfterBand
    }

    /// <summary>A part of a report placed at LocationF with its size, in hundredths of an inch.</summary>
    public class XRControl : Component
    {
        private XRControlCollection controls;

        public string Name { get; set; }
        public PointF LocationF { get; set; }
        public float WidthF { get; set; }
        public virtual float HeightF { get; set; } = 20F;
        public Font Font { get; set; }
        public XRControlCollection Controls => controls ?? (controls = new XRControlCollection());
    }

    /// <summary>The children of a report or band; a control added twice stays once.</summary>
    public class XRControlCollection : Collection<XRControl>
    {
        public void AddRange(XRControl[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public void SetChildIndex(XRControl item, int index)
        {
            if (Remove(item))
            {
                Insert(Math.Min(index, Count), item);
            }
        }

        protected override void InsertItem(int index, XRControl item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }

    public class BandCollection : XRControlCollection
    {
    }

    /// <summary>A text printed at its place in a band; "[Campo]" in Text is the value of that field of the current row.</summary>
    public class XRLabel : XRControl
    {
        public string Text { get; set; }

        /// <summary>Composite format of each field value, e.g. "{0:#,##0.00}".</summary>
        public string TextFormatString { get; set; }

        public TextAlignment TextAlignment { get; set; }
    }

    /// <summary>A horizontal strip of the page; its height is that of the labels it holds.</summary>
    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
    }

    public class DetailBand : Band
    {
    }

    public class GroupHeaderBand : Band
    {
    }

    public class GroupFooterBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class ReportFooterBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    /// <summary>A nested report printed after each master row, over the rows of its own DataSource/DataMember.</summary>
    public class DetailReportBand : Band
    {
        private readonly BandCollection bands = new BandCollection();

        public BandCollection Bands => bands;
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public int Level { get; set; }
    }

    public class DataSourceRowEventArgs : EventArgs
    {
        public DataSourceRowEventArgs(int currentRow, int rowCount)
        {
            CurrentRow = currentRow;
            RowCount = rowCount;
        }

        public int CurrentRow { get; }
        public int RowCount { get; }
    }

    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);

    public class SaveComponentsEventArgs : EventArgs
    {
        public IList Components { get; } = new ArrayList();
    }

    public class XtraReport : Component, ISupportInitialize
    {
        private const float AltoDePagina = 1100F;
        private const float AnchoDePagina = 850F;
        private readonly BandCollection bands = new BandCollection();

        public BandCollection Bands => bands;
        public XRControlCollection Controls => bands;
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public string Version { get; set; }
        public bool RequestParameters { get; set; } = true;

        /// <summary>The pages of the last CreateDocument.</summary>
        public List<Page> Pages { get; } = new List<Page>();

        public event EventHandler DataSourceDemanded;
        public event DataSourceRowEventHandler DataSourceRowChanged;
        public event ParametersRequestEventHandler ParametersRequestBeforeShow;
        public event ParametersRequestEventHandler ParametersRequestSubmit;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Gives each visible parameter its editor (CheckEdit for bool, DateEdit for DateTime,
        /// TextEdit otherwise) holding its value, and raises ParametersRequestBeforeShow, where the
        /// report may replace editors and values. The editors then show the parameters' values.
        /// </summary>
        public ParametersRequestEventArgs RaiseParametersRequestBeforeShow()
        {
            var infos = Parameters.Where(p => p.Visible).Select(p => new ParameterInfo(p, EditorPorOmision(p))).ToArray();
            var e = new ParametersRequestEventArgs(infos);
            ParametersRequestBeforeShow?.Invoke(this, e);
            foreach (var info in e.ParametersInformation.Where(i => i.Parameter.Visible))
            {
                info.Editor.EditValue = info.Parameter.Value;
            }

            return e;
        }

        /// <summary>Writes the editors' values into their parameters and raises ParametersRequestSubmit.</summary>
        public void RaiseParametersRequestSubmit(ParametersRequestEventArgs e)
        {
            foreach (var info in e.ParametersInformation.Where(i => i.Parameter.Visible))
            {
                info.Parameter.Value = Parameter.Convierte(info.Editor.EditValue, info.Parameter.Type);
            }

            ParametersRequestSubmit?.Invoke(this, e);
        }

        /// <summary>Asks for the data, then lays out the bands over its rows into Pages.</summary>
        public void CreateDocument()
        {
            DataSourceDemanded?.Invoke(this, EventArgs.Empty);
            Pages.Clear();
            var raiz = Raiz(DataSource);
            var filas = Filas(DataSource, DataMember);
            NuevaPagina(raiz, BandaDe<ReportHeaderBand>(bands));
            var detalle = BandaDe<DetailBand>(bands);
            for (int i = 0; i < filas.Count; i++)
            {
                DataSourceRowChanged?.Invoke(this, new DataSourceRowEventArgs(i, filas.Count));
                if (detalle != null && detalle.PageBreak == PageBreak.BeforeBand && i > 0)
                {
                    NuevaPagina(raiz);
                }

                Imprime(detalle, filas[i], raiz);
                foreach (var reporteDetalle in bands.OfType<DetailReportBand>())
                {
                    var detalles = Filas(reporteDetalle.DataSource, reporteDetalle.DataMember);
                    if (detalles.Count == 0)
                    {
                        continue;
                    }

                    Imprime(BandaDe<GroupHeaderBand>(reporteDetalle.Bands), detalles[0], raiz);
                    foreach (var fila in detalles)
                    {
                        Imprime(BandaDe<DetailBand>(reporteDetalle.Bands), fila, raiz);
                    }

                    Imprime(BandaDe<GroupFooterBand>(reporteDetalle.Bands), detalles[detalles.Count - 1], raiz);
                }

                if (detalle != null && detalle.PageBreak == PageBreak.AfterBand && i < filas.Count - 1)
                {
                    NuevaPagina(raiz);
                }
            }

            Imprime(BandaDe<ReportFooterBand>(bands), null, raiz);
            var pie = BandaDe<PageFooterBand>(bands);
            foreach (var pagina in Pages)
            {
                Coloca(pagina, pie, null, raiz, AltoDePagina - Margins.Bottom - Alto(pie));
            }
        }

        /// <summary>Asks the parameters (when any is visible), builds the document and shows it in a preview window.</summary>
        public void ShowPreviewDialog()
        {
            if (RequestParameters && Parameters.Any(p => p.Visible))
            {
                using (var pide = new ParametersRequestForm(this))
                {
                    if (pide.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            CreateDocument();
            using (var vista = new PrintPreviewFormEx(this))
            {
                vista.ShowDialog();
            }
        }

        /// <summary>Prints the pages of the document on the printer the user picks.</summary>
        public void PrintDialog()
        {
            using (var documento = new PrintDocument())
            using (var dialogo = new System.Windows.Forms.PrintDialog { Document = documento, UseEXDialog = true })
            {
                if (dialogo.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                int siguiente = 0;
                documento.PrintPage += (sender, e) =>
                {
                    Pages[siguiente++].Dibuja(e.Graphics);
                    e.HasMorePages = siguiente < Pages.Count;
                };
                documento.Print();
            }
        }

        /// <summary>Saves the pages one under the other as a PNG picture.</summary>
        public void ExportToImage(string path)
        {
            using (var imagen = new Bitmap((int)AnchoDePagina, (int)AltoDePagina * Math.Max(1, Pages.Count)))
            using (var g = Graphics.FromImage(imagen))
            {
                g.Clear(Color.White);
                for (int i = 0; i < Pages.Count; i++)
                {
                    g.ResetTransform();
                    g.TranslateTransform(0, i * AltoDePagina);
                    Pages[i].Dibuja(g);
                    g.DrawRectangle(Pens.Gray, 0, 0, AnchoDePagina - 1, AltoDePagina - 1);
                }

                imagen.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        private float y;

        /// <summary>Starts a page with the page header; the first page has the report header above it.</summary>
        private void NuevaPagina(object raiz, ReportHeaderBand encabezadoDeReporte = null)
        {
            Pages.Add(new Page(AnchoDePagina, AltoDePagina));
            y = Margins.Top;
            Imprime(encabezadoDeReporte, null, raiz, false);
            Imprime(BandaDe<PageHeaderBand>(bands), null, raiz, false);
        }

        private void Imprime(Band banda, object fila, object raiz, bool puedeSaltar = true)
        {
            var alto = Alto(banda);
            if (alto <= 0)
            {
                return;
            }

            var limite = AltoDePagina - Margins.Bottom - Alto(BandaDe<PageFooterBand>(bands));
            if (puedeSaltar && y + alto > limite)
            {
                NuevaPagina(raiz);
            }

            Coloca(Pages[Pages.Count - 1], banda, fila, raiz, y);
            y += alto;
        }

        private void Coloca(Page pagina, Band banda, object fila, object raiz, float arriba)
        {
            if (banda == null)
            {
                return;
            }

            foreach (var etiqueta in banda.Controls.OfType<XRLabel>())
            {
                var texto = Regex.Replace(etiqueta.Text ?? string.Empty, @"\[([^\]]+)\]", m => Formatea(etiqueta, Valor(m.Groups[1].Value, fila, raiz, pagina)));
                var area = new RectangleF(Margins.Left + etiqueta.LocationF.X, arriba + etiqueta.LocationF.Y, etiqueta.WidthF, etiqueta.HeightF);
                pagina.Bricks.Add(new TextBrick(banda.Name, texto, area, etiqueta.Font, etiqueta.TextAlignment));
            }
        }

        private object Valor(string campo, object fila, object raiz, Page pagina)
        {
            if (campo == "PageNumber")
            {
                return Pages.IndexOf(pagina) + 1;
            }

            if (campo.StartsWith("Parameters.", StringComparison.Ordinal))
            {
                return Parameters[campo.Substring("Parameters.".Length)]?.Value;
            }

            object valor;
            return Ruta(fila, campo, out valor) || Ruta(raiz, campo, out valor) ? valor : null;
        }

        private static bool Ruta(object objeto, string campo, out object valor)
        {
            valor = objeto;
            foreach (var parte in campo.Split('.'))
            {
                var propiedad = valor == null ? null : TypeDescriptor.GetProperties(valor).Find(parte, true);
                if (propiedad == null)
                {
                    return false;
                }

                valor = propiedad.GetValue(valor);
            }

            return true;
        }

        private static string Formatea(XRLabel etiqueta, object valor)
        {
            return string.IsNullOrEmpty(etiqueta.TextFormatString)
                ? Convert.ToString(valor, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, etiqueta.TextFormatString, valor);
        }

        private static float Alto(Band banda)
        {
            return banda == null ? 0 : banda.Controls.Select(c => c.LocationF.Y + c.HeightF).DefaultIfEmpty(0).Max();
        }

        private static T BandaDe<T>(IEnumerable<XRControl> bandas) where T : Band
        {
            return bandas.OfType<T>().FirstOrDefault(b => b.GetType() == typeof(T));
        }

        private static object Raiz(object origen)
        {
            while (origen is BindingSource)
            {
                var fuente = (BindingSource)origen;
                origen = string.IsNullOrEmpty(fuente.DataMember) ? fuente.DataSource : ListBindingHelper.GetList(fuente.DataSource, fuente.DataMember);
            }

            return origen is Type ? null : origen;
        }

        /// <summary>The rows of a data source: the list named by the member of its object, or the source itself.</summary>
        private static IList<object> Filas(object origen, string miembro)
        {
            object lista = Raiz(origen);
            if (lista != null && !string.IsNullOrEmpty(miembro) && !Ruta(lista, miembro, out lista))
            {
                throw new ArgumentException("El origen de datos no tiene el miembro " + miembro + ".");
            }

            if (lista == null)
            {
                return new List<object>();
            }

            return lista is IEnumerable && !(lista is string) ? ((IEnumerable)lista).Cast<object>().ToList() : new List<object> { lista };
        }

        private static BaseEdit EditorPorOmision(Parameter parametro)
        {
            if (parametro.Type == typeof(bool))
            {
                return new CheckEdit { EditValue = parametro.Value };
            }

            if (parametro.Type == typeof(DateTime))
            {
                return new DateEdit { EditValue = parametro.Value };
            }

            return new TextEdit { EditValue = parametro.Value };
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using DevExpress.XtraEditors;

    /// <summary>
    /// A value the user gives before the report runs. Its Value is always of its Type (string by
    /// default): setting Type or an empty ValueInfo gives that type's empty value, today for dates.
    /// </summary>
    public class Parameter : Component
    {
        private Type type = typeof(string);
        private object value = string.Empty;

        public string Name { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; } = true;
        public object Value { get => value; set => this.value = value; }

        public Type Type
        {
            get { return type; }
            set
            {
                type = value;
                if (this.value == null || !type.IsInstanceOfType(this.value))
                {
                    this.value = Convierte(null, type);
                }
            }
        }

        /// <summary>The value written as text, invariant culture (e.g. "False", "2019-01-01").</summary>
        public string ValueInfo
        {
            get { return Convert.ToString(value, CultureInfo.InvariantCulture); }
            set { this.value = Convierte(value, type); }
        }

        internal static object Convierte(object valor, Type tipo)
        {
            if (valor == null || "".Equals(valor))
            {
                return tipo == typeof(string) ? string.Empty : tipo == typeof(DateTime) ? DateTime.Today : tipo.IsValueType ? Activator.CreateInstance(tipo) : null;
            }

            return tipo.IsInstanceOfType(valor) ? valor : Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The parameters of a report; one added twice stays once.</summary>
    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);

        public void AddRange(Parameter[] parameters)
        {
            foreach (var parameter in parameters)
            {
                Add(parameter);
            }
        }

        protected override void InsertItem(int index, Parameter item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }

    /// <summary>A parameter and the editor that asks its value.</summary>
    public class ParameterInfo
    {
        public ParameterInfo(Parameter parameter, BaseEdit editor)
        {
            Parameter = parameter;
            Editor = editor;
        }

        public Parameter Parameter { get; }
        public BaseEdit Editor { get; set; }
    }

    public class ParametersRequestEventArgs : EventArgs
    {
        public ParametersRequestEventArgs(ParameterInfo[] parametersInformation)
        {
            ParametersInformation = parametersInformation;
        }

        public ParameterInfo[] ParametersInformation { get; }
    }

    public delegate void ParametersRequestEventHandler(object sender, ParametersRequestEventArgs e);
}

namespace DevExpress.XtraReports.Extensions
{
    /// <summary>An extension of the report designer; this stand-in has no designer, so it adds nothing.</summary>
    public class ReportDesignExtension
    {
    }
}

// Namespaces the report files import without using a type of them.
namespace DevExpress.XtraReports
{
    internal static class EspacioXtraReports
    {
    }
}

namespace DevExpress.XtraReports.Design
{
    internal static class EspacioDesign
    {
    }
}

namespace DevExpress.XtraReports.Wizard
{
    internal static class EspacioWizard
    {
    }
}

namespace DevExpress.XtraReports.Serialization
{
    internal static class EspacioSerialization
    {
    }
}

namespace DevExpress.Office.Utils
{
    internal static class EspacioOfficeUtils
    {
    }
}
