/*
 * Two controllers live here. CreaComparativoController loads the order for ItemApplication,
 * recomputes the requisition total and the delivery value, and saves and commits them. It then
 * asks the user whether to create or update quotations and, depending on the answer, re-evaluates
 * price flags in Precios.json or writes supplier data for each order line into it. Last, it can
 * refresh that file with the latest quotation details of the assigned lines.
 * CreaCorporativoController hands its Modelo's requisition to AddCotizacionCorporativaController.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.Domain.Enums;
using Compras.Domain.Queries;
using Compras.Domain.Repositories;
using Compras.ServicioSerializar;

namespace Controllers.AddEdit
{
    public class CreaComparativoController : AddEditController
    {
        /// <summary>
        /// Copies supplier, currency, date, exchange rate and price data from a quotation onto a
        /// dynamic Precios.json record. Fields not set here, such as Aplica, keep whatever the
        /// record already held.
        /// </summary>
        private void AddFields(dynamic dato, string clave, Cotizacion cotizacion)
        {
            dato.NoCotizacion = cotizacion.Proveedor.NoCliente;
            dato.NombreLocal = cotizacion.Proveedor.NombreComercil;
            dato.DiasEntrega = cotizacion.Proveedor.Lt;
            dato.CondContado = cotizacion.Proveedor.CveCondContado;
            dato.CondCredito = cotizacion.Proveedor.CveCondCredito;
            dato.Moneda = cotizacion.Moneda;
            dato.FechaCotizacion = cotizacion.FechaCotizacion;
            // The price comes from the quotation detail with the same key. Two details with that
            // key make SingleOrDefault throw, and none makes the Precio access throw.
            dato.Precio = cotizacion.DetalleCotizacion.SingleOrDefault(p => p.Clave == clave).Precio;
            dato.Tc = cotizacion.TipoDeCambio;
        }

        public void CreaComparativo(TipoComparativo tipoComparativo)
        {
            // Kept in requisicionEntity so every later step works on this same loaded order.
            requisicionEntity = Db.getOrderByNo(this.ItemApplication);
            // The predicate accepts every row, so the first RequisicionDireccion found is used.
            // With none, the method returns before anything is saved.
            var requisicionDireccion = Repository<RequisicionDireccion>(x => true).FirstOrDefault() as RequisicionDireccion;
            if (requisicionDireccion == null)
                return;

            var total = CalculaTotal.DeOrderCompras(requisicionEntity);

            var requisicion = requisicionEntity?.Requisicion;
            requisicion.Total = total;
            requisicionDireccion.ConspEnt = CalculaConespEntrega(requisicionEntity);
            
            // The total and delivery value are saved before the corporate requisition update runs
            // on the same requisicion object, and Commit follows only after that update.
            Save();
            var actualizaRequisicionCorporativa = new ActualizaRequisicionCorporativaController();
            actualizaRequisicionCorporativa.ItemApplication = requisicion;
            actualizaRequisicionCorporativa.ActualizaRequisicion();
            
            Commit();

            //Limpiar Cache
            Db.Dispose();

            // Only "Cancel", "Create" and "Update" are handled. Any other answer skips both
            // branches and goes on to the quotation refresh question.
            var opcion = MessageActualiza.QuestionCreateOrUpdate(Alias, "Cotizaciones");

            if (opcion == "Cancel")
            {
                MessageActualiza.InfoMessage("Proceso de actualización cancelado");
                return;
            }

            var detalle = requisicion.DetalleRequisicion;
            if (opcion == "Create")
            {
                // Prices are re-evaluated only for a winning comparative, and only when the price
                // flag type exists and the comparative carries that flag.
                if (tipoComparativo == TipoComparativo.Ganadora)
                {
                    if (Db.ExisteTipoRevisionBandera((int) TipoRevisionBanderas.AplicaPrecio) &&
                        StaticFuncions.HaveBanderaComparativo((int) TipoRevisionBanderas.AplicaPrecio))
                    {
                        // Each detail line is matched to a JSON entry by key. Lines without an
                        // entry are left alone, and duplicate keys in the file make
                        // SingleOrDefault throw.
                        var precios = GetJson.LoadJson(PathSeguridad + @"\Json\Precios.json");
                        foreach (var item in detalle)
                        {
                            dynamic objeto = precios.SingleOrDefault(p => p.Clave == item.Clave);
                            if (objeto == null)
                                continue;
                            var precio = item.CalculaPrecioAEvaluar();
                            // Aplica becomes true when the price falls outside the mayor/menor
                            // range, fails the purchase-order check, or was already 2 (a true or
                            // false written by an earlier run counts as 1 or 0). Before comparing,
                            // every value is rounded to two decimals through "0.##", so 12.345
                            // becomes 12.35.
                            objeto.Aplica =
                                !CalculaRevision.AplicaBanderaPrecios(
                                    decimal.Parse(precio.ToString("0.##")),
                                    decimal.Parse(objeto.mayor.ToString("0.##")),
                                    decimal.Parse(objeto.menor.ToString("0.##"))) ||
                                !CalculaRevision.AplicaBanderaPrecioOCompra(requisicionEntity.OrdenDeCompra,
                                    decimal.Parse(precio.ToString("0.##"))) || Convert.ToInt32(objeto.Aplica) == 2;
                        }

                        // If the write fails, the error is shown and the method ends, so the
                        // refresh question is never asked.
                        try
                        {
                            GetJson.GuardaJson(PathSeguridad + @"\Json\Precios.json", precios);
                        }
                        catch (Exception e)
                        {
                            MessageActualiza.ErrorMessage(e.Message);
                            return;
                        }
                    }
                }
                else
                {
                    // Other comparative types let the requisition check its own price flags
                    // against the detail lines. A message appears only when that check returns
                    // one.
                    var mensaje = requisicionEntity.Requisicion.AplicaBanderaPrecios(detalle);
                    if (mensaje != null)
                        MessageActualiza.InfoMessage(mensaje.mensaje);
                }
            }
            else if (opcion == "Update")
            {
                // The update path records supplier data for order lines instead of evaluating
                // flags.
                List<dynamic> precios = GetJson.LoadJson(PathSeguridad + @"\Json\Precios.json");
                foreach (var detalleOrden in requisicionEntity.DetallesOrden)
                {
                    // A line with no assigned quotation has no supplier data to record.
                    if (detalleOrden.CotizacionEntity?.Cotizacion == null)
                        continue;
                    dynamic dato;
                    // A key not yet in the file gets a new record holding only Clave, which
                    // AddFields then fills in. An existing record is updated in place.
                    if (precios.SingleOrDefault(p => p.Clave == detalleOrden.Clave) == null)
                    {
                        dato = new ExpandoObject();
                        dato.Clave = detalleOrden.Clave;
                        precios.Add(dato);
                    }
                    else
                        dato = precios.SingleOrDefault(p => p.Clave == detalleOrden.Clave);

                    // Every other order line is written with the supplier data of its assigned
                    // quotation.
                    AddFields(dato, detalleOrden.Clave, detalleOrden.CotizacionEntity?.Cotizacion);
                }

                try
                {
                    GetJson.GuardaJson(PathSeguridad + @"\Json\Precios.json", precios);
                }
                catch (Exception e)
                {
                    MessageActualiza.ErrorMessage(e.Message);
                    return;
                }
            }

            // Pairs each assigned line ("S") with its quotation. This is captured before the
            // follow-up question, from the same detail list used above.
            var detallesCotizaciones =
                detalle.Where(p => p.Asignada == "S")
                    .Select(p => new {Clave = p.Clave, Cotizacion = p.CotizacionEntity.Cotizacion})
                    .ToList();

            // Any answer but "Yes" ends the method without the completion message.
            var otraOrden = MessageActualiza.QuestionSiNo("Desea actualizar cotizaciones de otra Req");
            if (otraOrden != "Yes")
                return;

            // The file is read again here, so it includes whatever the branches above just saved.
            List<dynamic> preciosExt = GetJson.LoadJson(PathSeguridad + @"\Json\Precios.json");
            foreach (var cotizacion in detallesCotizaciones)
            {
                dynamic datos;
                // The repository narrows rows to the quotation's number, leaving out those with
                // status "C" and motivo "Solicito cambio". The key filter then runs in memory on
                // the materialized list.
                var detallesCot = Repository<DetalleCotizacion>(p =>
                        p.Cotizacion == cotizacion.Cotizacion.Cotizacion &&
                        !(p.Estatus == "C" && p.Motivo == "Solicito cambio")).ToList()
                    .Where(p =>
                        p.Clave == cotizacion.Clave)
                    .ToList();

                // Takes the most recent movement for the key. If two rows share that date, the
                // first one found is used; a key with no such movement is skipped.
                if (!detallesCot.Any())
                    continue;
                var fechaMax = detallesCot.Max(p => p.FechaMov);
                var detalleMax = detallesCot.FirstOrDefault(p => p.FechaMov == fechaMax);
                if (preciosExt.SingleOrDefault(p => p.Clave == detalleMax.Clave) == null)
                {
                    datos = new ExpandoObject();
                    datos.Clave = detalleMax.Clave;
                    preciosExt.Add(datos);
                }
                else
                    datos = preciosExt.SingleOrDefault(p => p.Clave == detalleMax.Clave);

                // detalleMax only supplies the key. The fields written still come from the paired
                // quotation's own details for that key.
                AddFields(datos, detalleMax.Clave, cotizacion.Cotizacion);
            }

            // The completion message appears only when this final write succeeds.
            try
            {
                GetJson.GuardaJson(PathSeguridad + @"\Json\Precios.json", preciosExt);
            }
            catch (Exception e)
            {
                MessageActualiza.ErrorMessage(e.Message);
                return;
            }

            MessageActualiza.InfoMessage("Proceso terminado");
        }

        /// <summary>
        /// The inherited lookup, help and item save/update hooks do nothing in this controller, and
        /// ExisteClave always reports no match.
        /// </summary>
        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        public override void Help()
        {
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
        }

        public void AddItemDetalle()
        {
        }
    }

    public class CreaCorporativoController : AddEditController
    {
        /// <summary>
        /// Must be set before CreaCorporativo runs, because its requisition is read there without a
        /// null check.
        /// </summary>
        public ModeloRequisicionCorporativa Modelo;

        public void AddItemDetalle()
        {
        }

        public void CreaCorporativo()
        {
            // The child controller gets this controller's Alias and receives null as the second
            // argument of CreaCotizaciones.
            var addCotizaciones = new AddCotizacionCorporativaController
            {
                Alias = Alias
            };
            addCotizaciones.CreaCotizaciones(Modelo.RequisicionCorporativa.Requisicion, null);
        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        public override void Help()
        {
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
        }
    }
}
