/*
 * Manages suppliers for the catalog base and moves their prices in and out of files. Lookups
 * eagerly load twenty-two material price collections, and cloning derives a new Clave from the old
 * one and the supplier count. Exports write an XML file holding two of the collections, a workbook
 * with one summary row and one price sheet per supplier, or a single-supplier workbook with one
 * titled section per non-empty collection; each deletes the old file, saves under a folder from
 * Datos.FileWH and opens the result. ReadWithSpreadsheetGear scans a sheet for supplier header
 * rows and counts invalid price rows beneath them.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.ServicioSerializar;
using Controllers.Interfaces;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Controllers.Catalogos
{
    public class ProveedorController : CatalogoController
    {
        public override void Delete(Guid guid)
        {
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            return datos.Proveedores.OrderByDescending(c => c.Id);
        }

        public override string CanDelete(ItemApplication item)
        {
            // Any purchase order naming this supplier blocks deletion; an empty string means none
            // does.
            long cuantos = datos.OrdenDeCompra
                .Where(c => c.ProveedorId == item.Id)
                .Count();

            if (cuantos > 0)
            {
                return "No es posible borrar el proveedor seleccionado porque alguna orden de compra depende de él.";
            }

            return "";
        }

        public override bool Clonable()
        {
            return true;
        }

        /// <summary>
        /// Loads the supplier with its twenty-two material price collections; First throws when no
        /// supplier has the guid.
        /// </summary>
        public override ItemApplication GetItem(Guid guid = new Guid())
        {
            return datos.Proveedores
                .Include(f => f.Voga)
                .Include(f => f.Sika)
                .Include(f => f.Cemex)
                .Include(f => f.Mccoy)
                .Include(f => f.Gris)
                .Include(f => f.Mortero)
                .Include(f => f.Aceroviguetablock)
                .Include(f => f.Aceroviguetablockaligerante)
                .Include(f => f.Block)
                .Include(f => f.AceroRefuerzo)
                .Include(f => f.Aligerante)
                .Include(f => f.Arena)
                .Include(f => f.Cemento)
                .Include(f => f.Grava)
                .Include(f => f.Mampostorojo)
                .Include(f => f.Mampostorojoaparente)
                .Include(f => f.Pegametown)
                .Include(f => f.Pegatungoxiran)
                .Include(f => f.Prismaglass)
                .Include(f => f.Timboldcono)
                .Include(f => f.Viguetablocknylev1450)
                .Include(f => f.Viguetablockysuperlossa)
                .Where(c => c.Id == guid)
                .First();
        }

        public override string GetCatalogoName()
        {
            return "PROVEEDORES";
        }

        public override IAddEditController GetChildController()
        {
            return null;
        }
        public override bool EditaItems()
        {
            return true;
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            ProveedorViewModel itemViewModelPro = ((ProveedorViewModel)itemViewModel);

            // Appends the three currency options to whatever MonedaList already holds, without
            // clearing it, so a second call on the same view model lists each currency twice.
            SelectListItem selectListItem = new SelectListItem();
            selectListItem.Text = "MXN";
            selectListItem.Value = "MXN";
            itemViewModelPro.MonedaList.Add(selectListItem);

            selectListItem = new SelectListItem();
            selectListItem.Text = "USD";
            selectListItem.Value = "USD";
            itemViewModelPro.MonedaList.Add(selectListItem);

            selectListItem = new SelectListItem();
            selectListItem.Text = "EUR";
            selectListItem.Value = "EUR";
            itemViewModelPro.MonedaList.Add(selectListItem);
        }

        /// <summary>
        /// The view model must already carry a Proveedor, whose Clave is replaced by the one
        /// NextClave derives from it.
        /// </summary>
        public override void CloneItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            ProveedorViewModel itemViewModelPro = ((ProveedorViewModel)itemViewModel);

            itemViewModelPro.Proveedor.Clave = NextClave(itemViewModelPro.Proveedor.Clave);
        }

        public override string NextClave(string clave)
        {
            // Adds the supplier count to the numeric Clave plus one; text that isn't an integer
            // counts as 0. Example: Clave "7" with 40 suppliers gives 7 + 1 + 40 = "48", and Clave
            // "A1" gives "41". Nothing here checks the result against existing Claves.
            int i = 0;
            int.TryParse(clave, out i);
            i++;

            return (datos.Proveedores.Count() + i).ToString();
        }

        public override ItemApplication GetNewItem()
        {
            return new Proveedor();
        }

        public override ItemViewModelBase GetItemViewModel()
        {
            return new ProveedorViewModel();
        }

        public override void CopyDetalles(ItemApplication itemTarget, ItemApplication itemSource)
        {
            ((Proveedor)itemTarget).CopyDetalles((Proveedor)itemSource);
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            // Loads the same twenty-two collections as GetItem; only the Include order differs,
            // which does not change what is loaded.
            return datos.Proveedores
                .Include(a => a.Voga)
                .Include(a => a.Mccoy)
                .Include(a => a.Pegametown)
                .Include(a => a.Block)
                .Include(a => a.Cemex)
                .Include(a => a.Sika)
                .Include(a => a.Mampostorojoaparente)
                .Include(a => a.Gris)
                .Include(a => a.AceroRefuerzo)
                .Include(a => a.Aceroviguetablockaligerante)
                .Include(a => a.Pegatungoxiran)
                .Include(a => a.Mampostorojo)
                .Include(a => a.Timboldcono)
                .Include(a => a.Aceroviguetablock)
                .Include(a => a.Mortero)
                .Include(a => a.Aligerante)
                .Include(a => a.Grava)
                .Include(a => a.Cemento)
                .Include(a => a.Arena)
                .Include(a => a.Viguetablocknylev1450)
                .Include(a => a.Viguetablockysuperlossa)
                .Include(a => a.Prismaglass)
                .Where(c => c.Id == guid).First();
        }

        private string GetFilePreciosName(Proveedor proveedor)
        {
            // The XML path is the work folder plus the supplier's Clave, giving one price file per
            // Clave.
            Datos datos = new Datos();
            return datos.FileWH.GetPath() + "PreciosInsumosProveedores_" + proveedor.Clave + ".xml";
        }

        public String ExportToXml(Proveedor proveedor)
        {
            string target = GetFilePreciosName(proveedor);
            // Any old file is deleted and the XML written fresh; File.Delete does nothing when the
            // file is absent. Process.Start then opens the file with the program the system
            // associates with it.
            System.IO.File.Delete(target);

            Compras.ServicioSerializar.Serializar.Serialize<ProveedorToXML>(target, GetProveedorToXML(proveedor));

            System.Diagnostics.Process.Start(target);
            return target;
        }

        public String ExportToExcel(List<ItemApplication> proveedores, string fileName)
        {
            // One workbook for many suppliers: the first sheet holds a title and one summary row
            // per supplier, and each supplier also gets its own price sheet.
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook();

            SpreadsheetGear.IWorksheet worksheet = workbook.Worksheets[0];

            // hrow is the row being written on whichever sheet is current, while filaResumen keeps
            // the summary position on the first sheet across suppliers.
            int hrow = 1;
            // filaResumen is pre-incremented before each use, so summary rows start at index 2 and
            // row 1 stays empty; three suppliers fill rows 2, 3 and 4.
            int filaResumen = hrow;

            {
                // The title sits in the first cell, set to text format with a wide column and tall
                // row before its value goes in.
                IRange cells = worksheet.Cells[0, 0];

                cells.ColumnWidth = 220;
                cells.RowHeight = 70;
                cells.NumberFormat = "@";

                cells.Value = "Este archivo contiene los precios de los proveedores a los que la empresa ha comprado";
                cells.Font.Size = 36;

                cells.VerticalAlignment = VAlign.Center;
            }

            foreach (var item in proveedores)
            {
                // Every item must be a Proveedor; the cast throws otherwise.
                Proveedor proveedor = (Proveedor)item;

                //fill Sheet cells
                // The summary rows stay on the first sheet, one row per supplier.
                worksheet = workbook.Worksheets[0];
                hrow = ++filaResumen;
                worksheet.Cells[hrow, 0].Value = "Clave: ";
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 1].Value = proveedor.Clave;
                worksheet.Cells[hrow, 1].NumberFormat = "@";

                // FormatCell only sets the value, so the name cell keeps default formatting.
                FormatCell("Nombre: " + proveedor.Nombre, worksheet.Cells[hrow, 2]);

                // Each supplier gets a new sheet. worksheet is switched to the active one and hrow
                // restarts at 1 for its prices. The sheet name holds the supplier's Clave, so it is
                // unique, and is cut to the 31 characters a sheet name may have.
                workbook.Worksheets.Add().Name = new string(("Precios_" + proveedor.Clave + "_" + proveedor.Nombre).Take(31).ToArray());
                worksheet = workbook.ActiveWorksheet;
                hrow = 1;

                // Only one of the supplier's material collections is written on its price sheet,
                // one row per entry from row 1, as labelled text in six columns whose widths are
                // set again on every row.
                foreach (var x in proveedor.Voga)
                { 
                    worksheet.Cells[hrow, 0].Value = "Clave: " + x.ClaveInsumo;
                    worksheet.Cells[hrow, 0].ColumnWidth = 200;
                    worksheet.Cells[hrow, 1].Value = "Insumo: " + x.Descripcion;
                    worksheet.Cells[hrow, 1].ColumnWidth = 770;
                    worksheet.Cells[hrow, 2].Value = "Precio: " + x.Precio;
                    worksheet.Cells[hrow, 2].ColumnWidth = 200;
                    worksheet.Cells[hrow, 3].Value = "Unidad: " + x.Unidad;
                    worksheet.Cells[hrow, 3].ColumnWidth = 200;
                    worksheet.Cells[hrow, 4].Value = "Moneda: " + x.Moneda;
                    worksheet.Cells[hrow, 4].ColumnWidth = 200;
                    worksheet.Cells[hrow, 5].Value = "UltimaEntrada: " + x.UltimaEntrada;
                    worksheet.Cells[hrow, 5].ColumnWidth = 200;

                    ++hrow;
                }
            }

            string path;
            Datos datos = new Datos();

            path = datos.FileWH.GetDownloadsPath();

            string file = path + fileName + ".xlsx";

            // Saved as fileName.xlsx in the downloads folder after any file of that name is
            // deleted, so an earlier export is replaced; the saved file is then opened and its
            // path returned.
            File.Delete(file);
            workbook.SaveToFile(file, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

            Process.Start(file);
            return file;
        }

        public String ExportToExcel(Proveedor proveedor, string fileName)
        {
            // Single-supplier workbook: two title rows at indexes 1 and 2, then one section per
            // non-empty material collection on the same sheet, in the fixed order below.
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook();

            SpreadsheetGear.IWorksheet worksheet = workbook.Worksheets[0];

            //fill Sheet cells
            {
                IRange cells = worksheet.Cells[1, 0];

                // ColumnWidth on one cell sets its whole column, so column 0 ends at the width of
                // the last section written: 220 if Block is the last non-empty collection,
                // otherwise 400, or this 200 when every checked collection is empty.
                cells.ColumnWidth = 200;
                cells.RowHeight = 70;
                cells.NumberFormat = "@";

                cells.Value = "Este archivo contiene los precios del proveedor " + proveedor.Clave + ":" + proveedor.Nombre;
                cells.Font.Size = 36;

                cells.VerticalAlignment = VAlign.Center;
            }

            //fill Sheet cells
            {
                IRange cells = worksheet.Cells[2, 0];

                cells.ColumnWidth = 200;
                cells.RowHeight = 70;
                cells.NumberFormat = "@";

                cells.Value = "Catálogo de precios Oficial: todas las requisiciones usarán este catálogo, mientras no cambie";
                cells.Font.Size = 26;

                cells.VerticalAlignment = VAlign.Center;
            }

            // hrow starts at 4 and each section advances it by five whatever the table holds: two
            // to the heading, one to the table cell, two past it. Example: the first non-empty
            // section has its heading at row 6 and table at 7, and the next heading lands at 11;
            // an empty collection adds no rows.
            int hrow = 4;
            Datos datos = new Datos();

            // Count throws on a null collection, so each collection must be loaded, as
            // GetItemWithDetalle returns them.
            if (proveedor.Voga.Count() > 0)
            {
                hrow += 2;
                // The heading cell is cleared, dropping any earlier formatting, and set to text
                // before the title goes in.
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS VOGA";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                // The cell receives whatever the Serializar helper returns for this cell and
                // collection.
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Voga);
                hrow += 2;
            }

            if (proveedor.Mccoy.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS MCCOY";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Mccoy);
                hrow += 2;
            }

            if (proveedor.Pegametown.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS PEGAMET OWN";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Pegametown);
                hrow += 2;
            }

            if (proveedor.Block.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "PIEZAS BLOCK";
                worksheet.Cells[hrow, 0].ColumnWidth = 220;
                worksheet.Cells[hrow, 0].Font.Size = 22;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Block);

                hrow += 2;
            }

            if (proveedor.Cemex.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS CEMEX";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Cemex);
                hrow += 2;
            }

            if (proveedor.Sika.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS SIKA";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Sika);
                hrow += 2;
            }

            if (proveedor.Mampostorojoaparente.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "PIEZAS MAMPOSTOROJOAPARENTE";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Mampostorojoaparente);
                hrow += 2;
            }

            if (proveedor.Gris.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS GRIS";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Gris);
                hrow += 2;
            }

            if (proveedor.AceroRefuerzo.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "VIGUETAS ACEROREFUERZO";
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                worksheet.Cells[hrow, 0].Font.Size = 22;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.AceroRefuerzo);
                hrow += 2;
            }

            if (proveedor.Aceroviguetablockaligerante.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "VIGUETAS ACEROVIGUETABLOCKALIGERANTE";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Aceroviguetablockaligerante);
                hrow += 2;
            }

            if (proveedor.Pegatungoxiran.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS PEGATUNGOXIRAM";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Pegatungoxiran);
                hrow += 2;
            }

            if (proveedor.Mampostorojo.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "INSUMOS MAMPOSTOROJO";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                worksheet.Cells[hrow, 6].ColumnWidth = 200;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Mampostorojo);
                hrow += 2;
            }

            if (proveedor.Timboldcono.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "TIMBOLDCONO";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Timboldcono);
                hrow += 2;
            }

            if (proveedor.Aceroviguetablock.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "VIGUETAS ACEROVIGUETABLOCK";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Aceroviguetablock);
                hrow += 2;
            }

            if (proveedor.Mortero.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "MORTEROS";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Mortero);
                hrow += 2;
            }

            if (proveedor.Aligerante.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "ALIGERANTE";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Aligerante);
                hrow += 2;
            }

            if (proveedor.Prismaglass.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "PRISMAGLASS";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Prismaglass);
                hrow += 2;
            }

            if (proveedor.Cemento.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "CEMENTOS";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                worksheet.Cells[hrow, 6].ColumnWidth = 200;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Cemento);
                hrow += 2;
            }

            if (proveedor.Arena.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "ARENA";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                worksheet.Cells[hrow, 6].ColumnWidth = 200;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Arena);
                hrow += 2;
            }

            if (proveedor.Grava.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "GRAVA";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                worksheet.Cells[hrow, 6].ColumnWidth = 200;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Grava);
                hrow += 2;
            }

            if (proveedor.Viguetablocknylev1450.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "PIEZASVIGUETABLOCKNYLEV1450";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Viguetablocknylev1450);
                hrow += 2;
            }

            if (proveedor.Viguetablockysuperlossa.Count() > 0)
            {
                hrow += 2;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = "PIEZASVIGUETABLOCKYSUPERLOSA";
                worksheet.Cells[hrow, 0].Font.Size = 22;
                worksheet.Cells[hrow, 0].ColumnWidth = 400;
                hrow++;
                worksheet.Cells[hrow, 0].Clear();
                worksheet.Cells[hrow, 0].NumberFormat = "@";
                worksheet.Cells[hrow, 0].Value = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(worksheet.Cells[hrow, 0], proveedor.Viguetablockysuperlossa);
                hrow += 2;
            }

            string path;
            path = datos.FileWH.GetDownloadsPath();

            // The file is named Clave.fileName.xlsx in the downloads folder; an earlier file of
            // that name is replaced and the new one opened.
            string file = path + proveedor.Clave + "." + fileName + ".xlsx";

            File.Delete(file);
            workbook.SaveToFile(file, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

            Process.Start(file);
            return file;
        }

        private void FormatCell(string text, IRange cells)
        {
            cells.Value = text;
        }

        private void AbreExplorer(string FilesPath)
        {
            ProcessStartInfo start = new ProcessStartInfo();

            start.Arguments = FilesPath;
            start.FileName = "notepad.exe";
            start.WindowStyle = ProcessWindowStyle.Normal;
            start.CreateNoWindow = true;
            Process.Start(start);
        }

        private ProveedorToXML GetProveedorToXML(Proveedor proveedor)
        {
            // Only the Cemento and Block collections go into the XML, Cemento lines first.
            ProveedorToXML pxml = new ProveedorToXML(proveedor);

            pxml.Insumos.AddRange(proveedor.Cemento.Select(
                 x => new DetalleProveedorToXML(x)).ToList());

            pxml.Insumos.AddRange(proveedor.Block.Select(
                 x => new DetalleProveedorToXML(x)).ToList());


            return pxml;
        }


        private bool IsHeaderTitle(IValues values, int row)
        {
            // Column 0 text, upper-cased, is matched by prefix against nine section titles, so any
            // cell that begins with one of them also counts as a title.
            string content = values[row, 0].Text.ToUpper();

            return content.StartsWith("CEMENTO".ToUpper())
                || content.StartsWith("BLOCK".ToUpper())
                || content.StartsWith("ACERO DE REFUERZO".ToUpper())
                || content.StartsWith("MORTERO".ToUpper())
                || content.StartsWith("GRAVA".ToUpper())
                || content.StartsWith("ARENA".ToUpper())
                || content.StartsWith("VIGUETAS Y ACERO PRETENSADO".ToUpper())
                || content.StartsWith("ADITIVOS".ToUpper())
                || content.StartsWith("CEMEX".ToUpper()); ;
        }

        private bool IsValuesHeaderValid(IWorkbook workbook, IValues values, int row
            , ref string claveProveedor, ref string nombre)
        {
            try //Header
            {
                // A row is a supplier header when column 0 holds a value that is not a section
                // title or column header, column 1 an integer Clave and column 2 a name. Example:
                // "12" with a name passes, while "A12" or an empty name fails; any exception while
                // reading also fails the row.
                if (values[row, 0].Value == null || values[row, 0].ToString().ToUpper() == "CLAVE"
                    || IsHeaderTitle(values, row)
                    || IsHeaderDetail(values, row))
                {
                    return false;
                }

                // The ref outputs are written before the checks below, so after a false return
                // they may hold the rejected row's text.
                claveProveedor = values[row, 1].Text;
                nombre = values[row, 2].Text;

                if (claveProveedor == "" || nombre == "")
                    return false;

                int r;
                if (!int.TryParse(claveProveedor, out r))
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        private bool IsValuesDetailValid
            (IWorkbook workbook, IValues values, int row
            , ref string claveInsumo, ref string descripcion, ref string unidad
            , ref decimal precio, ref decimal descuento, ref string moneda, ref decimal tipoDeCambio,ref DateTime fecha)
        {
            try //Detail
            {
                // Rows empty in column 0, section titles and column headers are not detail rows.
                if (values[row, 0].Value == null || IsHeaderTitle(values, row)
                    || IsHeaderDetail(values, row))
                {
                    return false;
                }

                // Columns 0 to 7 are read as input Clave, description, unit, price, discount,
                // currency, exchange rate and date, the numbers with the current culture; a failed
                // TryParse leaves 0 or the default date. Example: price text "n/a" parses to 0 and
                // the row is rejected.
                claveInsumo = values[row, 0].Text;
                descripcion = values[row, 1].Text;
                unidad = values[row, 2].Text;
                decimal.TryParse(values[row, 3].Text, out precio);

                decimal.TryParse(values[row, 4].Text, out descuento);
                moneda = values[row, 5].Text;
                decimal.TryParse(values[row, 6].Text, out tipoDeCambio);
                DateTime.TryParse(values[row, 7].Text, out fecha);

                // A row with a zero exchange rate or a date that can't be read is rejected just like
                // a missing price; a zero discount is valid.
                if (claveInsumo == "" || descripcion == "" || unidad == "" || precio == 0 || moneda == "" || tipoDeCambio == 0 || fecha==default(DateTime))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool IsHeaderDetail(IValues values, int row)
        {
            // Column headers are recognised by a leading CLAVE in any letter case.
            return values[row, 0].Text.ToUpper().StartsWith("CLAVE");
        }

        public List<ItemApplication> ReadWithSpreadsheetGear(string filename, ref string mensaje)
        {
            List<ItemApplication> proveedores = new List<ItemApplication>();

            IWorkbook workbook = Factory.GetWorkbook(filename);
            IWorksheet worksheet = workbook.Worksheets[0];
            // Only the first sheet is read, through its IValues view, which the validation helpers
            // index by row and column.
            IValues values = (IValues)worksheet;

            string claveProveedor = "";
            string nombre = "";
            string claveInsumo = "";
            string descripcion = "";
            string unidad = "";
            decimal precio = 0;
            decimal descuento = 0;
            string moneda = "";
            decimal tipoDeCambio = 0;
            DateTime fecha = DateTime.Now;
            int rechazados = 0;
            // proveedor stays null until the first valid header, so rows above it are never
            // counted as rejected.
            Proveedor proveedor = null;

            // UsedRange.Row plus RowCount is one past the last used row, so the loop covers
            // everything from row 0. Example: a used range starting at row 3 with 10 rows gives
            // 13, and rows 0 to 12 are scanned.
            int rows = worksheet.UsedRange.Row + worksheet.UsedRange.RowCount;

            for (int row = 0; row < rows; row++)
            {
                if (IsValuesHeaderValid(workbook, values, row, ref claveProveedor, ref nombre))
                {
                    string clave = claveProveedor;
                    // A header reuses the stored supplier with that Clave or makes a new one only
                    // in memory, never added to datos or saved here; a Clave in two headers puts a
                    // supplier in the list twice.
                    proveedor = datos.Proveedores.FirstOrDefault(c => c.Clave == clave)
                        ?? new Proveedor { Clave = claveProveedor, Nombre = nombre };
                    proveedores.Add(proveedor);
                }
                else if (proveedor != null
                    && values[row, 0] != null
                    && !IsHeaderTitle(values, row)
                    && !IsHeaderDetail(values, row)
                    && !IsValuesDetailValid(workbook, values, row, ref claveInsumo, ref descripcion, ref unidad
                        , ref precio, ref descuento, ref moneda, ref tipoDeCambio, ref fecha))
                {
                    // Counted only after a header has been read, for rows not empty in column 0,
                    // not titles or column headers, that fail detail validation; the parsed values
                    // are not otherwise used here.
                    rechazados++;
                }
            }

            // The supplier count includes each repeated Clave once per header.
            mensaje = string.Format("Se leyeron {0} proveedores; {1} renglones de precios no son válidos.",
                proveedores.Count, rechazados);

            return proveedores;
        }

        public override void CopyParticularFields(ItemApplication item1, ItemApplication item2)
        {
            // Copies rating, address, contact, payment, currency and file path fields from item1
            // onto item2.
            Proveedor item11 = (Proveedor)item1;
            Proveedor item22 = (Proveedor)item2;

            item22.Calificacion = item11.Calificacion;
            item22.CalificacionCalculadaPor = item11.CalificacionCalculadaPor;
            item22.CalificacionCalculada = item11.CalificacionCalculada;
            item22.CalificacionCalculadaFecha = item11.CalificacionCalculadaFecha;

            item22.Direccion1 = item11.Direccion1;
            item22.Direccion2 = item11.Direccion2;
            item22.EncargadoVentas1 = item11.EncargadoVentas1;
            item22.TelefonoVentas1 = item11.TelefonoVentas1;
            item22.EncargadoVentas2 = item11.EncargadoVentas2;
            item22.TelefonoVentas2 = item11.TelefonoVentas2;
            item22.EncargadoPagos = item11.EncargadoPagos;
            item22.TelefonoPagos = item11.TelefonoPagos;
            item22.PeriodoDePago = item11.PeriodoDePago;
            item22.TextCotizacion = item11.TextCotizacion;
            item22.PeriodoDePagoDate = item11.PeriodoDePagoDate;
            item22.Moneda = item11.Moneda;
            item22.FilePath = item11.FilePath;
        }

    }

}
