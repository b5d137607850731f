using Compras.Domain;
using Compras.Domain.Entities;
using Controllers.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;

namespace Controllers.Catalogos
{
    public class OrdenDeCompraController : CatalogoController
    {
        /// <summary>
        /// Declares its own Datos, which hides the inherited datos member inside this class, so
        /// queries here that name datos run on this instance; two methods below shadow it again
        /// with a local one.
        /// </summary>
        public Datos datos = new Datos();

        /// <summary>
        /// Find returns null for an unknown guid, and the Borrar call then throws before anything
        /// is removed; otherwise the order and its lines are marked for removal and one SaveChanges
        /// commits them together.
        /// </summary>
        public override void Delete(Guid guid)
        {
            OrdenDeCompra orden = datos.OrdenDeCompra.Find(guid);
            orden.Borrar();
            datos.OrdenDeCompra.Remove(orden);
            datos.DetallesOrdenDeCompra.RemoveRange(orden.DetallesOrdenDeCompra);
            datos.SaveChanges();
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            CalculaOrdenesDeCompra();

            // Only orders whose Active flag is set are listed, newest Fecha first. The query is
            // deferred, so it runs when the caller enumerates it.
            return datos.OrdenDeCompra.Where(c => c.Active).OrderByDescending(c => c.Fecha); ;
        }

        public override bool Borrable()
        {
            return true;
        }

        public override bool Agregable()
        {
            return true;
        }

        public override string GetCatalogoName()
        {
            return "ORDEN DE COMPRA";
        }

        /// <summary>
        /// The order's Id is compared with ConstruccionId in requisitions and users; the first
        /// match returns its message, and an empty string means neither check found a dependent
        /// record.
        /// </summary>
        public override string CanDelete(ItemApplication item)
        {
            OrdenDeCompra itemConstruccion = (OrdenDeCompra)item;

            if (datos.RequisicionCompraObra.Where(c => c.ConstruccionId == itemConstruccion.Id).Any())
            {
                return "No es posible eliminar porque hay una requisición que depende de esta construcción.";
            };

            if (datos.Usuario.Where(c => c.ConstruccionId == itemConstruccion.Id).Any())
            {
                return "No es posible eliminar porque un usuario usuario depende de esta construcción.";
            };
            return "";
        }

        public override IViewModelBase GetViewModel()
        {
            return null;
        }

        /// <summary>
        /// The quotation is found by the order's own Id, the same pairing
        /// GetOrdenDeCompra(Cotizacion) uses; First throws when no quotation has it, and empty text
        /// means the order may be cancelled.
        /// </summary>
        public override string SePuedeCancelar(ItemApplication itemApplication)
        {
            return datos.Cotizaciones.Where(c => c.Id == itemApplication.Id).First().EnviadoEmail
                ? ""
                : "No es posible cancelar si el la cotización no ha sido enviada.";
        }

        public override ItemApplication GetItem(Guid guid)
        {
            // FirstOrDefault gives null for an unknown guid and CalculaTotal then throws, so the
            // guid must exist.
            var item = datos.OrdenDeCompra
                   .Include(f => f.Proyecto)
                   .Where(c => c.Id == guid).FirstOrDefault();
            item.CalculaTotal();
            return item;
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            OrdenDeCompraViewModel itemViewModelOC = ((OrdenDeCompraViewModel)itemViewModel);

            // Looks for another order from the same supplier for the same project that is Pedida
            // and not cancelled; with no ordering the database picks among several matches, and
            // TotalCompra stays untouched when none matches.
            var orden = datos.OrdenDeCompra.Find(guid);
            var item = datos.OrdenDeCompra.Where(c => c.ProveedorId == orden.ProveedorId
                && c.ProyectoId == orden.ProyectoId
                && c.Id != orden.Id
                && !c.Cancelada
                && c.Pedida)
                .FirstOrDefault();

            if (item != null)
            {
                itemViewModelOC.TotalCompra = item.Total;
            }

            itemViewModelOC.OrdenDeCompra = orden;

            itemViewModelOC.ProyectoList = GetSelectList(datos.Proyectos
                .Where(c => c.Active)
                .OrderBy(c => c.Nombre));

            itemViewModelOC.ProveedorList = GetSelectList(datos.Proveedores.Where(c => c.Active).OrderBy(c => c.Nombre));

            // The project lookup dereferences Find's result directly, so the order's project must
            // exist, while a missing supplier only leaves ClaveProveedor null through the ?.
            // operator.
            itemViewModelOC.ClaveProyecto = datos.Proyectos.Find(itemViewModelOC.OrdenDeCompra.ProyectoId).Clave;
            itemViewModelOC.ClaveProveedor = datos.Proveedores.Find(itemViewModelOC.OrdenDeCompra.ProveedorId)?.Clave;

            // Cancelled wins over sent: an order that was both cancelled and emailed shows only
            // the cancelled message.
            if (orden.Cancelada)
                itemViewModelOC.Mensaje = "Esta orden de compra está bloqueada porque fue cancelada";
            else
            if (orden.EnviadoEmail)
                itemViewModelOC.Mensaje = "Esta orden de compra está protegida porque fue enviada a los proveedores";
            else
                itemViewModelOC.Mensaje = "";
        }

