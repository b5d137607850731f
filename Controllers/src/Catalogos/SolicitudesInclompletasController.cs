/*
 * Lists pending supply requests together with their received and supplied quantities per insumo.
 * The constructor loads the requests for the given claves, and BuildData, called afterwards, turns
 * each qualifying request into a DatoSolucitudIncompleta appended to DatoSolucitudesIncompletas,
 * with one detail row per insumo found in its delivery records.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.Catalogos
{
    /// <summary>
    /// SolicitudesInclompletasController.
    /// </summary>
    public class SolicitudesInclompletasController
    {
        #region Variables
        /// <summary>
        /// Results of BuildData; rows are appended, so calling BuildData twice lists each request
        /// twice.
        /// </summary>
        public List<DatoSolucitudIncompleta> DatoSolucitudesIncompletas { get; set; }

        private List<String> ClavesSolicitudes { get; set; }

        private List<SolicitudDeSurtido> SolicitudesDeSurtido { get; set; }
        #endregion Variables

        #region ConstructurClass
        /// <summary>
        /// SolicitudesInclompletasController.
        /// </summary>
        /// <param name="clavesSolicitudes">clavesSolicitudes.</param>
        public SolicitudesInclompletasController(List<string> clavesSolicitudes)
        {
            this.ClavesSolicitudes = clavesSolicitudes;
            this.DatoSolucitudesIncompletas = new List<DatoSolucitudIncompleta>();
            // The requests of those claves; the context stays open so BuildData can read their
            // orders, project and details.
            this.SolicitudesDeSurtido = new ComprasContext().SolicitudesDeSurtido.Where(x => clavesSolicitudes.Contains(x.Clave)).ToList();
        }
        #endregion ConstructurClass

        #region GettersSetters
        /// <summary>
        /// BuildData.
        /// </summary>        
        public void BuildData()
        {
            // Only requests whose SolicitudDeSurtidoNo code is NONE and whose state is PENDIENTE
            // are listed, out of those the constructor read by their claves.
            foreach (SolicitudDeSurtido solicitudDeSurtido in this.SolicitudesDeSurtido.Where(x => x.SolicitudDeSurtidoNo.SolicitudDeSurtidoNoCode.Equals(SolicitudSurtidaNo.NONE) && x.Surtida.Equals(SolicitudDeMaterialMask.PENDIENTE)))
            {
                // Order clave and supplier come from the request's first linked order; a request
                // with no order link throws here.
                DatoSolucitudIncompleta datoSolucitudIncompleta = new DatoSolucitudIncompleta
                {
                    Clave = solicitudDeSurtido.Clave,
                    OrdenDeCompraClave = solicitudDeSurtido.OrdenDeCompra.First().OrdenDeCompraClave,
                    Proyecto = solicitudDeSurtido.Proyecto.Clave,
                    ProyectoDescripcion = solicitudDeSurtido.Proyecto.Descripcion,
                    ProveedorClave = solicitudDeSurtido.OrdenDeCompra.First().Proveedor.Clave,
                    ProveedorDescripcion = solicitudDeSurtido.OrdenDeCompra.First().Proveedor.Descripcion,
                    Detalles = new List<DatoDetalleSolucitudIncompleta>()
                };
                // Delivery records are grouped by insumo guid, and each group becomes one detail
                // row.
                var detallePorSolSurt = solicitudDeSurtido.DetalleSurtido.GroupBy(l => l.InsumoGuid);
                foreach (var d in detallePorSolSurt)
                {
                    // The request detail for the same insumo supplies the requested quantity, the
                    // insumo data and the requisition clave.
                    var detalleSolicitudDeSurtido = solicitudDeSurtido.DetalleSolicitudDeSurtido.FirstOrDefault(w => w.InsumoGuid == d.Key);
                    Insumo insumo = detalleSolicitudDeSurtido.Insumo;
                    // Operacion is INCREMENTO for a positive requested quantity and DECREMENTO for
                    // zero or negative; Recibido sums the group's ReceCantidadRec, and records
                    // without SuministradoAdmon add nothing to Sumimistrado.
                    DatoDetalleSolucitudIncompleta datoDetalleSolucitudIncompleta = new DatoDetalleSolucitudIncompleta
                    {
                        Operacion = detalleSolicitudDeSurtido.CantidadSolicitada > 0 ? Operacion.INCREMENTO : Operacion.DECREMENTO,
                        Clave = insumo.Clave,
                        Descripcion = insumo.Descripcion,
                        CantidadSurtida = detalleSolicitudDeSurtido.CantidadSolicitada,
                        Recibido = d.Sum(l => l.ReceCantidadRec),
                        Sumimistrado = d.Sum(l => l.SuministradoAdmon?.Cantidad),
                        RequisicionClave = detalleSolicitudDeSurtido.RequisicionClave
                    };

                    datoSolucitudIncompleta.Detalles.Add(datoDetalleSolucitudIncompleta);
                }
                this.DatoSolucitudesIncompletas.Add(datoSolucitudIncompleta);
            }
        }
        #endregion GettersSetters
    }
}
