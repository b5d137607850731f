/*
 * Manages purchase requisitions: it saves and edits them and their lines, loads them from parsed
 * XML objects or from a spreadsheet, validates and bulk-saves loaded ones, and builds purchase
 * orders from a requisition and a quoted provider. Each database call opens its own entity
 * controller in a using block and disposes it before returning. Loading (ReadWithSpreadsheetGear
 * or ReadWithSpreadsheetGearXml) yields the list that AltaRequisiciones checks against the catalog
 * items, cancelled requisitions and stored origin keys before saving, throwing if any check or
 * save fails. GuardaRequisicion and the parameterless CreaOrdenDeCompra read DatosAgrupamiento,
 * RecursosEditados and RequisicionesEditados, so the caller must fill those first.
 */
using System.Collections.Generic;
using System.Linq;
using Compras.ServicioSerializar.Implementations;
using Compras.ServicioSerializar.Interfaces;
using System.Data.Entity;
using Controllers.Catalogos;
using Compras.Domain.Interfaces;
using Compras.Domain.Entities;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Compras.Domain.Enumeradores;
using Compras.Domain.XML;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Summary description for AddEditRequisicionController
    /// </summary>
    public class AddEditRequisicionController : AddEditController
    {
        /// <summary>
        /// Backing field for DatosAgrupamiento; GuardaRequisicion and the parameterless
        /// CreaOrdenDeCompra read its project, cost center, description, observations, authorizer
        /// and subtotal from here.
        /// </summary>
        private DatosAgrupamiento datosAgrupamiento;
        /// <summary>
        /// Catalog items edited by the caller, looked up by key in AddItemDetalle for newly added
        /// lines and in CreaOrdenDeCompra for the quoted and original items; it must be assigned
        /// before those calls, since both call methods on it.
        /// </summary>
        public List<Insumo> RecursosEditados;
        public DatosAgrupamiento DatosAgrupamiento { get => datosAgrupamiento; set => datosAgrupamiento = value; }

        public AddEditRequisicionController()
        {
        }
        /// <summary>
        /// The lookup goes through a fresh RequisicionController that is disposed before the result
        /// is returned; the incluir argument is not passed on.
        /// </summary>
        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            ItemApplication item;
            using (RequisicionController controller = new RequisicionController())
            {
                item = controller.ExisteClave(clave);
            }

            return item;
        }
        /// <summary>
        /// A failure while adding is shown to the user in an error dialog and then swallowed, so
        /// the caller gets no exception and no return value to detect it.
        /// </summary>
        public override void SaveItem(ItemApplication itemApplication)
        {
            try
            {
                using (RequisicionController controller = new RequisicionController())
                {
                    controller.Add((Requisicion)itemApplication);
                }
            } 
            catch(Exception ex)
            {
                Compras.Common.Utils.Dialogos.MostrarError(ex.Message);
            }
        }
        /// <summary>
        /// Returns an empty list rather than null, so callers can enumerate it directly.
        /// </summary>
        public override List<ItemApplication> Seed()
        {
            List<ItemApplication> result = new List<ItemApplication>();
            return result;
        }
        #region Métodos privados
        /// <summary>
        /// Null elements become empty strings and the rest use ToString, so {1, null, "a"} gives
        /// {"1", "", "a"}; indexing starts at 0.
        /// </summary>
        private string[] ConvertToStringArray(System.Array values)
        {
            // create a new string array
            string[] theArray = new string[values.Length];
            // loop through the System.Array and populate the String Array
            for (int i = 0; i <= values.Length - 1; i++)
            {
                if (values.GetValue(i) == null)
                    theArray[i] = "";
                else
                    theArray[i] = values.GetValue(i).ToString();
            }
            return theArray;
        }
        #endregion
        #region Leer Xml
        /// <summary>
        /// Takes the first quotation whose ClavesCotizadas contains "X", finds the provider whose
        /// RazonSocial equals that quotation's exactly, and writes the quotation's discount,
        /// freight and tax into the ref arguments. With no such quotation, the ref values are left
        /// untouched and null is returned; with a quotation but no matching provider, the ref
        /// values are still written and null is returned.
        /// </summary>
        public Proveedor ReadProveedorWithSpreadsheetGearXml(RequisicionXml requisicionXmlLeida, ref decimal descuento, ref decimal flete, ref decimal iva)
        {
                Proveedor proveedor = null;

                if (requisicionXmlLeida.Cotizaciones.Exists(x => x.ClavesCotizadas.Contains("X")))
                {
                    string razon = requisicionXmlLeida.Cotizaciones.FirstOrDefault(x => x.ClavesCotizadas.Contains("X")).RazonSocial;
                    using (ProveedorController controller = new ProveedorController())
                    {
                        proveedor = controller.Encuentra(x => x.RazonSocial.Equals(razon));
                    }

                    var cotizacionXml = requisicionXmlLeida.Cotizaciones.FirstOrDefault(x => x.ClavesCotizadas.Contains("X"));

                    descuento = cotizacionXml.Descuento;
                    flete = cotizacionXml.ImporteFlete;
                    iva = cotizacionXml.ImporteImpuesto;
                }
                return proveedor;
        }
        /// <summary>
        /// Maps a project's control key to its Clave; an unknown control key yields an empty
        /// string, not null.
        /// </summary>
        public string GetClaveProyecto(string claveProyectoControl)
        {
            Proyecto proyectoSeleccionado;
            using (ProyectoController controller = new ProyectoController())
            {
                proyectoSeleccionado = controller.Encuentra(x => x.ClaveControl == claveProyectoControl);
            }
            if (proyectoSeleccionado != null)
            {
                return proyectoSeleccionado.Clave;
            }

            return string.Empty;
        }
        /// <summary>
        /// Builds one unsaved Requisicion per XML requisition, copying header fields and merging
        /// lines that repeat an item key. A non-empty claveProyecto replaces every requisition's
        /// project; otherwise each keeps the project from its XML.
        /// </summary>
        public List<ItemApplication> ReadWithSpreadsheetGearXml(RequisicionesXml requisicionesXmlLeidas, string claveProyecto)
        {

            List<ItemApplication> requisicionesModelo = new List<ItemApplication>();
            using (AlmacenController almacen = new AlmacenController())
            {
                //Se crean los objetos requisiciones correspondientes a las RequisicionXml
                foreach (var requisicionXmlLeida in requisicionesXmlLeidas.Requisiciones)
                {

                    Requisicion requisicionModelo = new Requisicion
                    {
                        Clave = requisicionXmlLeida.ClaveOrigen.Replace("REQ-", "")
                    };
                    // Replace strips every "REQ-" before one is prefixed again, so "15" and
                    // "REQ-15" both become "REQ-15", and "REQ-REQ-7" becomes "REQ-7".
                    requisicionModelo.Clave = "REQ-" + requisicionModelo.Clave;
                    requisicionModelo.Descripcion = requisicionXmlLeida.Descripcion;

                    if (!string.IsNullOrEmpty(claveProyecto))
                        requisicionModelo.ClaveProyecto = claveProyecto;
                    else
                    {
                        requisicionModelo.ClaveProyecto = requisicionXmlLeida.Proyecto;
                    }
                    requisicionModelo.Fecha = requisicionXmlLeida.FechaDeCreacion;
                    requisicionModelo.FechaDeEntrega = requisicionXmlLeida.FechaDeEntrega;
                    requisicionModelo.Observaciones = requisicionXmlLeida.Observaciones;
                    foreach (var detalle in requisicionXmlLeida.Detalles)
                    {
                        DetalleRequisicion detalleModelo = new DetalleRequisicion();
                        detalleModelo.ClaveInsumo = detalle.ClaveInsumo;

                        detalleModelo.CantidadRequisitada = detalle.CantidadRequisitada;
                        detalleModelo.PrecioUnitario = detalle.PrecioUnitario;
                        detalleModelo.Importe = detalle.ImporteTotal;

                        // Lines with the same item key merge into the first one: its quantity
                        // grows and its Importe is recomputed from the later line's unit price.
                        // For example, two lines of 2 and 3 units at 10 end as one line of 5 units
                        // with Importe 50. Because insumoCBS is that same stored line, its
                        // quantity is already updated when Importe is computed.
                        var insumoCBS = requisicionModelo.Detalles.Where(x => x.ClaveInsumo != null).FirstOrDefault(x => x.ClaveInsumo.Equals(detalleModelo.ClaveInsumo));
                        if (insumoCBS == null)
                        {
                            requisicionModelo.Detalles.Add(detalleModelo);
                        }
                        else
                        {
                            requisicionModelo.Detalles.FirstOrDefault(x => x.ClaveInsumo.Equals(detalleModelo.ClaveInsumo)).CantidadRequisitada += detalleModelo.CantidadRequisitada;
                            requisicionModelo.Detalles.FirstOrDefault(x => x.ClaveInsumo.Equals(detalleModelo.ClaveInsumo)).Importe = detalleModelo.PrecioUnitario * insumoCBS.CantidadRequisitada;
                        }
                    }
                    requisicionesModelo.Add(requisicionModelo);
                }
            }

            return requisicionesModelo;
        }
        /// <summary>
        /// A title row has text containing "requisición" in column 0 and "proyecto" in column 1,
        /// compared in lower case; the accented ó is required and non-text cells never match.
        /// </summary>
        private bool IsHeaderTitle(IValues values, int row)
        {
            IValue titulo = values[row, 0];
            IValue proyecto = values[row, 1];
            return titulo != null && titulo.Type == SpreadsheetGear.Advanced.Cells.ValueType.Text && titulo.Text.ToLower().Contains("requisición") &&
                proyecto != null && proyecto.Type == SpreadsheetGear.Advanced.Cells.ValueType.Text && proyecto.Text.ToLower().Contains("proyecto");
        }
        /// <summary>
        /// Reads the six header values from the row after a title row. Text comes from the
        /// formatted cells, and the two dates from numeric OLE Automation values, so an empty date
        /// cell becomes 0, which is 30 Dec 1899. Any exception, such as a number FromOADate
        /// rejects, gives false, and ref values assigned before the failing cell keep what was
        /// read.
        /// </summary>
        private bool IsValuesHeaderValid(IWorkbook workbook, IValues values, int row, ref string claveOrigen, ref string descripcion,
            ref string proyecto, ref DateTime fechaDeCreacion, ref DateTime fechaDeEntrega, ref string observaciones)
        {
            IWorksheet worksheet = workbook.ActiveWorksheet;
            try
            {
                claveOrigen = worksheet.Cells[row, 0].Text;
                descripcion = worksheet.Cells[row, 1].Text;
                proyecto = worksheet.Cells[row, 2].Text;
                fechaDeCreacion = DateTime.FromOADate(values[row, 3]?.Number ?? 0);
                fechaDeEntrega = DateTime.FromOADate(values[row, 4]?.Number ?? 0).Date;
                observaciones = worksheet.Cells[row, 5].Text;
            } catch(Exception ex)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// The quantity is parsed from the cell's displayed text with the current culture, so empty
        /// or non-numeric text, or a decimal separator the culture doesn't use, makes the row
        /// invalid and returns false.
        /// </summary>
        private bool IsValuesDetailValid(IWorkbook workbook, IValues values, int row, ref string claveInsumo, ref string descripcion,
            ref string unidadRequisitada, ref decimal cantidadRequisitada, ref string familia )
        {
            IWorksheet worksheet = workbook.ActiveWorksheet;
            try
            {
                claveInsumo = worksheet.Cells[row, 0].Text;
                descripcion = worksheet.Cells[row, 1].Text;
                unidadRequisitada = worksheet.Cells[row, 2].Text;
                cantidadRequisitada = decimal.Parse(worksheet.Cells[row, 3].Text);
                familia = worksheet.Cells[row, 4].Text;
            } catch(Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A detail header row has text containing "clave" in column 0 and "descripción" in column
        /// 1, compared in lower case.
        /// </summary>
        private bool IsHeaderDetail(IValues values, int row)
        {
            IValue clave = values[row, 0];
            IValue descripcion = values[row, 1];
            return clave != null && clave.Type == SpreadsheetGear.Advanced.Cells.ValueType.Text && clave.Text.ToLower().Contains("clave") &&
                descripcion != null && descripcion.Type == SpreadsheetGear.Advanced.Cells.ValueType.Text && descripcion.Text.ToLower().Contains("descripción");
        }
        /// <summary>
        /// Scans the active sheet for blocks laid out as: a title row, a row of header values, any
        /// rows up to a detail header (Clave | Descripción), then detail rows. Detail rows end at a
        /// row whose first two cells are both empty, at the next title row or at the end of the
        /// used range. An unreadable file shows a dialog and returns an empty list; an invalid
        /// header or detail row appends to mensaje and returns null.
        /// </summary>
        public List<ItemApplication> ReadWithSpreadsheetGear(string filename, ref string mensaje)
        {
            List<ItemApplication> requisiciones = new List<ItemApplication>();

            IWorkbook workbook;
            try
            {
                workbook = SpreadsheetGear.Factory.GetWorkbook(filename);
            } catch(Exception ex)
            {
                Compras.Common.Utils.Dialogos.MostrarError("Reporte de los errores encontrados:\r\n" + ex.Message);
                return requisiciones;
            }
            IWorksheet worksheet = workbook.ActiveWorksheet;
            int rows = worksheet.UsedRange.RowCount;
            IValues values = (IValues)worksheet;

            for (int row = 0; row < rows; row++)
            {
                //Buscar título Requisición / Proyecto
                if (!IsHeaderTitle(values, row))
                {
                    continue;
                }
                // The title row only holds labels; the values sit on the next row, which is what
                // row now points at.
                row++; //row header
                //Obtener datos Clave /Descripcion / ... /Observaciones
                string claveOrigen = null, descripcion = null, proyecto = null, observaciones = null;
                // These defaults are replaced whenever the header row reads without error.
                DateTime fechaDeCreacion = DateTime.Now, fechaDeEntrega = DateTime.Now;
                if (!IsValuesHeaderValid(workbook, values, row, 
                    ref claveOrigen, ref descripcion, ref proyecto, ref fechaDeCreacion,
                    ref fechaDeEntrega, ref observaciones)
                    )
                {
                    // claveOrigen holds whatever was read before the failure and may still be
                    // null, which interpolates as empty.
                    mensaje += "Reporte de los errores encontrados:\r\n" + $"Error al leer la cabecera de la requisición n° {claveOrigen}";
                    return null;
                }
                //Saltar titulo y header
                Requisicion requisicionModelo = new Requisicion
                {
                    ClaveOrigen = claveOrigen,
                    Descripcion = descripcion.Trim().ToUpper(),
                    ClaveProyecto = proyecto.Trim().ToUpper(),
                    Fecha = fechaDeCreacion,
                    FechaDeEntrega = fechaDeEntrega,
                    Observaciones = observaciones.Trim().ToUpper()
                };
                // Blocks repeating an origin key merge into the first requisition with that key:
                // the later block's header values are dropped and its lines are added to the
                // earlier one.
                if (!requisiciones.Any(q => ((Requisicion)q).ClaveOrigen.Equals(claveOrigen)))
                {
                    requisiciones.Add(requisicionModelo);
                }
                else
                {
                    requisicionModelo = (Requisicion)requisiciones.Find(q => ((Requisicion)q).ClaveOrigen.Equals(claveOrigen));
                }

                // Stays false until the detail header is found; rows between the header values and
                // the detail header are skipped one by one.
                bool enDetalles = false;
                do
                {
                    if (!enDetalles)
                    {
                        //Buscar header y luego detalles
                        if (!IsHeaderDetail(values, row))
                        {
                            // In a do-while, continue jumps to the loop condition, so a blank row
                            // or a new title before any detail header ends this block with no
                            // lines.
                            row++;
                            continue;
                        }
                        //Saltar header
                        row++;
                        enDetalles = true;
                    }
                    //Obtener los detalles del row actual
                    string claveInsumo = null, unidadRequisitada = null, familia = null;
                    decimal cantidadRequisitada = 0;
                    DetalleRequisicion detalleModelo = new DetalleRequisicion();
                    //Obtener los datos por fila
                    if (!IsValuesDetailValid(workbook, values, row,
                        ref claveInsumo, ref descripcion, ref unidadRequisitada, ref cantidadRequisitada, ref familia))
                    { 
                        // row is the zero-based index, so the sheet's own row number is row + 1;
                        // index 9 is sheet row 10.
                        mensaje += "Reporte de los errores encontrados:\r\n" +
                             $"Error en la línea {row} de la requisición {requisicionModelo.ClaveOrigen}";
                        return null;
                    }

                    // Keys are trimmed and upper-cased so that " ab1 " and "AB1" merge into one
                    // line.
                    detalleModelo.ClaveInsumo = claveInsumo.Trim().ToUpper();
                    detalleModelo.UnidadRequisitada = unidadRequisitada;
                    detalleModelo.Familia = familia;
                    detalleModelo.CantidadRequisitada = cantidadRequisitada;

                    // Adds the line to the first requisition with this origin key, or, if that one
                    // already has the key, adds to its quantity: 4 and then 6 units give one line
                    // of 10. Unit price and import are not set on lines read from the sheet.
                    if ((requisiciones.FirstOrDefault(x => ((Requisicion)x).ClaveOrigen.Equals(requisicionModelo.ClaveOrigen)).Detalles.FirstOrDefault(x => x.ClaveInsumo.Equals(detalleModelo.ClaveInsumo.Trim().ToUpper())) == null))
                    {
                        requisiciones.FirstOrDefault(x => ((Requisicion)x).ClaveOrigen.Equals(requisicionModelo.ClaveOrigen)).Detalles.Add(detalleModelo);
                    }
                    else
                    {
                        requisiciones.FirstOrDefault(x => ((Requisicion)x).ClaveOrigen.Equals(requisicionModelo.ClaveOrigen)).Detalles.FirstOrDefault(x => x.ClaveInsumo.Equals(detalleModelo.ClaveInsumo.Trim().ToUpper())).CantidadRequisitada += detalleModelo.CantidadRequisitada;
                    }
                    row++;
                } while (row < rows && 
                    !(values[row, 0] == null && values[row, 1] == null) &&
                    !IsHeaderTitle(values, row));
                // Undoes the for loop's increment so the row that stopped the inner loop, such as
                // the next title row, is tested again by IsHeaderTitle.
                row--;
            }
            return requisiciones;
        }
        #endregion

        #region Agregar / Actualizar Requisicion
        /// <summary>
        /// Update failures are appended to Errores instead of being thrown or shown, so callers
        /// must check that list.
        /// </summary>
        public override void UpdateItem(ItemApplication itemApplication)
        {
            using (RequisicionController controller = new RequisicionController())
            {
                try
                {
                    controller.Update((Requisicion)itemApplication);
                }
                catch (Exception ex)
                {
                    this.Errores.Add(" ErrorProceso: " + ex.Message);
                }
            }            
        }
        /// <summary>
        /// Works over a copy of the lines, and reloads the stored requisition for each line. A
        /// stored line whose key is left in the model only on lines marked Eliminar is deleted. A
        /// new line marked Modificar is added and its catalog item updated from RecursosEditados.
        /// An existing one is updated.
        /// </summary>
        public override string AddItemDetalle(ItemApplication itemApplication)
        {
            string mensaje="";
            Requisicion requisicionModelo = (Requisicion)itemApplication;
            using (RequisicionController controller = new RequisicionController())
            {
                foreach(var detalleModelo in requisicionModelo.Detalles.ToList())
                {
                    // Finds the first line in the model with this key that is not marked Eliminar;
                    // null means every model line with this key is marked for deletion.
                    DetalleRequisicion detalleDB = requisicionModelo.Detalles.FirstOrDefault(x => x.Eliminar==false && x.ClaveInsumo == detalleModelo.ClaveInsumo);

                    // The stored requisition is reloaded on every pass, so changes made by earlier
                    // passes are visible here.
                    Requisicion req = controller.Encuentra(u => u.Clave == itemApplication.Clave);
                    DetalleRequisicion detalle = req.Detalles.FirstOrDefault(x => x.ClaveInsumo==detalleModelo.ClaveInsumo);

                    // The reference comparison means only the first non-deleted model line per key
                    // is added or updated; later duplicates of that key are skipped.
                    if (detalle != null && detalleDB==null)
                    {
                        // Elimina de BD
                        controller.DeleteItemFromRequisicion(itemApplication.Clave, detalle);
                    }
                    else if (detalleModelo.Modificar && detalleDB == detalleModelo)
                    {
                        if (detalle == null)    //Agrega item a tabla
                        {
                            controller.AddItemToRequisicion((Requisicion)itemApplication, detalleModelo);
                            // Runs after the line is stored and rewrites that item's catalog
                            // record, so RecursosEditados must contain an item with this key.
                            SetDatosInsumo(detalleModelo, RecursosEditados.Find(x => x.Clave == detalleModelo.ClaveInsumo));
                        }
                        else //Modifica de la tabla
                        {
                            
                            controller.UpdateItemFromRequisicion((Requisicion)itemApplication, detalleModelo);
                        }
                    }
                }
            }

            // Every path returns an empty string.
            return mensaje;
        }
        /// <summary>
        /// Loads the stored item by the line's key, copies seven descriptive fields from the given
        /// item and saves it; the stored key is not changed.
        /// </summary>
        public void SetDatosInsumo(DetalleRequisicion detalleRequisicion, Insumo insumo)
        {
            using (RecursosController controller = new RecursosController())
            {
                Insumo insumoDB = controller.Encuentra(p => p.Clave == detalleRequisicion.ClaveInsumo);
                insumoDB.Nombre = insumo.Nombre;
                insumoDB.Descripcion = insumo.Descripcion;
                insumoDB.Familia = insumo.Familia;
                insumoDB.Tipo = insumo.Tipo;
                insumoDB.CategoriaUnidad = insumo.CategoriaUnidad;
                insumoDB.Eliminado = insumo.Eliminado;
                insumoDB.Especial = insumo.Especial;

                controller.Update(insumoDB);
            }
        }
        /// <summary>
        /// Returns whatever Encuentra yields for the key, after its controller is disposed.
        /// </summary>
        private Insumo GetInsumo(string clave)
        {
            Insumo insumo;

            using(RecursosController controller = new RecursosController())
            {
                insumo = controller.Encuentra(p => p.Clave == clave);
            }

            return insumo;
        }
        #endregion

        #region Borrar Requisicion
        /// <summary>
        /// Works on the requisition in ItemEnEdicion, which must be set, and deletes its first
        /// stored line with the given item key.
        /// </summary>
        public override void RemoveItemDetalle(string clave)
        {
            using (RequisicionController controller = new RequisicionController())
            {
                Requisicion req = controller.Encuentra(u => u.Clave == ItemEnEdicion.Clave);
                DetalleRequisicion detalle = req.Detalles.FirstOrDefault(x => x.ClaveInsumo == clave);
                controller.DeleteItemFromRequisicion(req.Clave, detalle);

            }
        }
        #endregion
        #region Region alta Requisiciones
        /// <summary>
        /// Joins with commas, so ["A","B","C"] gives "A,B,C"; Aggregate without a seed throws on an
        /// empty sequence, which is why every caller checks Count first.
        /// </summary>
        private string BuildAgregados(IEnumerable<string> agregados)
        {
            return agregados.Aggregate((current, agregado) => (current + "," + agregado));
        }
        /// <summary>
        /// The heading is always present; each section is added only when its list is non-empty,
        /// and AltaRequisiciones uses the text only when at least one list has entries.
        /// </summary>
        private string BuildMensaje(
            List<string> noEncontrados, 
            List<string> cancelados, 
            List<string> claveOrigen)
        {
            string mensaje = "Reporte de errores encontrados: \r\n";

            if (noEncontrados.Count > 0)
            {
                mensaje += "Insumos no encontrados en el proyecto:" +
                    $"\r\n {BuildAgregados(noEncontrados)}\r\n";
            }
            if (cancelados.Count > 0)
            {
                mensaje += "Insumos proveniente de una requisición que ya fue cancelada:" +
                    $"\r\n {BuildAgregados(cancelados)}\r\n";
            }
            if (claveOrigen.Count > 0)
            {
                mensaje += "Requisiciones que ya se generaron con la misma clave origen: " +
                    $"\r\n {BuildAgregados(claveOrigen)}\r\n";
            }
            return mensaje;
        }
        /// <summary>
        /// Runs in four stages: a sequential pass records unknown and cancelled items, and a
        /// parallel pass filters lines and resolves each project. It then looks for origin keys
        /// that are already stored, and saves all requisitions in parallel only if the three checks
        /// found nothing. Any check failure or failed save ends in an exception.
        /// </summary>
        public void AltaRequisiciones(List<ItemApplication> requisiciones, List<Insumo> recursos, List<CategoriaUnidad> categorias, string proyectoControl = "")
        {
            List<string> noEncontrados = new List<string>();
            List<string> cancelados = new List<string>();

            // Lines whose key is missing from recursos are recorded as not found; for the others,
            // only non-special items are looked up in RequisicionesCanceladas, and the first
            // cancelled requisition holding that key is reported.
            requisiciones.ForEach(x =>
            {
                // Aquí se revisan sólo los detalles de requicisión sin el registro de la requisición en sí
                Requisicion requisicionModelo = (Requisicion)x;
                
                requisicionModelo.Detalles.ForEach(detalleModelo => {
                    Insumo insumo = recursos.FirstOrDefault(p => p.Clave == detalleModelo.ClaveInsumo);
                    if (insumo == null) {
                        noEncontrados.Add(detalleModelo.ClaveInsumo);

                    }
                    else
                    {
                        
                        if (!insumo.Especial)
                        {
                            Requisicion req = RequisicionesCanceladas.FirstOrDefault(y => y.Detalles.Exists(u => u.ClaveInsumo == insumo.Clave));
                            if (req != null)
                            {
                                cancelados.Add($"{Environment.NewLine} {insumo.Clave} {insumo.Descripcion} " +
                                    $", REQ {req.Clave}: {req.Descripcion} " +
                                    $", Clave Origen: {requisicionModelo.ClaveOrigen} {Environment.NewLine} {Environment.NewLine} ");
                            }
                        }
                        
                    }
                });
            });
            // Each iteration changes only its own requisition and only reads recursos, which is
            // why no lock is needed here. An unregistered project throws inside the loop, which
            // Parallel.ForEach surfaces as an AggregateException.
            Parallel.ForEach(requisiciones, x =>
            {
                Requisicion requisicionModelo = (Requisicion)x;
                requisicionModelo.Detalles = requisicionModelo
                .Detalles.Where(detalleModelo =>
                    recursos.Exists(p => p.Clave == detalleModelo.ClaveInsumo)
                ).ToList();
                Proyecto proyecto;
                using (ProyectoController proyectoController = new ProyectoController())
                {
                    // A non-empty proyectoControl overrides every requisition's own project
                    // control key.
                    if (string.IsNullOrEmpty(proyectoControl))
                        proyecto = proyectoController.Encuentra(p => p.ClaveControl == requisicionModelo.ClaveProyecto);
                    else
                        proyecto = proyectoController.Encuentra(p => p.ClaveControl == proyectoControl);

                    if (proyecto == null)
                    {
                        throw new Exception($"El proyecto { requisicionModelo.ClaveProyecto } no está registrado!");
                    }
                    requisicionModelo.ClaveProyecto = proyecto.Clave;
                }

                // The earlier filter guarantees a catalog match for every remaining line, so
                // FirstOrDefault here never returns null.
                requisicionModelo.Detalles.ForEach(detalle => detalle.Especial = recursos.FirstOrDefault(i => i.Clave == detalle.ClaveInsumo).Especial);
                
                // The project's control key is appended, so origin "R1" in project "P7" becomes
                // "R1[P7]"; the duplicate check below compares these suffixed keys.
                requisicionModelo.ClaveOrigen += "[" + proyecto.ClaveControl + "]";
            });
            // Collects the origin keys of every stored requisition whose key starts with "REQ-".
            // Reloading the same file into the same project therefore matches keys already stored,
            // and Intersect reports each repeated key once.
            List<string> clavesOrigen = Task.Run(() => new RequisicionController()
                .Filtra(p => p.Clave.StartsWith("REQ-"))
                .Select(p => p.ClaveOrigen)
                .ToList()).Result;
            List<string> claveOrigen = requisiciones.Select(u => ((Requisicion)u).ClaveOrigen).ToList();
            List<string> claveRepetidaList = claveOrigen.Intersect(clavesOrigen).ToList();

            var errorMessage = BuildMensaje(noEncontrados, cancelados, claveRepetidaList);

            if (!noEncontrados.Any() && !cancelados.Any() && !claveRepetidaList.Any())
            {
                List<Task> saveRequisiones = new List<Task>();
                List<Task> savedRequisiones = new List<Task>();
                List<Requisicion> requisicionesEnProceso = new List<Requisicion>();

                // Each requisition is copied into a new object and saved by its own task, and the
                // copy is tracked in requisicionesEnProceso. A continuation removes the copy only
                // when the save ran to completion, so any entries left after waiting are the saves
                // that failed.
                Parallel.ForEach(
                    requisiciones, 
                    requisicion =>
                    {
                        Requisicion requisicionModelo = (Requisicion)requisicion;
                        Requisicion reqEnProceso = new Requisicion();
                        // The lock keeps each Add paired with the LastOrDefault calls below;
                        // without it, another thread could append a task between them and the
                        // wrong task would be started or continued.
                        lock (saveRequisiones)
                        {
                            try
                            {
                                saveRequisiones.Add(new Task(() => {

                                    requisicionModelo.CopyTo(reqEnProceso);
                                    lock (requisicionesEnProceso)
                                    {
                                        requisicionesEnProceso.Add(reqEnProceso);
                                    }
                                    AddItem(reqEnProceso);
                                    
                                }));
                                savedRequisiones.Add(saveRequisiones.LastOrDefault().ContinueWith(task => {
                                    if (task.Status != TaskStatus.RanToCompletion)
                                        return;
                                    lock (requisicionesEnProceso)
                                    {
                                        var tempReq = requisicionesEnProceso.FirstOrDefault(m => m.ClaveOrigen.Equals(reqEnProceso.ClaveOrigen));
                                        reqEnProceso.CopyTo(tempReq);
                                        requisicionesEnProceso.Remove(reqEnProceso);
                                    }

                                }));

                                // The task is started only after its continuation is attached.
                                saveRequisiones.LastOrDefault().Start();
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                );
                if (saveRequisiones.Count > 0)
                {
                    // Waiting on a continuation does not rethrow its antecedent's exception, so
                    // failed saves are found only by counting what is left in
                    // requisicionesEnProceso.
                    savedRequisiones.ForEach(savedReq => { savedRequisiones.FirstOrDefault(x => x.Id.Equals(savedReq.Id)).Wait(); });
                }

                // For example, if 2 of 5 saves throw, 2 copies remain and the message reports 2
                // requisitions not saved.
                if (requisicionesEnProceso.Any())
                {
                    throw new Exception("Alguna requisicion falló al guardarse, " +
                        $"reintente la carga de archivo, {requisicionesEnProceso.Count} requisiciones no se guardaron");
                }
            }
            else
            {
                throw new Exception(errorMessage);
            }
        }
        /// <summary>
        /// Builds an unsaved order from the requisition's lines with the given provider as its only
        /// quotation and the given discount, freight and tax. The passed provider object is marked
        /// inactive, and the order key comes from UltimaOrdenDeCompra.
        /// </summary>
        public OrdenDeCompra CreaOrdenDeCompra(Proveedor proveedor, Requisicion requisicion, decimal descuento, decimal flete, decimal iva)
        {
            proveedor.Activo = false;
            string claveOrden;

            using (CompraController compraController = new CompraController())
            {
                claveOrden = compraController.UltimaOrdenDeCompra();
            }

            OrdenDeCompra ordenDeCompra = new OrdenDeCompra
            {
                Clave = claveOrden,
                CategoriaEstimacion = CategoriaEstimacion.Ninguno,
                Fecha = DateTime.Now,
                FechaDeEntrega = requisicion.FechaDeEntrega,
                RegistroProveedor = new RegistroProveedor
                {
                    Cotizaciones = new List<RegistroCotizacion>()
                }
            };

            ordenDeCompra.RegistroProveedor.Cotizaciones.Add(new RegistroCotizacion { Proveedor = proveedor });

            // Replaces the Ninguno category set in the initializer with the requisition's own
            // category.
            ordenDeCompra.CategoriaEstimacion = requisicion.CategoriaEstimacion;
            ordenDeCompra.Descuento = descuento;
            ordenDeCompra.ImporteFlete = flete;
            ordenDeCompra.ImporteImpuesto = iva;

            ordenDeCompra.Detalles = new List<DetalleCompra>();
            string claveInsumos = string.Join(",", requisicion.Detalles.Where(x => x.ClaveInsumo != null).Select(x => x.ClaveInsumo));
            List<Insumo> insumos;
            using (RecursosController controller = new RecursosController())
            {

                // Contains on the comma-joined string is a substring match, so extra catalog items
                // can be loaded; each line then picks its item by exact key, and a line with no
                // exact match gets a null Insumo.
                insumos = controller.Filtra(x => claveInsumos.Contains(x.Clave)).ToList();
            }
            foreach (var detalle in requisicion.Detalles)
            {
                ordenDeCompra.Detalles.Add(new DetalleCompra
                {
                    Cantidad = detalle.CantidadRequisitada,
                    PrecioUnitario = detalle.PrecioUnitario,
                    CantidadRequisitada = detalle.CantidadRequisitada,
                    UnidadRequisitada = detalle.UnidadRequisitada,
                    FechaDeEntrega = detalle.FechaDeEntrega,
                    Insumo = insumos.FirstOrDefault(i => i.Clave == detalle.ClaveInsumo),
                    Observaciones = detalle.Observaciones,
                    Importe = detalle.ImporteTotal,
                    InsumoOriginal=detalle.ClaveInsumo

                });

            }


            return ordenDeCompra;
        }

        /// <summary>
        /// The check covers the project key of every stored requisition. A key with no matching
        /// project is listed once per requisition in mensaje, and true is returned only when
        /// nothing is missing; with no stored requisitions, mensaje is empty and the result is
        /// true.
        /// </summary>
        public bool ExistenProyectosEnRequisiciones(List<ItemApplication> requisiciones, ref string mensaje)
        {
            List<string> claveProyInTables;
            using (RequisicionController controller = new RequisicionController())
            {

                claveProyInTables = controller.Filtra(x => true).Select(x => x.ClaveProyecto).ToList();
            }
            List<string> proysInDB;
            using (ProyectoController controller = new ProyectoController())
            {
                if (claveProyInTables.Any())
                {
                    proysInDB = controller.Filtra(x => claveProyInTables.Contains(x.Clave)).Select(x => x.Clave).ToList();
                }
                else
                {
                    proysInDB = new List<string>();

                }
            }
            mensaje = "";
            List<string> noEncontrados = claveProyInTables.Where(x => !proysInDB.Contains(x)).ToList();
            foreach (var clave in noEncontrados)
            {
                mensaje += $"No existe el proyecto: {clave}. {Environment.NewLine}";
            }
            if (!noEncontrados.Any())
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// Builds and saves one requisition from DatosAgrupamiento and the edited rows of the same
        /// project and cost center. It returns false without saving when the authorizing user is
        /// not found; clave is used as given and not changed.
        /// </summary>
        public bool GuardaRequisicion(ref string clave)
        {
            Requisicion requisicionModelo = new Requisicion();

            requisicionModelo.Clave = clave;
            requisicionModelo.Descripcion = DatosAgrupamiento.Descripcion;
            requisicionModelo.Observaciones = DatosAgrupamiento.Observaciones;
            Usuario usuario;
            using (UsuariosController controller = new UsuariosController())
            {
                usuario = controller.Encuentra(x => x.IdUsuario == DatosAgrupamiento.ClaveAutorizador);
            }

            if (usuario == null)
            {
                return false;
            }

            DateTime fechaSaliente;
            // The warehouse delivery date is today while today is on or before the user's end
            // date; otherwise it is the user's start date, so an end date of yesterday yields the
            // start date.
            if (DateTime.Now.Date <= usuario.FechaFin.Date)
                fechaSaliente = DateTime.Now.Date;
            else
                fechaSaliente = usuario.FechaInicio.Date;

            requisicionModelo.FechaDeEntregaAlmacen = fechaSaliente;
            // Formatting to a long date and parsing back with the current culture drops the time,
            // giving today at midnight.
            requisicionModelo.Fecha = Convert.ToDateTime(DateTime.Now.ToLongDateString());
            using (CatalogoController<Sector> controller = new CatalogoController<Sector>())
            {
                requisicionModelo.Sector = controller.Encuentra(p => p.Clave == DatosAgrupamiento.CentroDeCosto);
            }
            requisicionModelo.ClaveProyecto = DatosAgrupamiento.Proyecto;
            requisicionModelo.Moneda = TipoMoneda.MN;
            requisicionModelo.SubTotal = DatosAgrupamiento.Subtotal;
            requisicionModelo.TipoRequisicion = TipoRequisicion.Requisicion;
            requisicionModelo.TipoTramite = TipoTramite.AutTramiteAdquisiciones;
            // Each edited row becomes a line whose unit is the first unit symbol of the item's
            // unit category and whose Importe is the row's Precio.
            requisicionModelo.Detalles = RequisicionesEditados.Where(u => u.Proyecto.Clave == DatosAgrupamiento.Proyecto && u.Sector.Clave == DatosAgrupamiento.CentroDeCosto).Select(p =>
                        new DetalleRequisicion
                        {
                            Cantidad = p.Cantidad,
                            CantidadRequisitada = p.Cantidad,
                            Importe = p.Precio,
                            PrecioUnitario = p.PrecioUnitario,
                            UnidadRequisitada = p.Recurso.CategoriaUnidad.Unidades.FirstOrDefault().Simbolo,
                            Insumo = p.Recurso,
                            InsumoOriginal=p.Recurso.Clave
                        }
                        ).ToList();

            AddItem(requisicionModelo);
            return true;
        }
        #endregion
        #region creacion de archivos xml
        /// <summary>
        /// Uses the first edited row for the current project and cost center to load its stored
        /// requisition; if none is stored it returns without saving. Otherwise it saves an order
        /// with zero discount, freight and tax, swaps the quoted item into the requisition's lines,
        /// recomputes their imports and saves a copy of the requisition.
        /// </summary>
        public void CreaOrdenDeCompra()
        {
            var req = RequisicionesEditados.FirstOrDefault(x => x.Proyecto.Clave == this.DatosAgrupamiento.Proyecto && x.Sector.Clave == this.DatosAgrupamiento.CentroDeCosto);
            var requisicionModelo = new RequisicionController().Encuentra(x => x.Clave == req.ClaveReq);
            if (requisicionModelo == null)
            {
                return;
            }
            Proveedor proveedor;
            using (ProveedorController controller = new ProveedorController())
            {
                proveedor = controller.Encuentra(p => p.Clave == req.ClaveProv);
            }
            OrdenDeCompra ordenC = CreaOrdenDeCompra(proveedor, requisicionModelo, 0, 0, 0);
            int indexCotizacion;

            using (ProveedorController controller = new ProveedorController())
            {
                // Exactly one active provider gives an offset of 1, and any other count gives 0;
                // the offset is subtracted from the quotation position below.
                if (controller.Filtra(p => true && p.Activo).Count() == 1)
                {
                    indexCotizacion = 1;
                }
                else
                {
                    indexCotizacion = 0;

                }
            }

            // Finds the zero-based position, in the list sorted by provider name, of the quotation
            // for this provider with the order's folio; IndexOf yields -1 when there is none. With
            // folio "F10", position 2 and offset 1, FolioCotizacion is "F10/1".
            var posicionCotizacion = requisicionModelo
                .Cotizaciones
                .OrderBy(p => p.Proveedor.Nombre)
                .ToList()
                .IndexOf(requisicionModelo.Cotizaciones
                    .OrderBy(p => p.Proveedor.Nombre).FirstOrDefault(p => p.Proveedor.Clave == req.ClaveProv && p.Folio == ordenC.Folio));
            ordenC.FolioCotizacion = requisicionModelo.Folio + "/" + (posicionCotizacion - indexCotizacion);
            ordenC.Observaciones = requisicionModelo.Observaciones;
            ordenC.RegistroProveedor = requisicionModelo.RegistroProveedor;
            ordenC.Total = ordenC.Subtotal;
            // The order is saved before the requisition is updated and saved further down.
            AddItem(ordenC);
            requisicionModelo.Cotizacion = true;
            var insumoCotizado = this.RecursosEditados.FirstOrDefault(x => x.Clave == req.ClaveInsumo);
            var insumoOriginal = this.RecursosEditados.FirstOrDefault(x => x.Clave == req.OriginalClaveInsumo);
            if (insumoCotizado != null || insumoOriginal != null)
            {
                // With only the original key among the edited items, the quoted one is read from
                // the catalog.
                insumoCotizado = insumoCotizado ?? GetInsumo(req.ClaveInsumo);
                // A line already holding the quoted key is marked as exchanged. Otherwise the line
                // holding the original key is rewritten to the quoted key. When neither exists, a
                // new exchanged line is added.
                if (requisicionModelo.Detalles.Exists(m => m.ClaveInsumo == req.ClaveInsumo))
                {
                    requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.ClaveInsumo).Intercambio = true;
                    requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.ClaveInsumo).ClaveOriginal = req.OriginalClaveInsumo;
                    requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.ClaveInsumo).DescripcionOriginal = req.ClaveDescripcion;
                    // The key is changed last because every preceding lookup finds the line by its
                    // current key.
                    requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.ClaveInsumo).ClaveInsumo = insumoCotizado.Clave;
                    requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.ClaveInsumo).PrecioUnitario = req.Precio;
                }
                else
                {
                    if (requisicionModelo.Detalles.Exists(m => m.ClaveInsumo == req.OriginalClaveInsumo))
                    {
                        requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.OriginalClaveInsumo).Intercambio = true;
                        requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.OriginalClaveInsumo).ClaveOriginal = req.OriginalClaveInsumo;
                        requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.OriginalClaveInsumo).DescripcionOriginal = req.ClaveDescripcion;
                        requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.OriginalClaveInsumo).PrecioUnitario = req.Precio;
                        // Same ordering reason: the lookups search by the original key, so the
                        // price is set before the key changes.
                        requisicionModelo.Detalles.FirstOrDefault(m => m.ClaveInsumo == req.OriginalClaveInsumo).ClaveInsumo = insumoCotizado.Clave;
                    }
                    else
                    {
                        DetalleRequisicion detalleNuevo = new DetalleRequisicion
                        {
                            ClaveInsumo = insumoCotizado.Clave,
                            PrecioUnitario = req.Precio,
                            CantidadRequisitada = req.Cantidad,
                            UnidadRequisitada = req.Unidad,
                            Cantidad = insumoCotizado.Equivalencia,
                            Importe = req.Cantidad * req.Precio,
                            Intercambio = true,
                            ClaveOriginal = req.OriginalClaveInsumo,
                            DescripcionOriginal = req.ClaveDescripcion
                        };
                        requisicionModelo.Detalles.Add(detalleNuevo);
                    }
                }
            }
            requisicionModelo.Cotizacion = true;
            // Recomputes each line's import from the edited row, for example 3 × 12.5 = 37.5;
            // every edited row of this requisition needs a line with its key.
            foreach (var det in RequisicionesEditados.Where(x => x.ClaveReq == requisicionModelo.Clave))
            {
                DetalleRequisicion detalle = requisicionModelo.Detalles.FirstOrDefault(p => p.ClaveInsumo == det.ClaveInsumo);
                detalle.Importe = det.Cantidad * det.PrecioUnitario;

                
            }
            
            // The provider is added to ProveedoresCotizar only when no entry's Proveedor equals it
            // by ==, which avoids duplicate entries.
            var existe = requisicionModelo.ProveedoresCotizar.Any(x => x.Proveedor == proveedor);
            if (existe == false)
            {
                requisicionModelo.ProveedoresCotizar.Add(new RegistroCotizacion(proveedor));
            }
            // The requisition is saved through a fresh copy, not the loaded instance.
            var requisicionGuardar = new Requisicion();
            requisicionModelo.CopyTo(requisicionGuardar);
            AddItem(requisicionGuardar);
            
        }

        public void CreaCotizacion()
        {
        }

        #endregion
    }
}