        public override IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            return new OrdenDeCompra();
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            OrdenDeCompra orden = datos.OrdenDeCompra
                .Include(f => f.Proveedor)
                .Include(f => f.Proyecto)
                .Include(f => f.DetallesOrdenDeCompra)
                .Where(c => c.Id == guid).FirstOrDefault();

            // This Where is deferred and bound to the collection loaded above, so it still sees
            // the Deleted lines after the property is reassigned below; it is evaluated at the
            // Count and RemoveRange calls further down.
            IEnumerable<DetalleOrdenDeCompra> detallesToBeDeleted = orden.DetallesOrdenDeCompra.Where(c => c.Deleted);

            orden.Proyecto.Cotizaciones = null;
            // From here the order keeps only lines not flagged Deleted, sorted by Posicion, and
            // then only those whose requisition line is Activa; the second filter needs every line
            // to have a DetalleRequisicion.
            orden.DetallesOrdenDeCompra = orden.DetallesOrdenDeCompra
                .Where(c => !c.Deleted)
                .OrderBy(c => c.Posicion).ToList();

            orden.DetallesOrdenDeCompra = orden.DetallesOrdenDeCompra
                .Where(c => c.DetalleRequisicion.Activa)
                .ToList();

            // Only lines whose requisition line is Requerido, or that lack a price, description or
            // unit, are repaired; a line whose InsumoId has no Insumo record is skipped.
            foreach (DetalleOrdenDeCompra detalle in orden.DetallesOrdenDeCompra
                .Where(x => x.DetalleRequisicion.Requerido
                    || x.Precio == 0
                    || x.Descripcion == ""
                    || x.Unidad == ""))
            {
                Insumo insumo = datos.Insumos.Find(detalle.InsumoId);

                if (insumo != null)
                {
                    // Snapshot of the five fields the loop can change, compared as a tuple
                    // afterwards to decide whether to save.
                    var antes = (detalle.Precio, detalle.PrecioInsumo, detalle.UnidadInsumo, detalle.Descripcion, detalle.Unidad);
                    // Each pass over the requisition lines for the same input fixes at most one
                    // field, chosen anew each time: price, then description, then unit, breaking
                    // once all are set. Example: a line with Precio 0 and empty description and
                    // unit, with three non-Requerido requisition lines, gets its price from the
                    // first, its description on the second pass and its unit on the third; with
                    // only one such line, only the price is filled.
                    foreach (DetalleRequisicion detReq in datos.DetalleRequisicion.Where(c =>
                        c.InsumoId == detalle.InsumoId))
                    {
                        // If the line's own requisition line is Requerido, every pass stays in
                        // this branch, so description and unit are never filled here and the price
                        // ends up from the last non-Requerido requisition line.
                        if (detalle.DetalleRequisicion.Requerido || detalle.Precio == 0)
                        {
                            if (detReq.Requerido)
                            {
                                detalle.PrecioInsumo = 0;
                                detalle.UnidadInsumo = "";
                            }
                            else
                            {
                                detalle.Precio = detReq.PrecioUnitario;
                            }
                        }
                        else
                        if (detalle.Descripcion == "")
                        {
                            detalle.Descripcion = insumo.Descripcion;
                        }
                        else
                        if (detalle.Unidad == "")
                        {
                            detalle.Unidad = insumo.Unidad;
                        }
                        else break;
                    }

                    // Any automatic change of price, reference price and unit, description or unit
                    // means the order must be sent again, so the sent flag is reset and the order is saved once per line
                    // changed.
                    if (antes != (detalle.Precio, detalle.PrecioInsumo, detalle.UnidadInsumo, detalle.Descripcion, detalle.Unidad))
                    {
                        orden.EnviadoEmail = false;
                        Save(orden);
                    }
                }
            }

