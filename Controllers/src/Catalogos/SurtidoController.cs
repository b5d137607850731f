/*
 * Defines a row type for incomplete requests and two controllers for supply documents, Surtido and
 * SurtidoRequisicion. In both, each detail row carries one warehouse movement. Both controllers
 * delete in the same sequence: state check, validation of each movement with
 * AlmacenController.CheckMovimiento, DoDelete, deletion of each movement in comprasContext and one
 * SaveChanges. FaltanMovimientos is called before any exception from that sequence is rethrown.
 * New documents are handed out only when the current user maps to a Personal record, and
 * GetItemWithDetalle links each movement back to its document.
 */
using Compras.Domain;
using System;
using System.Collections.Generic;
using Compras.Seguridad;
using Compras.Domain.Entities;
using System.Linq;
using System.Transactions;
using Controllers.Interfaces;

namespace Controllers.Catalogos
{
    /// <summary>
    /// Holds one line of a request that was not fully supplied; both computed quantities derive
    /// from the requested and supplied amounts.
    /// </summary>
    public class DatoDetalleSolucitudIncompleta
    {
        public string ClaveInsumo { get; set; }
        public string DescripcionInsumo { get; set; }
        public decimal CantidadSolicitada { get; set; }
        /// <summary>
        /// Requested minus supplied: 10 requested and 4 supplied gives 6 pending, and more supplied
        /// than requested gives a negative value.
        /// </summary>
        public decimal CantidadPorSurtir { get => CantidadSolicitada - CantidadSurtida; }

        public decimal CantidadSurtida { get; set; }
        /// <summary>
        /// Everything supplied so far is what would be returned, so with 4 supplied this is also 4.
        /// </summary>
        public decimal CantidadADevolver { get => CantidadSurtida; }
    }

    public class SurtidoController : CatalogoController
    {
        /// <summary>
        /// Throws before the try block when CanChange is false, so FaltanMovimientos is not called
        /// in that case.
        /// </summary>
        public override void Delete(Guid guid)
        {
            var catalogoName = GetCatalogoName();
            var item = Consultas.FirstOrDefault(catalogoName, guid);
            if (!item.CanChange())
            {
                var mensajeAlert = $"El estado del {catalogoName} no permite modificarlo.";
                throw new Exception(mensajeAlert);
            }

            bool hayError = false;
            MovimientoDeAlmacen error = null;
            try
            {
                // Stops at the first detail whose movement CheckMovimiento reports and keeps that
                // movement in error for the message; nothing is deleted if any movement fails.
                foreach (DetalleSurtido item1 in ((Surtido)item).Detalle)
                    if ((error = Controllers.Catalogos.AlmacenController.CheckMovimiento(item1.Movimiento, true)) != null)
                    {
                        hayError = true;
                        break;
                    }
                if (hayError)
                    throw new Exception($"Error en movimiento albacén\n {error.ToString()}\nde {item.GetType().Name}");
                // The document is removed first, then each detail's movement from the item loaded
                // above, and one SaveChanges call follows the movement removals.
                DoDelete(guid);
                foreach (DetalleSurtido detalle in ((Surtido)item).Detalle)
                    AlmacenController.DeleteMovimiento(detalle.Movimiento, comprasContext);
                comprasContext.SaveChanges();
            }
            catch (Exception e)
            {
                // Any failure from the check, DoDelete, the movement removals or SaveChanges runs
                // FaltanMovimientos with the Surtido document type before the exception is
                // rethrown.
                FaltanMovimientos(item, TipoDocumentoEnum.Surtido);
                throw e;
            }
        }

        public SurtidoController() : base(new Surtido()) { }
        public override IEnumerable<ItemApplication> GetAllItems() => GetAllItemsOrderedDescending2<Surtido>(null, null);

        /// <summary>
        /// Returns null when CanCancel returns null. Otherwise the message goes through
        /// ComplementaString, gets a leading line break, and is abbreviated with
        /// AbreviarMensajeExtenso(true, 20).
        /// </summary>
        public override string CanDelete(ItemApplication item)
        {
            var itemTipado = item as Surtido;
            var mensaje = string.Empty;
            var msgAcumula = string.Empty;
            if ((mensaje = itemTipado.CanCancel()) != null)
                msgAcumula = $"{msgAcumula}{Environment.NewLine}{DependientesController.ComplementaString(mensaje)}";
            return msgAcumula.Length > 0 ? msgAcumula.AbreviarMensajeExtenso(true, 20) : null;
        }
        /// <summary>
        /// Supplies are marked as deletable.
        /// </summary>
        public override bool Borrable() => true;

        public override ItemApplication GetItem(Guid guid) => GetOne<Surtido>(guid);

        /// <summary>
        /// Delete passes this name to Consultas.FirstOrDefault and also uses it in its error text.
        /// </summary>
        public override string GetCatalogoName() => "Surtido";
        public override IAddEditController GetChildController() => null;

