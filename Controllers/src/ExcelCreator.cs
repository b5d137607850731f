/*
 * Fills a supply-request spreadsheet template and saves it as an .xls file, returning the saved
 * path. GeneraExcelFilesSolicitudDeSurtido loads the template and makes it the active workbook of
 * the shared static view. It then writes each value by locating a placeholder text on the first
 * worksheet and overwriting that cell through SpreadEscribe and Find. Next it sets row heights and
 * alignment, inserts a logo thumbnail at A1 through InsertImage and SizeToFit, sets the zoom,
 * renames the sheet and saves under TempSolicitudes. The workbook must be assigned to
 * workbookView1 before any lookup, and every call shares that one view.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Compras.Domain.Entities;
using Compras.Domain.Enum;

using SpreadsheetGear;

using System.Reflection;
using Controllers.Interfaces;
using Compras.Seguridad;

namespace Controllers
{
    /// <summary>
    /// Fills the supply request template. All lookups go through the shared workbookView1, so its
    /// ActiveWorkbook must be set before Find or SpreadEscribe is called.
    /// </summary>
    public static class ExcelCreator
    {

        /// <summary>
        /// Find searches only this view's ActiveWorkbook; because the field is static, assigning a
        /// new workbook replaces the one any other caller is working on.
        /// </summary>
        public static SpreadsheetGear.Windows.Forms.WorkbookView workbookView1 = new SpreadsheetGear.Windows.Forms.WorkbookView();

        /// <summary>
        /// Writes a JPEG thumbnail of image into ms and adds it as a picture at row 0, column 0,
        /// after sizing that cell 64 wide and 30 high; ms must be writable and is read back from
        /// its start.
        /// </summary>
        public static void InsertImage(IWorksheet worksheet, MemoryStream ms, Image image)
        {
            const int col1Width = 64;
            const int row1Height = 30;

            // The width of the image is col1Width * fitRange.
            const float fitRange = 1.5f;

            // Set the width of the first column.
            worksheet.Cells[0, 0].ColumnWidth = col1Width;

            // Set the height of the first row.
            worksheet.Cells[0, 0].RowHeight = row1Height;

            // SizeToFit changes only X and Y, so rect keeps the image's own width and height and
            // the thumbnail below keeps the image's aspect ratio.
            Rectangle rect = SizeToFit(col1Width, row1Height, image.Width, image.Height);

            int thumbWidth = Convert.ToInt32(col1Width * fitRange);
            // Example: a 200 x 100 image gives width 64 * 1.5 = 96 and height 100 / 200 * 64 * 1.5
            // = 48.
            int thumbHeight = Convert.ToInt32((float)rect.Height / (float)rect.Width * col1Width * fitRange);

            // GetThumbnailImage requires an abort callback; this one never asks to abort.
            image.GetThumbnailImage(
                thumbWidth,
                thumbHeight,
                () => false, System.IntPtr.Zero).Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

            // Seek to front of memory stream so that it is read from the beginning.
            ms.Seek(0, SeekOrigin.Begin);

            // Insert picture and set picture position to cell A1.
            worksheet.Shapes.AddPicture(ms.ToArray(), 0, 0, thumbWidth, thumbHeight);
        }

        /// <summary>
        /// Computes centering offsets for a width x height image against a Width x Height box and
        /// returns a rectangle with the image's own size. Example, 200 x 100 against 64 x 30: the
        /// first branch gives (-68, -34), then the second overwrites it with (-70, -35), all with
        /// integer division.
        /// </summary>
        static Rectangle SizeToFit(int Width, int Height, int width, int height)
        {
            Rectangle rect = new Rectangle(0, 0, width, height);
            if (rect.Width > Width)
            {
                // Multiplication comes before division so integer truncation happens only once:
                // 100 - 136 * 100 / 200 = 32.
                int clippedHeight = rect.Height - (rect.Width - Width) * rect.Height / rect.Width;
                rect = new Rectangle((Width - rect.Width) / 2, -(rect.Height - clippedHeight) / 2, rect.Width, rect.Height);
            }
            if (rect.Height > Height)
            {
                int clippedWidth = rect.Width - (rect.Height - Height) * rect.Width / rect.Height;
                rect = new Rectangle(-(rect.Width - clippedWidth) / 2, (Height - rect.Height) / 2, rect.Width, rect.Height);
            }
            return rect;
        }
        
        /// <summary>
        /// Overwrites the cell that Find locates for findValue, which replaces the placeholder
        /// text, so a second call with the same placeholder normally throws ArgumentException from
        /// Find.
        /// </summary>
        public static void SpreadEscribe(string findValue, object writeValue, bool editable = false, bool wrapText = false)
        {
            SpreadsheetGear.IRange range = ExcelCreator.Find(findValue);
            range.Value = writeValue;
            range.WrapText = wrapText;
            range.Editable = editable;
        }


        /// <summary>
        /// Returns the full path of the saved workbook; it throws if the template lacks any
        /// placeholder or if any navigated entity along the way is null.
        /// </summary>
        public static string GeneraExcelFilesSolicitudDeSurtido(SolicitudDeSurtido solicitudDeSurtido, Parametro parametro, Proyecto proyecto,  IAddEditController Controller)
        {

            const string folder = "Spreadsheets";

            //Navigate to pass the path/FileNameToOpen as a command line argument
            string[] commandLineArgs = Environment.GetCommandLineArgs();

            string workbookFileLocation;

            //if there is a command line argument, the first one will be the path to the file
            if (commandLineArgs.Length >= 2)
            {
                // A path given as the first command-line argument takes precedence over the
                // template bundled beside the assembly.
                workbookFileLocation = commandLineArgs[1];
            }
            else
            //Resolve the sample file path
            {
                const string fileName = "SolicitudDeSurtido.xls";

                // Assembly.Location can be empty, in which case the base directory is used to
                // locate the Spreadsheets folder.
                var location = Assembly.GetExecutingAssembly().Location;
                if (string.IsNullOrEmpty(location))
                    location = AppDomain.CurrentDomain.BaseDirectory;

                workbookFileLocation = Path.Combine(Path.GetDirectoryName(location), folder, fileName);
            }

            IWorkbook currentWorkbook = Factory.GetWorkbook(workbookFileLocation);
            // Must come before the first Find or SpreadEscribe, since both search
            // workbookView1.ActiveWorkbook.
            workbookView1.ActiveWorkbook = currentWorkbook;
            IWorksheet currentWorksheet = currentWorkbook.Worksheets[0];

            //===>aqui va lo que viene del controller que manda llamar a ese controller ==> RequisicionDeMaterialController
            //ESCRIBIR LOS DATOS EN EL WORKSHEET
            const string folioSolicitudDeSurtidoPlaceHolder = "Folio_Solicitud";


            // A template without the date placeholder fails here, before the cost calculation and
            // before any cell is written.
            SpreadsheetGear.IRange symbolRange = ExcelCreator.Find("fecha_solicitud");

            // One controller computation feeds all three indirect-cost cells below.
            decimal costoConImpuesto = Controller.ServicioCalculaCostoIndirectoSolicitudSurtido(solicitudDeSurtido,proyecto, parametro);
            
			// Day and month names come from the current culture.
			ExcelCreator.SpreadEscribe("fecha_solicitud", solicitudDeSurtido.FechaSolicitudDeSurtido.ToString("dddd, dd MMMM yyyy"));

			// Solicitante
			ExcelCreator.SpreadEscribe("Solicitante_nombre_descripcion", solicitudDeSurtido.Trabajador.NombreTrabajador.ToUpper());

            //Proyecto General
			ExcelCreator.SpreadEscribe("Proyecto_General_cc_descripcion", proyecto.ProyectoNombre.ToUpper()); //general->el padre de todos los proyectos


			//Jalar los datos del recurso de la ODT seleccionada
			ExcelCreator.SpreadEscribe("CC_No", solicitudDeSurtido.OrganizacionTrabajoDetalle.ProyectoDetalle.Proyecto.ProyectoCodigo);
            // Each chained navigation throws NullReferenceException if any link is missing.
            ExcelCreator.SpreadEscribe("CC_Proyecto", solicitudDeSurtido.OrganizacionTrabajoDetalle.ProyectoDetalle.Proyecto.ProyectoNombre);
            ExcelCreator.SpreadEscribe("CC_HitoProyecto", solicitudDeSurtido.OrganizacionTrabajoDetalle.ProyectoDetalle.Delegacion.DelegacionNombre);
			ExcelCreator.SpreadEscribe("CC_AreaProyecto", solicitudDeSurtido.OrganizacionTrabajoDetalle.ProyectoDetalle.ActividadDesglosada.Nombre);

			ExcelCreator.SpreadEscribe("ODT_No", solicitudDeSurtido.OrganizacionTrabajoDetalle.Folio);
			ExcelCreator.SpreadEscribe("ODT_descripcion", solicitudDeSurtido.OrganizacionTrabajoDetalle.OrganizacionTrabajoDetalleDescripcion);
			ExcelCreator.SpreadEscribe("ODT_fechaEntrega", solicitudDeSurtido.FechaRequerida.ToString("dddd, dd MMMM yyyy"));


			// With a tax record, the tax total is subtracted, e.g. 1160 - 160 = 1000; the result
			// is written as text, unlike the decimal cells.
			ExcelCreator.SpreadEscribe("costo_indirecto_sin_ieps", solicitudDeSurtido.solicitudImpuesto != null ? (costoConImpuesto - solicitudDeSurtido.solicitudImpuesto.ImpuestoTotal).ToString() : costoConImpuesto.ToString());
			ExcelCreator.SpreadEscribe("calculo_del_ieps", solicitudDeSurtido.IEPS);
			// The cell receives costoConImpuesto whether or not a tax record exists.
			ExcelCreator.SpreadEscribe("costo_indirecto_con_ieps", solicitudDeSurtido.solicitudImpuesto != null ? costoConImpuesto : costoConImpuesto); //Costo Indirecto con IEPS incluido
			ExcelCreator.SpreadEscribe("costo_indirecto_con_iva", solicitudDeSurtido.solicitudImpuesto != null ? solicitudDeSurtido.solicitudImpuesto.ImpuestoTotal : 0);	//Calculo IVA
			// Convert.ToDecimal parses DescripcionIVA with the current culture and throws
			// FormatException on non-numeric text.
			ExcelCreator.SpreadEscribe("calculo_de_iva", solicitudDeSurtido.solicitudImpuesto != null ? Convert.ToDecimal(parametro.ParametroIVA.DescripcionIVA) : 0);	//IVA que se aplica


            // Indexes are zero-based: [1, 1] is B2 and [43, 8] is I44.
            currentWorksheet.Range[1, 1].RowHeight = 25;
            currentWorksheet.Range[43, 8].RowHeight = 30;

            // Top-aligns the label cells of columns A and H.
            currentWorksheet.Range["A2"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A3"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A5"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A7"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A8"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A9"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A10"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A11"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A12"].VerticalAlignment = VAlign.Top;

            currentWorksheet.Range["A18"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A19"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A20"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["A21"].VerticalAlignment = VAlign.Top;

            currentWorksheet.Range["H1"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H2"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H3"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H4"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H6"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H7"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H8"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H9"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H10"].VerticalAlignment = VAlign.Top;
            currentWorksheet.Range["H11"].VerticalAlignment = VAlign.Top;


            //imagen
            FileStream fs = new FileStream(System.AppDomain.CurrentDomain.BaseDirectory + @"Resources\logoyesliaIco.png", FileMode.Open, FileAccess.Read);

            // GDI+ requires the source stream to stay open while the image is in use.
            Image image = Image.FromStream(fs, true);
            // The using covers only InsertImage; ms is disposed after AddPicture has copied its
            // bytes with ToArray.
            using (MemoryStream ms = new MemoryStream())
            ExcelCreator.InsertImage(currentWorksheet, ms, image);


            //=========================
            //Zoom out algo en  excel de 100 a 55
            currentWorksheet.WindowInfo.Zoom = 55; //55
            //Nombre del archivo
            const string fileNameToSave = folioSolicitudDeSurtidoPlaceHolder + ".xls";

            // Same assembly-location fallback as for the template, so the output folder sits
            // beside the application.
            var p = Assembly.GetExecutingAssembly().Location;
            if (string.IsNullOrEmpty(p))
                p = AppDomain.CurrentDomain.BaseDirectory;

            //Ruta temporal dinamica
            var fileLoc2 = Path.Combine(Path.GetDirectoryName(p), "TempSolicitudes", fileNameToSave);

            // The sheet is named from the cost center, supplier id and delegation account, joined
            // with hyphens.
            currentWorkbook.Worksheets[0].Name = parametro.ParametroCentroCostoSA + "-" + +solicitudDeSurtido.ProveedorId + "-" + solicitudDeSurtido.OrganizacionTrabajoDetalle.ProyectoDetalle.Proyecto.Delegacion.DelegacionCuentaContableDelegacion;
            // Excel8 is the Excel 97-2003 .xls format; each call targets the same
            // Folio_Solicitud.xls name.
            currentWorkbook.SaveAs(fileLoc2, FileFormat.Excel8);
            
			return fileLoc2;
        }

        /// <summary>
        /// Searches only the first worksheet and throws ArgumentException naming findValue instead
        /// of returning null, so callers need no null check.
        /// </summary>
        public static IRange Find(string findValue)
        {
            IRange found = workbookView1.ActiveWorkbook.Worksheets[0].Cells.Find(findValue);
            if (found != null)
                return found;
            throw new System.ArgumentException("Could not find '" + findValue + "'.", "findValue");
        }

    }
}