            // Count runs the deferred query over the lines loaded earlier, so Deleted lines are
            // removed from the database only at this point.
            if (detallesToBeDeleted.Count() > 0)
            {
                datos.DetallesOrdenDeCompra.RemoveRange(detallesToBeDeleted);
                Save(orden);
            }

            var ds = datos.DetalleConstruccion.ToList();
            foreach (DetalleOrdenDeCompra detalle in orden.DetallesOrdenDeCompra)
            {
                // First throws when no requisition line has this input; its InsumoId equals the
                // line's, so the match below is by the line's own input, scanning every
                // construction detail loaded above.
                Compras.Domain.Entities.DetalleRequisicion detreq = datos.DetalleRequisicion
                    .Where(x => x.InsumoId == detalle.InsumoId).ToList().First();

                // Reference price and unit are reset, then taken from the last construction detail
                // with the same input, so a line with no such detail keeps 0 and an empty unit;
                // these values overwrite any set in the repair loop and no save follows in this
                // method.
                detalle.PrecioInsumo = 0;
                detalle.UnidadInsumo = "";

                foreach (var detCons in ds)
                {
                    if (detCons.InsumoId == detreq.InsumoId)
                    {
                        detalle.PrecioInsumo = (decimal)detCons.PrecioInsumo;
                        detalle.UnidadInsumo = detCons.UnidadInsumo;
                    }
                }
            }

            // This check comes too late to help: orden was already dereferenced above, so a missing
            // order fails earlier.
            if (orden != null)
            {
                orden.CalculaTotal();
            }

            return orden;
        }

        public override ItemViewModelBase GetItemViewModel()
        {
            return new OrdenDeCompraViewModel();
        }

        public override bool RecalculaCatalogo()
        {
            return true;
        }

        public OrdenDeCompra GetOrdenDeCompra(Cotizacion cotizacion)
        {
            return datos.OrdenDeCompra
                .Include(f => f.Proveedor)
                .Include(f => f.Proyecto)
                .Where(c => c.Id == cotizacion.Id).FirstOrDefault();
        }

        /// <summary>
        /// Copies cancellation state and the sent flag from item1 onto item2; both casts throw
        /// unless the items are orders.
        /// </summary>
        public override void CopyParticularFields(ItemApplication item1, ItemApplication item2)
        {
            OrdenDeCompra item22 = (OrdenDeCompra)item2;
            OrdenDeCompra item11 = (OrdenDeCompra)item1;

            item22.Cancelada = item11.Cancelada;
            item22.CanceladaFecha = item11.CanceladaFecha;
            item22.EnviadoEmail = item11.EnviadoEmail;
        }

