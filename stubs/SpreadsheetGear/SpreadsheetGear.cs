// Stand-in for SpreadsheetGear (IWorkbook, IWorksheet, IRange, IShape, WorkbookView): only the
// members the built files call, handed on to an NPOI workbook (HSSF for xls, XSSF for xlsx).
using System;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace SpreadsheetGear
{
    public enum FindLookIn { Formulas, Values }
    public enum LookAt { Whole, Part }
    public enum SearchOrder { ByRows, ByColumns }
    public enum SearchDirection { Next, Previous }

    public interface IWorkbook
    {
        IWorksheet ActiveWorksheet { get; }
    }

    public interface IWorksheet
    {
        IRange Cells { get; }
        IRange UsedRange { get; }
        Shapes.IShapes Shapes { get; }
        IPageSetup PageSetup { get; }
    }

    public interface IPageSetup
    {
        bool PrintGridlines { get; set; }
    }

    public interface IInterior
    {
        System.Drawing.Color Color { get; set; }
    }

    public interface IRange
    {
        IRange this[int row, int column] { get; }
        IRange Columns { get; }
        object Value { get; set; }
        string NumberFormat { get; set; }
        bool WrapText { get; set; }
        double ColumnWidth { get; set; }
        double RowHeight { get; set; }
        IInterior Interior { get; }
        IRange Find(object what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase);
        void Select();
    }

    /// <summary>Un libro de NPOI; la primera hoja es la activa.</summary>
    public class Workbook : IWorkbook
    {
        public Workbook(NPOI.SS.UserModel.IWorkbook libro)
        {
            Libro = libro;
            if (libro.NumberOfSheets == 0)
                libro.CreateSheet("Hoja1");
        }

        public NPOI.SS.UserModel.IWorkbook Libro { get; }

        public IWorksheet ActiveWorksheet => new Worksheet(this, Libro.GetSheetAt(Libro.ActiveSheetIndex));
    }

    public class Worksheet : IWorksheet, IPageSetup
    {
        internal Worksheet(Workbook libro, ISheet hoja)
        {
            Libro = libro;
            Hoja = hoja;
        }

        internal Workbook Libro { get; }
        internal ISheet Hoja { get; }

        public IRange Cells => new Range(this, 0, 0, Libro.Libro.SpreadsheetVersion.LastRowIndex, Libro.Libro.SpreadsheetVersion.LastColumnIndex);

        public IRange UsedRange
        {
            get
            {
                int primera = Math.Max(Hoja.FirstRowNum, 0), ultima = Math.Max(Hoja.LastRowNum, 0);
                int colIni = int.MaxValue, colFin = 0;
                for (var r = primera; r <= ultima; r++)
                {
                    var fila = Hoja.GetRow(r);
                    if (fila == null || fila.LastCellNum <= 0)
                        continue;
                    colIni = Math.Min(colIni, fila.FirstCellNum);
                    colFin = Math.Max(colFin, fila.LastCellNum - 1);
                }
                return colIni == int.MaxValue ? new Range(this, 0, 0, 0, 0) : new Range(this, primera, colIni, ultima, colFin);
            }
        }

        public Shapes.IShapes Shapes => new Shapes.ShapeCollection(this);

        public IPageSetup PageSetup => this;

        public bool PrintGridlines
        {
            get => Hoja.IsPrintGridlines;
            set => Hoja.IsPrintGridlines = value;
        }
    }

    /// <summary>Rectángulo de celdas de una hoja (filas y columnas desde 0).</summary>
    public class Range : IRange, IInterior
    {
        private readonly Worksheet hoja;
        private readonly int fila1, col1, fila2, col2;

        internal Range(Worksheet hoja, int fila1, int col1, int fila2, int col2)
        {
            this.hoja = hoja;
            this.fila1 = fila1;
            this.col1 = col1;
            this.fila2 = fila2;
            this.col2 = col2;
        }

        public IRange this[int row, int column] => new Range(hoja, fila1 + row, col1 + column, fila1 + row, col1 + column);

        public IRange Columns => this;

        /// <summary>
        /// This creates the row and cell when they are missing, so even reading NumberFormat,
        /// WrapText or Interior.Color adds a cell. Each of those members acts only on the range's
        /// top-left cell, unlike SpreadsheetGear, which applies them to the whole range.
        /// </summary>
        private ICell Celda
        {
            get
            {
                var fila = hoja.Hoja.GetRow(fila1) ?? hoja.Hoja.CreateRow(fila1);
                return fila.GetCell(col1) ?? fila.CreateCell(col1);
            }
        }

        /// <summary>
        /// Only the top-left cell is read or written here. SpreadsheetGear returns a multi-cell
        /// range's values as an object[,] array and sets every cell of the range.
        /// </summary>
        public object Value
        {
            get
            {
                var celda = hoja.Hoja.GetRow(fila1)?.GetCell(col1);
                if (celda == null)
                    return null;
                var tipo = celda.CellType == CellType.Formula ? celda.CachedFormulaResultType : celda.CellType;
                switch (tipo)
                {
                    case CellType.Numeric: return celda.NumericCellValue;
                    case CellType.Boolean: return celda.BooleanCellValue;
                    case CellType.Blank: return null;
                    default: return celda.StringCellValue;
                }
            }
            set
            {
                var celda = Celda;
                if (value == null) celda.SetBlank();
                else if (value is bool b) celda.SetCellValue(b);
                else if (value is DateTime d) celda.SetCellValue(d);
                else if (value is IConvertible && !(value is string) && !(value is char)) celda.SetCellValue(Convert.ToDouble(value));
                else celda.SetCellValue(value.ToString());
            }
        }

        /// <summary>Texto que muestra la celda.</summary>
        internal string Texto
        {
            get
            {
                var celda = hoja.Hoja.GetRow(fila1)?.GetCell(col1);
                return celda == null ? "" : new DataFormatter().FormatCellValue(celda);
            }
        }

        /// <summary>Copia el estilo de la celda, lo cambia y se lo asigna, para no alterar otras celdas.</summary>
        private void CambiaEstilo(Action<ICellStyle> cambio)
        {
            var celda = Celda;
            var estilo = hoja.Libro.Libro.CreateCellStyle();
            estilo.CloneStyleFrom(celda.CellStyle);
            cambio(estilo);
            celda.CellStyle = estilo;
        }

        public string NumberFormat
        {
            get => Celda.CellStyle.GetDataFormatString();
            set => CambiaEstilo(e => e.DataFormat = hoja.Libro.Libro.CreateDataFormat().GetFormat(value));
        }

        public bool WrapText
        {
            get => Celda.CellStyle.WrapText;
            set => CambiaEstilo(e => e.WrapText = value);
        }

        /// <summary>
        /// Only the range's first column (or, for RowHeight, its first row) is sized here.
        /// SpreadsheetGear sizes every column or row of the range.
        /// </summary>
        public double ColumnWidth
        {
            get => hoja.Hoja.GetColumnWidth(col1) / 256.0;
            set => hoja.Hoja.SetColumnWidth(col1, (int)(value * 256));
        }

        public double RowHeight
        {
            get => (hoja.Hoja.GetRow(fila1)?.HeightInPoints) ?? hoja.Hoja.DefaultRowHeightInPoints;
            set => (hoja.Hoja.GetRow(fila1) ?? hoja.Hoja.CreateRow(fila1)).HeightInPoints = (float)value;
        }

        public IInterior Interior => this;

        System.Drawing.Color IInterior.Color
        {
            get
            {
                var color = Celda.CellStyle.FillForegroundColorColor?.RGB;
                return color == null ? System.Drawing.Color.Empty : System.Drawing.Color.FromArgb(color[0], color[1], color[2]);
            }
            set => CambiaEstilo(e =>
            {
                if (e is XSSFCellStyle x)
                    x.SetFillForegroundColor(new XSSFColor(new[] { value.R, value.G, value.B }));
                else
                    e.FillForegroundColor = ((HSSFWorkbook)hoja.Libro.Libro).GetCustomPalette().FindSimilarColor(value.R, value.G, value.B).Indexed;
                e.FillPattern = FillPattern.SolidForeground;
            });
        }

        /// <summary>
        /// Primera celda del rango (después de <paramref name="after"/>) cuyo texto es igual a
        /// <paramref name="what"/> (o lo contiene, con LookAt.Part); null si no hay.
        /// </summary>
        public IRange Find(object what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase)
        {
            // searchOrder and searchDirection are ignored here: cells are always scanned forward,
            // row by row. SpreadsheetGear honors both.
            var buscado = Convert.ToString(what);
            var comparacion = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var inicio = after as Range;
            var ultimaFila = Math.Min(fila2, Math.Max(hoja.Hoja.LastRowNum, 0));
            for (var r = fila1; r <= ultimaFila; r++)
            {
                var fila = hoja.Hoja.GetRow(r);
                if (fila == null)
                    continue;
                for (var c = Math.Max(col1, (int)fila.FirstCellNum); c <= Math.Min(col2, fila.LastCellNum - 1); c++)
                {
                    if (inicio != null && (r < inicio.fila1 || r == inicio.fila1 && c <= inicio.col1))
                        continue;
                    var celda = new Range(hoja, r, c, r, c);
                    var texto = lookIn == FindLookIn.Formulas && fila.GetCell(c)?.CellType == CellType.Formula ? "=" + fila.GetCell(c).CellFormula : celda.Texto;
                    if (lookAt == LookAt.Whole ? string.Equals(texto, buscado, comparacion) : texto.IndexOf(buscado, comparacion) >= 0)
                        return celda;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the range's top-left cell becomes the active cell; SpreadsheetGear selects the
        /// whole range.
        /// </summary>
        public void Select()
        {
            Celda.SetAsActiveCell();
        }
    }
}

namespace SpreadsheetGear.Shapes
{
    public enum Placement { Move, MoveAndSize, FreeFloating }

    public interface IShape
    {
        Placement Placement { get; set; }
        double Top { get; set; }
        double Left { get; set; }
        string Name { get; set; }
    }

    public interface IShapes
    {
        IShape AddPicture(byte[] imagen, double left, double top, double width, double height);
    }

    internal class ShapeCollection : IShapes
    {
        private readonly Worksheet hoja;

        internal ShapeCollection(Worksheet hoja)
        {
            this.hoja = hoja;
        }

        public IShape AddPicture(byte[] imagen, double left, double top, double width, double height)
        {
            // The bytes are always registered as JPEG, whatever their format; SpreadsheetGear also
            // accepts other image formats.
            var indice = hoja.Libro.Libro.AddPicture(imagen, PictureType.JPEG);
            return new Picture(hoja, indice) { left = left, top = top, width = width, height = height };
        }
    }

    /// <summary>
    /// Imagen anclada a la hoja. Posición y tamaño en puntos; el ancla se rehace en celdas completas
    /// cada vez que cambian.
    /// </summary>
    internal class Picture : IShape
    {
        private readonly Worksheet hoja;
        private readonly int indice;
        private IPicture imagen;
        internal double left, top, width, height;
        private Placement placement = Placement.MoveAndSize;

        internal Picture(Worksheet hoja, int indice)
        {
            this.hoja = hoja;
            this.indice = indice;
            Ancla();
        }

        private int Columna(double puntos)
        {
            var c = 0;
            for (double x = 0; ; c++)
            {
                x += hoja.Hoja.GetColumnWidth(c) / 256.0 * 5.25;
                if (x > puntos) return c;
            }
        }

        private int Fila(double puntos)
        {
            var r = 0;
            for (double y = 0; ; r++)
            {
                y += hoja.Hoja.GetRow(r)?.HeightInPoints ?? hoja.Hoja.DefaultRowHeightInPoints;
                if (y > puntos) return r;
            }
        }

        private void Ancla()
        {
            var dibujo = hoja.Hoja.DrawingPatriarch ?? hoja.Hoja.CreateDrawingPatriarch();
            var ancla = hoja.Libro.Libro.GetCreationHelper().CreateClientAnchor();
            ancla.Col1 = Columna(left);
            ancla.Row1 = Fila(top);
            ancla.Col2 = Math.Max(Columna(left + width), ancla.Col1 + 1);
            ancla.Row2 = Math.Max(Fila(top + height), ancla.Row1 + 1);
            ancla.AnchorType = placement == Placement.Move ? AnchorType.MoveDontResize
                : placement == Placement.FreeFloating ? AnchorType.DontMoveAndResize : AnchorType.MoveAndResize;
            imagen = dibujo.CreatePicture(ancla, indice);
        }

        public Placement Placement
        {
            get => placement;
            set { placement = value; imagen.ClientAnchor.AnchorType = value == Placement.Move ? AnchorType.MoveDontResize : AnchorType.MoveAndResize; }
        }

        public double Top { get => top; set { top = value; Posiciona(); } }

        public double Left { get => left; set { left = value; Posiciona(); } }

        private void Posiciona()
        {
            var ancla = imagen.ClientAnchor;
            var cols = ancla.Col2 - ancla.Col1;
            var filas = ancla.Row2 - ancla.Row1;
            ancla.Col1 = Columna(left);
            ancla.Row1 = Fila(top);
            ancla.Col2 = ancla.Col1 + cols;
            ancla.Row2 = ancla.Row1 + filas;
        }

        public string Name { get; set; }
    }
}

namespace SpreadsheetGear.Windows.Forms
{
    /// <summary>Control que muestra un libro.</summary>
    public class WorkbookView : System.Windows.Forms.Control
    {
    }
}
