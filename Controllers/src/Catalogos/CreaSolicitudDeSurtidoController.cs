/*
 * Builds a supply request (SolicitudDeSurtido) from a purchase order. SetDatos is the entry point:
 * it creates the request and fills its project and responsible person, then merges in quantities
 * already asked for by earlier requests of the same project and obra (CalculaAcumulados).
 * SetDetalle then spreads each order line's quantity over the grouped requisitions that still have
 * quantity available, adding requisitions and order links through AgregaRequisicion, and hands the
 * request to BuildInstruccionAdd. The working request, its list and the order live in fields
 * shared by these methods, so they must run in that order on one instance. GetSolicitudesDeSurtido
 * and GetSolicitudDeSurtido read existing requests of an order instead.
 */
using AddEdit;
using AddEdit.DetailAddEdit;
using Compras.Domain;
using Compras.Domain.Entities;
using Controllers.AddEdit;
using Post;
using Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Controllers.Catalogos
{
    /// <summary>
    /// CreaSolicitudDeSurtidoController.
    /// </summary>
    public class CreaSolicitudDeSurtidoController : CatalogoController
    {
        #region Variables
        /// <summary>
        /// Project claves parsed from the obra clave in AsignaObraPorClave; they filter the project
        /// query.
        /// </summary>
        private List<string> obrasClave;
        /// <summary>
        /// Active projects whose clave is in obrasClave, loaded by AsignaObraPorClave.
        /// </summary>
        private IEnumerable<Proyecto> obras;
        /// <summary>
        /// Request being built; AsignaDetalle sets it to the first entry of solicitudesDeSurtido,
        /// and every later step writes into it.
        /// </summary>
        private SolicitudDeSurtido solicitudDeSurtido;
        /// <summary>
        /// Recreated by SetDatos to hold the one new request; AsignaDetalle and SetDetalle read its
        /// first entry.
        /// </summary>
        private List<SolicitudDeSurtido> solicitudesDeSurtido;
        private SolicitudDeSurtidoViewModel Modelo;
        /// <summary>
        /// Purchase order given to SetDatos; SetDetalle links it to the request, and
        /// AgregaRequisicion reads its lines and copies its data into order links.
        /// </summary>
        private OrdenDeCompra OrdenDeCompra { get; set; }
        private OrdenDeCompra tw;
        private AddEditProveedorController addEditProveedorController;
        #endregion Variables

        #region ObtieneDatosEntities
        /// <summary>
        /// GetSolicitudesDeSurtido
        /// </summary>
        /// <param name="orden">orden.</param>
        /// <returns>retorna SolicitudDeSurtido.</returns>
        public List<SolicitudDeSurtido> GetSolicitudesDeSurtido(OrdenDeCompra orden)
        {
            // Requests already attached to the order; a null list makes the method return null
            // rather than an empty list.
            List<SolicitudDeSurtido> solicitudesDeSurtido = orden.SolicitudDeSurtido;
            if (solicitudesDeSurtido != null)
            {
                List<SolicitudDeSurtido> listaSolicitudesDeSurtido = new List<SolicitudDeSurtido>();
                foreach (SolicitudDeSurtido solicitudDeSurtido in solicitudesDeSurtido)
                {
                    // Acumulados is queried with the project clave and the clave of the project's
                    // first Detalle, so a project with an empty Detalle throws here.
                    List<OrdenDeCompra> ordenesDeCompra = solicitudDeSurtido.
                    Acumulados(solicitudDeSurtido.Proyecto.Clave, solicitudDeSurtido.Proyecto.Detalle.First().Clave);

                    // Requests for which Acumulados yields nothing are dropped from the result;
                    // the others get those orders appended to their own OrdenDeCompra list, so the
                    // order's request objects are changed in place.
                    if (Valida.IsNotNullOrEmpty(ordenesDeCompra))
                    {
                        solicitudDeSurtido.OrdenDeCompra.AddRange(ordenesDeCompra);
                        listaSolicitudesDeSurtido.Add(solicitudDeSurtido);
                    }
                }
                return listaSolicitudesDeSurtido;
            }
            return null;
        }

        /// <summary>
        /// GetSolicitudDeSurtido.
        /// </summary>
        /// <param name="orden">orden.</param>
        /// <returns>retorna solicitud de surtido.</returns>
        public SolicitudDeSurtido GetSolicitudDeSurtido(OrdenDeCompra orden)
        {
            // Only the first request of the order is considered; FirstOrDefault gives null when
            // the order has none.
            SolicitudDeSurtido solicitudDeSurtido = orden.SolicitudDeSurtido.FirstOrDefault();
            if (solicitudDeSurtido != null)
            {
                List<OrdenDeCompra> ordenesDeCompra = solicitudDeSurtido.Acumulados(solicitudDeSurtido.Proyecto.Clave, solicitudDeSurtido.Proyecto.Detalle.First().Clave);

                // Null is returned both when the order has no request and when its first request
                // has no accumulated orders.
                if (Valida.IsNotNullOrEmpty(ordenesDeCompra))
                {
                    solicitudDeSurtido.OrdenDeCompra.AddRange(ordenesDeCompra);
                    return solicitudDeSurtido;
                }
            }
            return null;
        }

        /// <summary>
        /// AsignaObraPorClave.
        /// </summary>
        /// <param name="claveObra">claveObra.</param>
        /// <param name="obras">obras.</param>
        private void AsignaObraPorClave(string claveObra, IEnumerable<Proyecto> obras)
        {
            // The obra clave is passed as a one-element list to BuildList.GetElementsFromString,
            // and the result becomes the set of claves used to pick active projects.
            this.obrasClave = Service.BuildList.GetElementsFromString(new List<string> { claveObra });
            this.obras = this.repository.ObtieneEntidad<Proyecto>(this.context, f => f.Activo == true && this.obrasClave.Contains(f.Clave));
        }

        /// <summary>
        /// AsignaDetalle.
        /// </summary>
        /// <param name="proyecto">proyecto.</param>
        private void AsignaDetalle(Proyecto proyecto)
        {
            // The responsible person is the active Responsable whose Nomina matches the current
            // user's; it is null when none matches.
            Responsable responsable = this.repository.ObtieneEntidad<Responsable>(this.context, f => f.Activo == true && f.Nomina == this.usuario.Nomina).FirstOrDefault();

            // Order links of the first request are cleared before it becomes the working request,
            // so it starts without links to any order.
            this.solicitudesDeSurtido.First().OrdenDeCompra.Clear();
            this.solicitudDeSurtido = this.solicitudesDeSurtido.First();

            this.solicitudDeSurtido.Proyecto = proyecto;
            this.solicitudDeSurtido.Responsable = responsable;
        }

        /// <summary>
        /// GetRecursos
        /// </summary>
        /// <param name="guidsRecs">guidsRecs.</param>
        /// <returns>retorna recursos.</returns>
        private IEnumerable<Insumo> GetRecursos(Guid[] guidsRecs)
        {
            return this.repository.ObtieneEntidadSinDelete<Insumo>(this.context, f => f.Activo == true && guidsRecs.Contains(f.InsumoGuid));
        }

        /// <summary>
        /// SetDetalle.
        /// </summary>
        /// <param name="detallesOrdenDeCompra">detallesOrdenDeCompra.</param>
        /// <param name="requisicionMaestra">requisicionMaestra.</param>
        /// <param name="requisicionesAgrupadas">requisicionesAgrupadas.</param>
        public void SetDetalle(BindingList<DetalleOrdenDeCompra> detallesOrdenDeCompra, Requisicion requisicionMaestra, List<Requisicion> requisicionesAgrupadas)
        {
            // Only order lines with a non-empty MovimientoGuid take part; their insumo guids
            // choose which insumos are spread over requisitions, and lines of other insumos get no
            // request detail.
            Guid[] guidRecs = detallesOrdenDeCompra.Where(x => !x.MovimientoGuid.Equals(null) &&
            !x.MovimientoGuid.Equals(Guid.Empty)).Select(x => x.InsumoGuid).ToArray();

            IEnumerable<Insumo> insumos = this.GetRecursos(guidRecs);

            /// En este momento tengo los insumos, me resta venir a acotar la cantidad para esa solicitud.
            foreach (Insumo insumo in insumos)
            {
                // Order line for this insumo; it exists because the guids came from these lines,
                // and when several lines share one insumo only the first one's Cantidad is used.
                DetalleOrdenDeCompra detalleOrdenDeCompra = detallesOrdenDeCompra.First(DT => DT.InsumoGuid.Equals(insumo.InsumoGuid));

                List<DetalleRequisicionAgrupada> detallesRequisicion = new List<DetalleRequisicionAgrupada>();

                foreach (Requisicion requisicion in requisicionesAgrupadas)
                {
                    // From each grouped requisition only the first detail of this insumo with
                    // Disponible above zero is taken, so each requisition adds at most one detail
                    // per insumo.
                    DetalleRequisicionAgrupada detalleRequisicionAgrupada = requisicion.DetalleRequisicion
                        .FirstOrDefault(x => x.InsumoGuid.Equals(insumo.InsumoGuid) &&
                                             x.Disponible > 0);

                    if (detalleRequisicionAgrupada != null)
                    {
                        detallesRequisicion.Add(detalleRequisicionAgrupada);
                    }
                }

                // All collected details share this insumo's guid, so the grouping yields at most
                // one group; the Count check skips insumos that no requisition still has
                // available.
                IOrderedEnumerable<IGrouping<Guid, DetalleRequisicionAgrupada>> grupoRequisiciones =
                    detallesRequisicion.GroupBy(x => x.InsumoGuid)
                                       .OrderByDescending(x => x.Sum(y => y.Disponible));

                if (grupoRequisiciones.Count() > 0)
                {
                    foreach (IGrouping<Guid, DetalleRequisicionAgrupada> grupo in grupoRequisiciones)
                    {
                        // Candidates are ordered by Disponible, largest first, so the biggest
                        // requisition balances are used before smaller ones; Folio carries the
                        // detail's RequisicionId, which is later matched against
                        // Requisicion.Clave.
                        var DetallesCantidades = detallesRequisicion.Select(DR => new { Folio = DR.RequisicionId, Cantidad = DR.Disponible }).Where(M => M.Cantidad > 0).OrderByDescending(x => x.Cantidad);
                        Decimal cantidadTotal = DetallesCantidades.Sum(DR => DR.Cantidad);
                        // The amount to place is capped both by what the order line asks for and
                        // by what the requisitions hold: a line of 10 with balances 8 and 6 gives
                        // min(10, 14) = 10.
                        Decimal cantidadRestante = Math.Min(detalleOrdenDeCompra.Cantidad, cantidadTotal);

                        foreach (var mD in DetallesCantidades)
                        {
                            // Requisition whose Clave equals the detail's RequisicionId; First
                            // throws if the grouped list lacks it.
                            Requisicion requisicion = requisicionesAgrupadas.First(x => x.Clave == mD.Folio);

                            DetalleRequisicion detalleRequisicion = requisicion.DetalleRequisicion.
                                                                    First(x => x.InsumoGuid.Equals(insumo.InsumoGuid));

                            // Details already on the request for this insumo and requisition,
                            // including those merged in by CalculaAcumulados, so quantities from
                            // earlier requests count against the requisition's balance.
                            IList<DetalleSolicitudDeSurtido> detallesSolicitudes = this.solicitudDeSurtido.
                                DetalleSolicitudDeSurtido.Where(DSS => DSS.InsumoGuid.Equals(insumo.InsumoGuid) &&
                                                                       DSS.Requisicion.Clave.Equals(detalleRequisicion.RequisicionId) &&
                                                                       DSS.CantidadSolicitada > 0)
                                                         .ToList();
                            // This requisition's share is its balance minus what the request
                            // already holds, capped by what remains; in the 10/8/6 example the
                            // requisition with 8 takes 8, leaving 2, and the one with 6 then takes
                            // min(6, 2) = 2.
                            Decimal cantidadDetalle = Math.Min(detalleRequisicion.Disponible - detallesSolicitudes.Sum(D => D.CantidadSolicitada), cantidadRestante);

                            cantidadRestante -= cantidadDetalle;

                            if (cantidadDetalle > 0)
                            {
                                foreach (DetalleSolicitudDeSurtido detalleSolicitudDeSurtidoAddRequest in detallesSolicitudes)
                                {
                                    // Each existing detail absorbs up to the sum of its linked
                                    // order quantities from cantidadDetalle, and AgregaRequisicion
                                    // links it to this order; only what is left afterwards goes
                                    // into a new detail.
                                    Decimal cantidad = Math.Min(detalleSolicitudDeSurtidoAddRequest.OrdenDeCompra.Sum(D => D.Cantidad), cantidadDetalle);
                                    cantidadDetalle -= cantidad;
                                    this.AgregaRequisicion(this.solicitudDeSurtido, detalleRequisicion.Requisicion, this.OrdenDeCompra, requisicion);
                                }

                                if (cantidadDetalle > 0)
                                {
                                    // The new detail carries the insumo, the leftover quantity and
                                    // the requisition, with the requisition's clave and guid
                                    // copied onto the detail's own fields.
                                    DetalleSolicitudDeSurtido detalleSolicitudDeSurtidoNew = new DetalleSolicitudDeSurtido
                                    {
                                        Insumo = insumo,
                                        CantidadSolicitada = cantidadDetalle,
                                        Requisicion = detalleRequisicion.Requisicion
                                    };
                                    detalleSolicitudDeSurtidoNew.RequisicionClave = detalleRequisicion.Requisicion.Clave;
                                    detalleSolicitudDeSurtidoNew.RequisicionGuid = detalleRequisicion.Requisicion.RequisicionGuid;
                                    // The grouped requisition's date is written onto the
                                    // Requisicion object that the new detail points at.
                                    detalleSolicitudDeSurtidoNew.Requisicion.Fecha = requisicion.Fecha;

                                    // This call adds the requisition to the request (once per
                                    // Clave). It runs before the new detail is added, so that
                                    // detail does not yet get an order link here.
                                    this.AgregaRequisicion(this.solicitudDeSurtido, detalleRequisicion.Requisicion, this.OrdenDeCompra, requisicion);
                                    solicitudDeSurtido.DetalleSolicitudDeSurtido.Add(detalleSolicitudDeSurtidoNew);
                                }
                            }
                        }
                    }
                }
            }

            // A status record with an empty cancel reason and empty remarks is attached to the
            // request before it is passed on.
            SolicitudDeSurtidoNo solicitudDeSurtidoNo = new SolicitudDeSurtidoNo
            {
                MotivoDelCancelado = "",
                Observaciones = ""
            };

            this.solicitudDeSurtido.UsuarioCanceladoID = this.usuario.UsuarioGuid;

            // this.solicitudDeSurtido is the first entry of solicitudesDeSurtido, so this clears
            // the request's own order links and leaves the purchase order added next as its only
            // link.
            if (this.solicitudesDeSurtido.First().OrdenDeCompra.Count() != 0)
            {
                this.solicitudDeSurtido.OrdenDeCompra.Clear();
            }

            this.solicitudDeSurtido.OrdenDeCompra.Add(this.OrdenDeCompra);
            this.solicitudDeSurtido.SolicitudDeSurtidoNo = solicitudDeSurtidoNo;

            // The finished request goes to BuildInstruccionAdd, inherited from CatalogoController.
            this.BuildInstruccionAdd(this.solicitudDeSurtido);
        }

        /// <summary>
        /// CalculaAcumulados
        /// </summary>        
        /// <param name="proyecto">proyecto.</param>
        public void CalculaAcumulados(Proyecto proyecto)
        {
            // Accumulation runs only when the request has a TipoAcumulado; otherwise its details
            // are left as they are.
            if (Valida.IsNotNull(this.solicitudDeSurtido.TipoAcumulado))
            {
                // Candidates are active requests with the same project clave and obra clave whose
                // SolicitudDeSurtidoNo code is NONE.
                List<SolicitudDeSurtido> listaSolicitudes = this.repository.ObtieneEntidad<SolicitudDeSurtido>(
                       this.context, C => C.Proyecto.Clave.Equals(proyecto.Clave) &&
                       C.ClaveObra.Equals(proyecto.Detalle.First().Clave) &&
                       C.Activo == true &&
                       C.SolicitudDeSurtidoNo.SolicitudDeSurtidoNoCode.Equals(SolicitudSurtidaNo.NONE)).ToList();

                // Accumulation stops at the request whose Clave equals the current one, so only
                // requests listed before it add quantities.
                List<Acumulada> acumulados = this.CalculaAcumuladosHasta(listaSolicitudes, this.solicitudDeSurtido.Clave, proyecto.Detalle.First().Clave);

                this.MergeLists(this.solicitudDeSurtido.DetalleSolicitudDeSurtido, acumulados);
            }
        }

        /// <summary>
        /// CalculaAcumuladosHasta.
        /// </summary>
        /// <param name="listaSolicitudes">listaSolicitudes.</param>
        /// <param name="claveFinal">claveFinal.</param>
        /// <param name="claveObra">claveObra.</param>
        /// <returns>retorna Acumulada.</returns>
        private List<Acumulada> CalculaAcumuladosHasta(List<SolicitudDeSurtido> listaSolicitudes, string claveFinal, string claveObra)
        {
            List<Acumulada> acumulados = new List<Acumulada>();

            // Requests are walked in list order and the loop breaks on reaching claveFinal; if no
            // request has that clave, every request in the list is accumulated.
            foreach (SolicitudDeSurtido solicitud in listaSolicitudes)
            {
                if (!solicitud.Clave.Equals(claveFinal))
                {
                    foreach (DetalleSolicitudDeSurtido detalle in solicitud.DetalleSolicitudDeSurtido.Where(p => p.Activo))
                    {
                        // Each active detail becomes one entry whose Disponible is the negated
                        // requested quantity, so summing Disponible later gives minus the total
                        // already requested.
                        acumulados.Add(new Acumulada
                        {
                            RequisicionClave = detalle.Requisicion.Clave,
                            Cantidad = detalle.CantidadSolicitada,
                            Descripcion = detalle.Insumo.Detalle,
                            Clave = detalle.Insumo.Clave,
                            CC = claveObra,
                            CantidadSolicitada = detalle.CantidadSolicitada,
                            Disponible = -Convert.ToDecimal(detalle.CantidadSolicitada),
                            InsumoGuid = detalle.InsumoGuid
                        });
                    }
                }
                else
                {
                    break;
                }
            }

            // Entries are grouped by requisition clave and insumo clave and then summed: two
            // details of 3 and 4 for the same pair give Cantidad 7, CantidadSolicitada 7 and
            // Disponible -7, while the other fields come from the group's first entry.
            return acumulados.GroupBy(detalle => new
            {
                detalle.RequisicionClave,
                detalle.Clave
            })
            .Select(grupo => new Acumulada()
            {
                Disponible = grupo.Sum(d => d.Disponible),
                Clave = grupo.First().Clave,
                InsumoGuid = grupo.First().InsumoGuid,
                CC = grupo.First().CC,
                Descripcion = grupo.First().Descripcion,
                Cantidad = grupo.Sum(d => d.Cantidad),
                RequisicionClave = grupo.First().RequisicionClave,
                CantidadSolicitada = grupo.Sum(x => x.CantidadSolicitada),
                Marca = grupo.First().Marca,
            }).ToList();
        }

        /// <summary>
        /// MergeLists.
        /// </summary>
        /// <param name="detalles">detalles.</param>
        /// <param name="acumulados">acumulados.</param>
        private void MergeLists(BindingList<DetalleSolicitudDeSurtido> detalles, List<Acumulada> acumulados)
        {
            foreach (Acumulada acumulado in acumulados)
            {
                // A detail matches an accumulated entry only when both its insumo clave and its
                // requisition clave agree.
                DetalleSolicitudDeSurtido detalle = detalles.FirstOrDefault(x => x.Insumo.Clave.Equals(acumulado.Clave) &&
                x.RequisicionClave.Equals(acumulado.RequisicionClave));

                if (detalle != null)
                {
                    // A matching detail adds the accumulated quantity on top of its own.
                    detalle.CantidadSolicitada += acumulado.CantidadSolicitada;
                }
                else
                {
                    // Without a match, the insumo and requisition are read from the repository as
                    // active records, and the new detail's quantity is -Disponible, which equals
                    // the summed requested quantity; FirstOrDefault leaves either reference null
                    // when no active record exists.
                    Insumo insumo = this.repository.ObtieneEntidad<Insumo>(this.context, x => x.Activo == true &&
                    x.InsumoGuid.Equals(acumulado.InsumoGuid)).FirstOrDefault();

                    Requisicion requisicion = this.repository.ObtieneEntidad<Requisicion>(this.context, x => x.Activo == true &&
                    x.Clave.Equals(acumulado.RequisicionClave)).FirstOrDefault();

                    detalles.Add(new DetalleSolicitudDeSurtido()
                    {
                        Insumo = insumo,
                        CantidadSolicitada = -acumulado.Disponible,
                        Requisicion = requisicion,
                        RequisicionClave = acumulado.RequisicionClave
                    });
                }
            }
        }
        #endregion ObtieneDatosEntities

        #region SetDatosEquipoTrabajo
        /// <summary>
        /// SetDatos.
        /// </summary>
        /// <param name="ordenCompra">ordenCompra.</param>
        public void SetDatos(OrdenDeCompra ordenCompra)
        {
            // Each call starts a fresh request list holding one new request, plus a new project
            // filled from the order.
            this.solicitudesDeSurtido = new List<SolicitudDeSurtido>();
            SolicitudDeSurtido solicitudDeSurtido = new SolicitudDeSurtido();
            Proyecto proyecto = new Proyecto();

            // The order of calls matters: the project must carry the order's claves before
            // AsignaDatos makes the request current, and CalculaAcumulados must run before
            // SetDetalle so that quantities requested earlier reduce the balances SetDetalle
            // allocates.
            this.AsignaDatosProyectoOrdenDeCompra(proyecto, ordenCompra);
            this.AsignaDatos(solicitudDeSurtido, proyecto, null);
            this.CalculaAcumulados(proyecto);

            this.solicitudDeSurtido.ProveedorDescripcion = ordenCompra.ProveedorDescripcion;

            // The order is stored in the field and marked active; AgregaRequisicion copies this
            // Activo value into each order link.
            this.OrdenDeCompra = ordenCompra;
            this.OrdenDeCompra.Activo = true;
            // Active order lines are copied into a separate BindingList, so clearing the order's
            // own list afterwards does not empty this one.
            BindingList<DetalleOrdenDeCompra> detalleOrdenDeCompra = new BindingList<DetalleOrdenDeCompra>(this.OrdenDeCompra.DetalleOrdenDeCompra.Where(x => x.Activo).ToList());
            if (detalleOrdenDeCompra.Count == 0)
            {
                // An order with no active line is rejected with an exception before any
                // allocation.
                throw new Exception("Orden no contiene detalles.");
            }

            // No master requisition is passed; the order's own Requisicion list is the set of
            // grouped requisitions to draw from.
            this.SetDetalle(detalleOrdenDeCompra, null, ordenCompra.Requisicion);
            // The order's detail list is cleared only after SetDetalle, since AgregaRequisicion
            // finds order lines by insumo in this same list.
            this.OrdenDeCompra.DetalleOrdenDeCompra.Clear();
        }

        /// <summary>
        /// AsignaDatosProyectoOrdenDeCompra.
        /// </summary>
        /// <param name="proyecto">proyecto.</param>
        /// <param name="ordenDeCompra">ordenDeCompra.</param>
        private void AsignaDatosProyectoOrdenDeCompra(Proyecto proyecto, OrdenDeCompra ordenDeCompra)
        {
            // The project takes the order's project clave, and its first Detalle takes the order's
            // ProyectoDetalleClave, which is then used to load the obra.
            proyecto.Clave = ordenDeCompra.ProyectoClave;
            proyecto.Detalle.First().Clave = ordenDeCompra.ProyectoDetalleClave;
            this.AsignaObraPorClave(proyecto.Detalle.First().Clave, this.obras);
        }

        /// <summary>
        /// AsignaDatos.
        /// </summary>
        /// <param name="solicitudDeSurtido">solicitudDeSurtido.</param>
        /// <param name="proyecto">proyecto.</param>
        /// <param name="responsable">responsable.</param>
        private void AsignaDatos(SolicitudDeSurtido solicitudDeSurtido,
        Proyecto proyecto, Responsable responsable)
        {
            // The request is added to the list before AsignaDetalle, which reads the list's first
            // entry; a non-null responsable then overrides the one looked up by Nomina.
            this.solicitudesDeSurtido.Add(solicitudDeSurtido);
            this.AsignaDetalle(proyecto);
            if (Valida.IsNotNull(responsable))
            {
                this.solicitudDeSurtido.Responsable = responsable;
            }
        }
        #endregion SetDatosEquipoTrabajo

        #region VistasVistaPrevia
        /// <summary>
        /// AgregaRequisicion.
        /// </summary>
        /// <param name="solicitudDeSurtido">solicitudDeSurtido.</param>
        /// <param name="requisicion">requisicion.</param>
        /// <param name="ordenDeCompra">ordenDeCompra.</param>
        /// <param name="modeloRequisicion">modeloRequisicion.</param>
        private void AgregaRequisicion(SolicitudDeSurtido solicitudDeSurtido, Requisicion requisicion, OrdenDeCompra ordenDeCompra, Requisicion modeloRequisicion = null)
        {
            // Requisitions are matched on Clave, so a requisition is added to the request at most
            // once.
            Requisicion mRequisicion = solicitudDeSurtido.Requisicion.FirstOrDefault(x => x.Clave.Equals(requisicion.Clave));

            if (Valida.IsNull(mRequisicion))
            {
                solicitudDeSurtido.Requisicion.Add(requisicion);

                if (Valida.IsNotNull(modeloRequisicion))
                {
                    // With a model requisition, Fecha comes from the model and Observaciones from
                    // the requisition's detail whose RequisicionId equals the model's clave; First
                    // throws if there is none.
                    DetalleRequisicion detalleRequisicion = requisicion.DetalleRequisicion.First(DT => DT.RequisicionId.Equals(modeloRequisicion.Clave));
                    requisicion.Fecha = modeloRequisicion.Fecha;
                    requisicion.Observaciones = detalleRequisicion.Observaciones;
                }
            }
            else
            {
                // For a requisition already present, its details with this requisition's guid are
                // appended only when the request has no detail yet for the insumo of the
                // requisition's first detail.
                if (solicitudDeSurtido.DetalleSolicitudDeSurtido.FirstOrDefault(
                    PD => PD.Insumo.InsumoGuid.Equals(requisicion.DetalleRequisicion.First().InsumoGuid)) == null)
                {
                    mRequisicion.DetalleRequisicion.AddRange(requisicion.DetalleRequisicion.Where(DT => DT.RequisicionGuid.Equals(requisicion.RequisicionGuid)));
                }
            }

            // The insumo used to pick request details and the order line is always that of the
            // requisition's first detail.
            IEnumerable<DetalleSolicitudDeSurtido> detallesSolicitudes = solicitudDeSurtido.
            DetalleSolicitudDeSurtido.Where(DT => DT.InsumoGuid.Equals(requisicion.DetalleRequisicion.First().InsumoGuid) &&
            DT.Activo).ToList();

            // This line's Cantidad is copied whole into each new link, not the share allocated to
            // the detail.
            DetalleOrdenDeCompra detalleOrdenDeCompra = ordenDeCompra.
            DetalleOrdenDeCompra.First(DT => DT.InsumoGuid.Equals(requisicion.DetalleRequisicion.First().InsumoGuid));

            foreach (DetalleSolicitudDeSurtido detalleSolicitudDeSurtido in detallesSolicitudes)
            {
                // A detail gets at most one link per order clave, so repeated calls for the same
                // order add nothing.
                if (detalleSolicitudDeSurtido.OrdenDeCompra.FirstOrDefault(
                    x => x.OrdenDeCompraClave.Equals(ordenDeCompra.Clave)) == null)
                {
                    OrdenDeCompra mOrdenDeCompra = new OrdenDeCompra();
                    mOrdenDeCompra.OrdenDeCompraClave = ordenDeCompra.Clave;
                    mOrdenDeCompra.OrdenDeCompraGuid = ordenDeCompra.OrdenDeCompraGuid;
                    mOrdenDeCompra.Cantidad = detalleOrdenDeCompra.Cantidad;
                    mOrdenDeCompra.OrdenDeCompraClave = ordenDeCompra.Clave;
                    mOrdenDeCompra.OrdenDeCompraGuid = ordenDeCompra.OrdenDeCompraGuid;
                    mOrdenDeCompra.Fecha = ordenDeCompra.Fecha;
                    mOrdenDeCompra.UsuarioID = ordenDeCompra.UsuarioID;
                    mOrdenDeCompra.Usuario = ordenDeCompra.Usuario;
                    mOrdenDeCompra.UsuarioGuid = ordenDeCompra.UsuarioGuid;
                    // The link is active when the order's Activo is null, because TrueString
                    // equals "True"; otherwise it keeps the order's value.
                    mOrdenDeCompra.Activo = ordenDeCompra.Activo == null ? Boolean.TrueString == "True" : (Boolean)ordenDeCompra.Activo;

                    detalleSolicitudDeSurtido.OrdenDeCompra.Add(mOrdenDeCompra);
                }
            }
        }
        #endregion VistasVistaPrevia
    }
}