        public string GeneraExcelOrdenDeCompra(OrdenDeCompra ordenDeCompra, Proveedor proveedor, Parametro parametro, bool todos)
        {
            Datos datos = new Datos();
            string result = datos.FileWH.GetPath() + "Proyecto.xlsx";

            if (todos)
            {
                // Deferred query: lines with a non-negative Cantidad times Precio are grouped by
                // input and description, and each group is re-summed over all the order's lines
                // for that input without that filter. Example: 10 × 5 and 4 × 2.5 give 50 + 10 =
                // 60.
                var compraProveedores = from d in ordenDeCompra.DetallesOrdenDeCompra
                                        where (d.Cantidad * d.Precio) >= 0
                                        select new
                                        {
                                            InsumoId = d.InsumoId,
                                            Cantidad = d.Cantidad * d.Precio,
                                            Insumo = d.DetalleRequisicion.Insumo.Descripcion
                                        }
                                     into g
                                        group g by new { g.InsumoId, g.Insumo } into gpo
                                        select new CompraInsumoProveedor(
                                        gpo.Key.InsumoId,
                                        gpo.Key.Insumo,
                                        ordenDeCompra.DetallesOrdenDeCompra.Where(x => x.DetalleRequisicion.InsumoId == gpo.Key.InsumoId
                                        && x.OrdenDeCompraId == ordenDeCompra.Id)
                                        .Sum(p => p.Cantidad * p.Precio));
                try
                {
                    // Suppliers are taken by position in the active list sorted by Nombre. If the
                    // setting exceeds the number of active suppliers, the index throws and the
                    // catch ends the loop; any other failure reaches the caller.
                    for (int i = 0; i < parametro.ProveedoresOrdenDeCompraXLS; i++)
                    {
                        // The active supplier list is queried and materialized again on every pass
                        // before being indexed.
                        Proveedor proveedor1 = datos.Proveedores.Where(x => x.Active).OrderBy(x => x.Nombre).ToList()[i];
                        proveedor1.Calcula(ordenDeCompra.ProyectoId);

                        List<g<string, string>> proyectos = new List<g<string, string>>();

                        // Collects the project Clave and the quantity, rounded to two decimals as
                        // text, for each line of this order whose input is the supplier's.
                        ordenDeCompra.DetallesOrdenDeCompra
                            .Where(x => x.DetalleRequisicion.InsumoId == proveedor1.Insumo.Id
                                && x.OrdenDeCompraId == ordenDeCompra.Id)
                            .ToList()
                            .ForEach(x =>
                            {
                                proyectos.Add(new g<string, string>
                                {
                                    Key = x.DetalleRequisicion.Proyecto.Clave,
                                    Value = Math.Round(x.Cantidad, 2).ToString()
                                });
                            });

                        CompraInsumoProveedor proveedorCompra = compraProveedores.Where(x => x.Id == proveedor1.Insumo.Id).First();

                        // Points compare importe2 with the previous ImporteRequeridoInsumo, which
                        // is overwritten only afterwards; 100 or more scores 0. Example: amount
                        // 60, price 12 and previous import 8 give 5.00 and 62.5 points. A zero
                        // price or previous import makes the decimal division throw.
                        decimal importe2 = Math.Round(proveedorCompra.Cantidad / proveedor1.PrecioRequeridoInsumo, 2);
                        decimal puntos = Math.Round(importe2 / (proveedor1.ImporteRequeridoInsumo) * 100, 2);
                        proveedor1.ImporteRequeridoInsumo = importe2;
                        proveedor1.Puntos = puntos >= 100 ? 0 : puntos;

                        // Each quantity text is parsed back with the same current culture that
                        // formatted it and divided by the required price; 20.00 at price 12
                        // becomes 1.67.
                        foreach (var project in proyectos)
                        {
                            proveedor1.Proyectos.Add(new GProveedor
                            {
                                Key = project.Key,
                                Value = Math.Round(decimal.Parse(project.Value) / proveedor1.PrecioRequeridoInsumo, 2).ToString()
                            });
                        }

                        SpreadsheetGear.IWorkbook workbook;

                        workbook = SpreadsheetGear.Factory.GetWorkbook();
                        workbook.Worksheets[0].Name = proveedor1.Nombre;

                        string file;

                        // The name depends only on the order's Clave, so every pass hands the same
                        // file name to the helper and result keeps the value from the last pass.
                        file = datos.FileWH.GetDownloadsPath() + "OrdenDeCompraPorVariasObras" + ordenDeCompra.Clave + ".xlsx";

                        result = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(
                            datos.FileWH.GetDownloadsPath(),
                            workbook,
                            proveedor1, file, ordenDeCompra);
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }
            else
            {
                // When Calcula returns true for the order's project, ratings are recomputed and
                // the supplier is inserted or updated by key and saved on the local context.
                if (proveedor.Calcula(ordenDeCompra.ProyectoId))
                {
                    proveedor.CalculaRatings();
                    datos.Proveedores.AddOrUpdate(proveedor);
                    datos.SaveChanges();
                }

                ordenDeCompra.FixProyectos();

                // The comparison is exact and case-sensitive, so any other ExcelFormat, null
                // included, takes the GeneraTablaObra branch; both calls need
                // ordenDeCompra.Proyecto loaded for its Clave.
                if (parametro.ExcelFormat == "Proveedor")
                {
                    result = Compras.ServicioSerializar.Serializar.GeneraTablaDevExpress(ordenDeCompra.Proyecto.Clave, datos.FileWH.GetPath(), datos.FileWH.GetDownloadsPath(), proveedor, ordenDeCompra);
                }
                else
                {
                    result = Compras.ServicioSerializar.Serializar.GeneraTablaObra(ordenDeCompra.Proyecto.Clave, datos.FileWH.GetPath(), datos.FileWH.GetDownloadsPath(), proveedor, ordenDeCompra);
                }
            }

            return result;
        }
  
        /// <summary>
        /// Finds an order by Clave with project and supplier loaded; null when no order has that
        /// Clave.
        /// </summary>
        private OrdenDeCompra GetOrdenDeCompra(string clave)
        {
            return datos.OrdenDeCompra.Where(x => x.Clave == clave)
                .Include(f => f.Proyecto)
                .Include(f => f.Proveedor)
                .FirstOrDefault();
        }

        public void EnviaCotizacionPorEmail(string clave)
        {
            Datos datos = new Datos();
            OrdenDeCompra ordenC = GetOrdenDeCompra(clave);
        }

    }
}
