/*
 * Writes warehouse movements that come from purchase orders and from manual exits, using the
 * shared SqlContext and the warehouses in Globals. GuardaMovimientosOrdenados turns each line of a
 * delivered purchase order into an entry movement (DetalleAlmacen). It creates that movement, or
 * updates the one already tied to the line's UUID, and then reactivates inactive movements of the
 * same input for that order. GuardaMovimientosDeSalida deletes manual-exit details and warehouses
 * that the given exit list no longer refers to. AddItemDetalle and RemoveItemDetalle save or
 * delete one detail, and RemoveItemDetalle may also delete the header in Globals.AlmacenActual;
 * the remaining overrides do nothing.
 */
using Compras.Domain.Entities;
using Compras.Domain.Model;
using Compras.Seguridad;
using Controllers.Catalogos;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Controllers.AddEdit
{
    public class AddEditAlmacenController : AddEditController
    {
        /// <summary>
        /// Nothing is written unless the order is delivered (EsEntregado). Order lines are handled
        /// in ascending FkInsumoId order, and each line is either created or updated, so running
        /// the method again for the same order updates movements instead of duplicating them.
        /// Mensaje is overwritten for each line, so it ends up holding only the last save or update
        /// result.
        /// </summary>
        public void GuardaMovimientosOrdenados(OrdenDeCompra ordenDeCompra, Requisicion requisicion)
        {
            // Warehouses of type SemiProductos are left out, so a variable-price line whose origin
            // warehouse is one of them gets no movement; this list is read only in the
            // variable-price branch.
            List<Almacen> almacenes = Globals.Almacenes.Where(x => x.TipoArea != TipoArea.SemiProductos).ToList();
            //Guarda los movimientos de la orden de compra en los almacenes responsables de esa requisición correspondiente
            if (ordenDeCompra.EsEntregado)
            {
                if (ordenDeCompra.PrecioVariable)
                {
                    #region precio variable
                    // The grouped-requisition path runs only when the order has a parent
                    // requisition and some movement already carries the same
                    // OrdenDeCompraIdRelacionado; otherwise a variable-price order falls through
                    // to the standard loop below.
                    if (ordenDeCompra.RequisicionPadreId.HasValue && SqlContext.Movimientos.Any(x => x.OrdenDeCompraIdRelacionado == ordenDeCompra.OrdenDeCompraIdRelacionado))
                    {
                        // The requisition is read from the database by the order's
                        // FkRequisicionId, and the grouped details below are built against this
                        // loaded copy.
                        Requisicion requisicionBD = SqlContext.Requisiciones.FirstOrDefault(x => x.ApplicationId == ordenDeCompra.FkRequisicionId);

                        foreach (DetalleOrdenDeCompra detalleOrdenDeCompra in ordenDeCompra.Detalles.OrderBy(x => x.FkInsumoId))
                        {
                            // The grouped detail for this order line supplies the input, amount,
                            // unit price and origin warehouse used for the movement.
                            DetalleRequisicionAgrupada reqAgrupada = DetalleRequisicionAgrupada.Get(requisicionBD, detalleOrdenDeCompra);
                            Almacen almacenModelo = almacenes.FirstOrDefault(x => x.ApplicationId == reqAgrupada.FkAlmacenOrigenId);

                            if (almacenModelo != null)
                            {
                                // An existing movement matches on the order line's UUID, the
                                // OrdenCompra movement type and the input; only the first match is
                                // updated.
                                DetalleAlmacen detalleMovimiento = SqlContext.DetallesAlmacen.FirstOrDefault(p => p.UUIDOrdenDeCompra.Equals(detalleOrdenDeCompra.UUIDOrdenDeCompra) && p.TipoMovimiento.Equals(TipoMovimiento.OrdenCompra) && p.FkInsumoId == reqAgrupada.FkInsumoId);
                                DetalleAlmacen detalleAlmacen;

                                if (detalleMovimiento == null)
                                {
                                    // Quantity is derived from amount over unit price, e.g.
                                    // Importe 250 at PrecioUnitario 12.5 gives 20, and a zero
                                    // price gives 0 instead of dividing by zero; a positive
                                    // RelacionDolarEspecial divides the price, e.g. 12.5 / 2.5 =
                                    // 5.
                                    detalleAlmacen = new DetalleAlmacen()
                                    {
                                        FkInsumoId = reqAgrupada.FkInsumoId,
                                        Cantidad = reqAgrupada.PrecioUnitario != 0 ? reqAgrupada.Importe / reqAgrupada.PrecioUnitario : 0,
                                        Tipo = TipoMovimientoAlmacen.Entrada,
                                        FkOrdenDeCompraEquivalenteId = ordenDeCompra.ApplicationId,
                                        OrdenDeCompraIdRelacionado = ordenDeCompra.OrdenDeCompraIdRelacionado,
                                        UUIDOrdenDeCompra = detalleOrdenDeCompra.UUIDOrdenDeCompra,
                                        TipoMovimiento = TipoMovimiento.OrdenCompra,
                                        EsAutomatico = ordenDeCompra.EsAutomatico,
                                        PrecioUnitario = ordenDeCompra.RelacionDolarEspecial > 0 ? reqAgrupada.PrecioUnitario / ordenDeCompra.RelacionDolarEspecial : reqAgrupada.PrecioUnitario,
                                        EstadoConciliacion = EstadoConciliacion.NoConciliado
                                    };

                                    SqlContext.DetallesAlmacen.Add(detalleAlmacen);
                                    // SaveChanges runs before the UUID is built because the UUID
                                    // is derived from the ApplicationId that the database assigns
                                    // on insert.
                                    SqlContext.SaveChanges();
                                    detalleAlmacen.UUIDMovimiento = SecurityHelper.GenerarUUID(detalleAlmacen.ApplicationId);
                                    Mensaje = DatabaseException.GetMessageById(detalleAlmacen.Guardar());
                                }
                                else
                                {
                                    // The update path leaves TipoMovimiento and EstadoConciliacion
                                    // as stored, so an existing reconciliation state is kept.
                                    detalleAlmacen = detalleMovimiento;

                                    detalleAlmacen.FkInsumoId = reqAgrupada.FkInsumoId;
                                    detalleAlmacen.Cantidad = reqAgrupada.PrecioUnitario != 0 ? reqAgrupada.Importe / reqAgrupada.PrecioUnitario : 0;
                                    detalleAlmacen.Tipo = TipoMovimientoAlmacen.Entrada;
                                    detalleAlmacen.FkOrdenDeCompraEquivalenteId = ordenDeCompra.ApplicationId;
                                    detalleAlmacen.OrdenDeCompraIdRelacionado = ordenDeCompra.OrdenDeCompraIdRelacionado;
                                    detalleAlmacen.UUIDOrdenDeCompra = detalleOrdenDeCompra.UUIDOrdenDeCompra;
                                    detalleAlmacen.EsAutomatico = ordenDeCompra.EsAutomatico;
                                    detalleAlmacen.PrecioUnitario = ordenDeCompra.RelacionDolarEspecial > 0 ? reqAgrupada.PrecioUnitario / ordenDeCompra.RelacionDolarEspecial : reqAgrupada.PrecioUnitario;

                                    Mensaje = DatabaseException.GetMessageById(detalleAlmacen.Modificar());
                                }

                                // After each line, inactive movements of the same input that point
                                // to this order are switched back to Activo and saved one by one.
                                List<DetalleAlmacen> movimientosRelacionados = SqlContext.DetallesAlmacen.Where(x => x.FkInsumoId == detalleAlmacen.FkInsumoId && x.Estatus == EstatusInsumosBase.Inactivo && x.FkOrdenDeCompraEquivalenteId == ordenDeCompra.ApplicationId).ToList();

                                foreach (DetalleAlmacen movimiento in movimientosRelacionados)
                                {
                                    movimiento.Estatus = EstatusInsumosBase.Activo;
                                    movimiento.Modificar();
                                }
                            }
                        }

                        // Returning here keeps the standard loop below from writing a second
                        // movement for the same lines.
                        return;
                    }
                    #endregion
                }

                // Standard path: quantity is the line quantity times UnidadEquivalente when that
                // factor is positive, e.g. 3 boxes × 12 = 36 units; otherwise the raw quantity is
                // used. Price conversion and the create-or-update rule are the same as in the
                // variable-price branch.
                foreach (DetalleOrdenDeCompra detalleOrdenDeCompra in ordenDeCompra.Detalles.OrderBy(x => x.FkInsumoId))
                {
                    DetalleAlmacen detalleMovimiento = SqlContext.DetallesAlmacen.FirstOrDefault(p => p.UUIDOrdenDeCompra.Equals(detalleOrdenDeCompra.UUIDOrdenDeCompra) && p.TipoMovimiento.Equals(TipoMovimiento.OrdenCompra) && p.FkInsumoId == detalleOrdenDeCompra.FkInsumoId);
                    DetalleAlmacen detalleAlmacen;

                    if (detalleMovimiento == null)
                    {
                        detalleAlmacen = new DetalleAlmacen()
                        {
                            FkInsumoId = detalleOrdenDeCompra.FkInsumoId,
                            Cantidad = detalleOrdenDeCompra.UnidadEquivalente > 0 ? detalleOrdenDeCompra.Cantidad * detalleOrdenDeCompra.UnidadEquivalente : detalleOrdenDeCompra.Cantidad,
                            Tipo = TipoMovimientoAlmacen.Entrada,
                            FkOrdenDeCompraEquivalenteId = ordenDeCompra.ApplicationId,
                            UUIDOrdenDeCompra = detalleOrdenDeCompra.UUIDOrdenDeCompra,
                            TipoMovimiento = TipoMovimiento.OrdenCompra,
                            EsAutomatico = ordenDeCompra.EsAutomatico,
                            PrecioUnitario = ordenDeCompra.RelacionDolarEspecial > 0 ? detalleOrdenDeCompra.PrecioUnitario / ordenDeCompra.RelacionDolarEspecial : detalleOrdenDeCompra.PrecioUnitario,
                            EstadoConciliacion = EstadoConciliacion.NoConciliado,
                            OrdenDeCompraIdRelacionado = ordenDeCompra.OrdenDeCompraIdRelacionado
                        };

                        SqlContext.DetallesAlmacen.Add(detalleAlmacen);
                        // Saving first gives the new row its ApplicationId, which GenerarUUID
                        // needs before Guardar stores the UUID.
                        SqlContext.SaveChanges();
                        detalleAlmacen.UUIDMovimiento = SecurityHelper.GenerarUUID(detalleAlmacen.ApplicationId);
                        Mensaje = DatabaseException.GetMessageById(detalleAlmacen.Guardar());
                    }
                    else
                    {
                        detalleAlmacen = detalleMovimiento;

                        detalleAlmacen.FkInsumoId = detalleOrdenDeCompra.FkInsumoId;
                        detalleAlmacen.Cantidad = detalleOrdenDeCompra.UnidadEquivalente > 0 ? detalleOrdenDeCompra.Cantidad * detalleOrdenDeCompra.UnidadEquivalente : detalleOrdenDeCompra.Cantidad;
                        detalleAlmacen.Tipo = TipoMovimientoAlmacen.Entrada;
                        detalleAlmacen.FkOrdenDeCompraEquivalenteId = ordenDeCompra.ApplicationId;
                        detalleAlmacen.OrdenDeCompraIdRelacionado = ordenDeCompra.OrdenDeCompraIdRelacionado;
                        detalleAlmacen.EsAutomatico = ordenDeCompra.EsAutomatico;
                        detalleAlmacen.UUIDOrdenDeCompra = detalleOrdenDeCompra.UUIDOrdenDeCompra;
                        detalleAlmacen.PrecioUnitario = ordenDeCompra.RelacionDolarEspecial > 0 ? detalleOrdenDeCompra.PrecioUnitario / ordenDeCompra.RelacionDolarEspecial : detalleOrdenDeCompra.PrecioUnitario;

                        Mensaje = DatabaseException.GetMessageById(detalleAlmacen.Modificar());
                    }

                    // Inactive movements of this input for this order are reactivated once the
                    // line is written, as in the variable-price branch.
                    List<DetalleAlmacen> movimientosRelacionados = SqlContext.DetallesAlmacen.Where(x => x.FkInsumoId == detalleAlmacen.FkInsumoId && x.Estatus == EstatusInsumosBase.Inactivo && x.FkOrdenDeCompraEquivalenteId == ordenDeCompra.ApplicationId).ToList();

                    foreach (DetalleAlmacen movimiento in movimientosRelacionados)
                    {
                        movimiento.Estatus = EstatusInsumosBase.Activo;
                        movimiento.Modificar();
                    }
                }
            }
        }

        /// <summary>
        /// Both scans only collect items, and deletion starts after both finish, so the scans see
        /// the state from before any delete. With an empty list, every manual-exit detail is
        /// deleted, along with every warehouse that has one.
        /// </summary>
        public void GuardaMovimientosDeSalida(List<MovimientoDeAlmacen> salidas)
        {
            List<DetalleAlmacen> detallesBorrar = new List<DetalleAlmacen>();
            List<Almacen> almacenesBorrar = new List<Almacen>();

            foreach (DetalleAlmacen detalleMovimiento in Globals.Almacenes.SelectMany(x => x.RegistrosAlmacen))
            {
                // Only details of type SalidaManual are candidates; details with no type or
                // another type are always kept.
                if (!detalleMovimiento.TipoMovimiento.HasValue || !((TipoMovimiento)detalleMovimiento.TipoMovimiento).Equals(TipoMovimiento.SalidaManual))
                    continue;

                // A manual exit survives while some exit in the list has an ApplicationId equal to
                // its FkMovimientoId.
                if (salidas.Any(x => x.ApplicationId.Equals(detalleMovimiento.FkMovimientoId)))
                    continue;

                detallesBorrar.Add(detalleMovimiento);
            }

            // A warehouse that holds a manual-exit detail is kept while some exit names it as
            // origin or destination; otherwise it is deleted.
            foreach (Almacen almacen in Globals.Almacenes.Where(x => x.DetallesAlmacen.Any(z => z.TipoMovimiento.HasValue && ((TipoMovimiento)z.TipoMovimiento).Equals(TipoMovimiento.SalidaManual))))
            {
                if (salidas.Any(x => x.FkAlmacenOrigenId.Equals(almacen.ApplicationId)) || salidas.Any(x => x.FkAlmacenDestinoId.Equals(almacen.ApplicationId)))
                    continue;

                almacenesBorrar.Add(almacen);
            }
            foreach (var det in detallesBorrar)
            {
                det.Eliminar();
            }
            foreach (var almacen in almacenesBorrar)
            {
                almacen.Eliminar();
            }
        }

        /// <summary>
        /// Key lookup, saving, updating and seeding do nothing here, because movements are written
        /// through the methods above.
        /// </summary>
        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
            return;
        }

        public override List<ItemApplication> Seed()
        {
            return null;
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
            return;
        }

        /// <summary>
        /// Item-level values are computed and the record saved, so the database assigns the
        /// ApplicationId its UUID is then built from; the returned key identifies the row in the
        /// detail list.
        /// </summary>
        public override string AddItemDetalle(ItemApplication itemApplication)
        {
            _ = ((Almacen)itemApplication).CalcularValorItemsAdicionales();
            itemApplication.Guardar();
            itemApplication.UUIDMovimiento = SecurityHelper.GenerarUUID(itemApplication.ApplicationId);
            // A second write is needed because the UUID can only be built after Guardar has
            // assigned the ApplicationId.
            itemApplication.Modificar();
            return ((Almacen)itemApplication).ClaveFormatoSistema;
        }

        public override void RemoveItemDetalle(string clave)
        {
            // When several details share the UUID, the most recently created one is deleted; if
            // none matches, nothing changes.
            DetalleAlmacen detalleAlmacen = SqlContext.DetallesAlmacen.Where(p => p.UUIDMovimiento.Equals(clave)).OrderByDescending(x => x.fechaCreacion).FirstOrDefault();

            if (detalleAlmacen is null)
                return;

            // The detail is deleted before the check below, which compares against its
            // ApplicationId to ignore it.
            detalleAlmacen.Eliminar();

            if (Globals.AlmacenActual.DetallesAlmacen.Any(p => p.EsAutomatico || p.ApplicationId != detalleAlmacen.ApplicationId)) //Esto es porque hay transferencias que no tienen derivados y se necesita conservar la cabecera.
                return;

            // The current warehouse header is deleted only when it holds no automatic detail and
            // none of its other details is left.
            Globals.AlmacenActual.Eliminar();
        }
    }
}