        /// <summary>
        /// The new document starts with an empty Clave. The current user must have a PersonalClave
        /// with a matching Personal record, or an exception naming the host is thrown. The record
        /// is only checked and is not placed on the document.
        /// </summary>
        public override ItemApplication GetNewItem()
        {
            var surtido = (Surtido)Surtido.GetNew();
            surtido.Clave = string.Empty;
            if (string.IsNullOrEmpty(CurrentUser.PersonalClave)) throw new Exception("La IP no está asociada a un Trabajador");

            var personal = GetOne<Personal>(CurrentUser.PersonalClave);
            if (personal == null)
            {
                var MenError = "Usuario mal configurado. No se encontró un Operador Asociado al Equipo: " + Hostname();
                throw new Exception(MenError);
            }
            return surtido;
        }

        /// <summary>
        /// Collects the movements of each non-cancelled supply of the project dated strictly before
        /// fechaDeCorte, so a supply dated exactly at the cut-off is left out. The movement whose
        /// Clave equals the initial SURT folio for anioActual is excluded.
        /// </summary>
        public List<MovimientoDeAlmacen> GetMovimientosDeAlmacen(string proyectoClave, DateTime fechaDeCorte)
        {
            var listaDetalles = new List<DetalleSurtido>();
            // GetAllItems returns every supply, and this filter runs in memory over the result.
            var surts = GetAllItems().Cast<Surtido>().Where(x =>
                x.Proyecto.Clave.Equals(proyectoClave) && x.Fecha < fechaDeCorte && x.EsCancelado == false);
            foreach (var item in surts)
                listaDetalles.AddRange(item.Detalle);
            return listaDetalles.Select(x => x.Movimiento).Where(mov =>
                mov.Clave != ParametroController.ConsultarFolioInicial("SURT", anioActual, usarCache)).ToList();
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            var item = (Surtido)GetItem(guid);
            // enlazar para que surtido esté accesible a través del detalleSurtido en el Movimientos
            foreach (var det in item.Detalle)
                det.Movimiento.Surtido = item;
            return item;
        }
    }

    public class SurtidoRequisicionController : CatalogoController
    {
        /// <summary>
        /// Follows the same sequence as SurtidoController.Delete, applied to a SurtidoRequisicion;
        /// its error path also reports TipoDocumentoEnum.Surtido.
        /// </summary>
        public override void Delete(Guid guid)
        {
            var catalogoName = GetCatalogoName();
            var item = Consultas.FirstOrDefault(catalogoName, guid);
            if (!item.CanChange())
            {
                var mensajeAlert = $"El estado del {catalogoName} no permite modificarlo.";
                throw new Exception(mensajeAlert);
            }

            bool hayError = false;
            MovimientoDeAlmacen error = null;
            try
            {
                foreach (DetalleSurtido item1 in ((SurtidoRequisicion)item).Detalle)
                    if ((error = Controllers.Catalogos.AlmacenController.CheckMovimiento(item1.Movimiento, true)) != null)
                    {
                        hayError = true;
                        break;
                    }
                if (hayError)
                    throw new Exception($"Error en movimiento albacén\n {error.ToString()}\nde {item.GetType().Name}");
                DoDelete(guid);
                foreach (DetalleSurtido detalle in ((SurtidoRequisicion)item).Detalle)
                    AlmacenController.DeleteMovimiento(detalle.Movimiento, comprasContext);
                comprasContext.SaveChanges();
            }
            catch (Exception e)
            {
                FaltanMovimientos(item, TipoDocumentoEnum.Surtido);
                throw e;
            }
        }

        public SurtidoRequisicionController() : base(new SurtidoRequisicion()) { }
        /// <summary>
        /// Returns null when CanCancel has no message; otherwise it returns that message, with a
        /// leading line break and shortened with AbreviarMensajeExtenso(true, 20).
        /// </summary>
        public override string CanDelete(ItemApplication item)
        {
            var itemTipado = item as SurtidoRequisicion;
            var mensaje = string.Empty;
            var msgAcumula = string.Empty;
            if ((mensaje = itemTipado.CanCancel()) != null)
                msgAcumula = $"{msgAcumula}{Environment.NewLine}{DependientesController.ComplementaString(mensaje)}";
            return msgAcumula.Length > 0 ? msgAcumula.AbreviarMensajeExtenso(true, 20) : null;
        }

        public override IEnumerable<ItemApplication> GetAllItems() => GetAllItemsOrderedDescending2<SurtidoRequisicion>(null, null);

        public override ItemApplication GetItem(Guid guid) => GetOne<SurtidoRequisicion>(guid);

        public override IAddEditController GetChildController() => null;

        /// <summary>
        /// Same rules as SurtidoController.GetNewItem: the Clave starts empty, and the current user
        /// must resolve to a Personal record.
        /// </summary>
        public override ItemApplication GetNewItem()
        {
            var surtido = (SurtidoRequisicion)SurtidoRequisicion.GetNew();
            surtido.Clave = string.Empty;
            if (string.IsNullOrEmpty(CurrentUser.PersonalClave)) throw new Exception("La IP no está asociada a un Trabajador");

            var personal = GetOne<Personal>(CurrentUser.PersonalClave);
            if (personal == null)
            {
                var MenError = "Usuario mal configurado. No se encontró un Operador Asociado al Equipo: " + Hostname();
                throw new Exception(MenError);
            }

            return surtido;
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            var item = (SurtidoRequisicion)GetItem(guid);
            // enlazar para que surtido esté accesible a través del detalleSurtido en el Movimientos
            foreach (var det in item.Detalle)
                det.Movimiento.Surtido = item;
            return item;
        }
    }
}
