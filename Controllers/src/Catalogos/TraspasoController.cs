/*
 * Manages transfer documents, in which each detail row carries an outgoing and an incoming
 * warehouse movement. Delete validates both movements of each row with CheckMovimiento, removes
 * the document, then removes both movements and saves. FaltanMovimientos is called before any
 * failure is rethrown. GetMovimientosDeAlmacen gathers a project's transfer movements up to a
 * cut-off date, GetItemWithDetalle links both movements back to their transfer, and
 * GetTraspasoDeCierre fetches a reviewed closing transfer by key.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.Seguridad;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Transactions;
using Controllers.Interfaces;
using PresentationEntities.ViewModels;

namespace Controllers.Catalogos
{
    public class TraspasoController : CatalogoController
    {
        public Datos datos;

        /// <summary>
        /// Screens for this catalog get a TraspasoViewModel.
        /// </summary>
        public override ItemViewModelBase GetItemViewModel() => new TraspasoViewModel();

        public override void Delete(Guid guid)
        {
            var catalogoName = GetCatalogoName();
            var item = Consultas.FirstOrDefault(catalogoName, guid);
            if (!item.CanChange())
            {
                var mensajeAlert = $"El estado del {catalogoName} no permite modificarlo.";
                throw new Exception(mensajeAlert);
            }

            // The outgoing movement of a row is checked before its incoming one; the first
            // movement CheckMovimiento reports stops the loop and is named in the message.
            bool hayError = false;
            MovimientoDeAlmacen error = null;
            try
            {
                foreach (DetalleTraspaso item1 in ((Traspaso)item).Detalle)
                {
                    if ((error = Controllers.Catalogos.AlmacenController.CheckMovimiento(item1.MovimientoSalida, true)) != null)
                    {
                        hayError = true;
                        break;
                    }
                    if ((error = Controllers.Catalogos.AlmacenController.CheckMovimiento(item1.MovimientoEntrada, true)) != null)
                    {
                        hayError = true;
                        break;
                    }
                }
                if (hayError)
                    throw new Exception($"Error en movimiento albacén\n {error.ToString()}\nde {item.GetType().Name}");
                // Both movements of each row are removed after DoDelete, and one SaveChanges call
                // follows.
                DoDelete(guid);
                foreach (DetalleTraspaso detalle in ((Traspaso)item).Detalle)
                {
                    AlmacenController.DeleteMovimiento(detalle.MovimientoSalida, comprasContext);
                    AlmacenController.DeleteMovimiento(detalle.MovimientoEntrada, comprasContext);
                }
                comprasContext.SaveChanges();
            }
            catch (Exception e)
            {
                // Failures pass TipoDocumentoEnum.Traspaso to FaltanMovimientos before being
                // rethrown.
                FaltanMovimientos(item, TipoDocumentoEnum.Traspaso);
                throw e;
            }
        }
        public override IEnumerable<ItemApplication> GetAllItems() => GetAllItemsOrderedDescending2<Traspaso>(null, null);
        public TraspasoController() : base(new Traspaso()) { }
        public override string GetCatalogoName() => "Traspaso";
        /// <summary>
        /// Returns null when the transfer's CanCancel returns null; otherwise it returns that
        /// message after ComplementaString, with a leading line break, shortened by
        /// AbreviarMensajeExtenso(true, 20).
        /// </summary>
        public override string CanDelete(ItemApplication item)
        {
            var itemTipado = item as Traspaso;
            var mensaje = string.Empty;
            var msgAcumula = string.Empty;
            if ((mensaje = itemTipado.CanCancel()) != null)
                msgAcumula = $"{msgAcumula}{Environment.NewLine}{DependientesController.ComplementaString(mensaje)}";
            return msgAcumula.Length > 0 ? msgAcumula.AbreviarMensajeExtenso(true, 20) : null;
        }
        /// <summary>
        /// A project gets the outgoing movements of transfers it sends and the incoming movements
        /// of transfers it receives. Only transfers that are not cancelled, are dated strictly
        /// before fechaDeCorte, and whose Clave does not contain TRAS-CIERR count. A transfer with
        /// the same project on both sides contributes both of its movements.
        /// </summary>
        public List<MovimientoDeAlmacen> GetMovimientosDeAlmacen(string proyectoClave, DateTime fechaDeCorte)
        {
            var traspasosSale = GetAllItems().Cast<Traspaso>().Where(x =>
                x.ProyectoSale.Clave.Equals(proyectoClave) && x.Fecha < fechaDeCorte && x.EsCancelado == false && !x.Clave.Contains("TRAS-CIERR"));

            var traspasosEntrada = GetAllItems().Cast<Traspaso>().Where(x =>
                x.ProyectoEntra.Clave.Equals(proyectoClave) && x.Fecha < fechaDeCorte && x.EsCancelado == false && !x.Clave.Contains("TRAS-CIERR"));

            // SelectMany flattens the per-transfer detail lists into one list of movements.
            var movsAlmacenSale = traspasosSale.Select(c => c.Detalle.Select(o => o.MovimientoSalida)).SelectMany(x => x).ToList();
            var movsAlmacenEntrada = traspasosEntrada.Select(c => c.Detalle.Select(o => o.MovimientoEntrada)).SelectMany(x => x).ToList();
            movsAlmacenSale.AddRange(movsAlmacenEntrada);
            // The movement whose Clave equals the initial TRAS folio for anioActual is dropped
            // from the combined list.
            return movsAlmacenSale.Where(mov =>
                mov.Clave != ParametroController.ConsultarFolioInicial("TRAS", anioActual, usarCache)).ToList();
        }
        /// <summary>
        /// Returns null for every transfer.
        /// </summary>
        public override string SePuedeCancelar(ItemApplication itemApplication) => null;
        public override ItemApplication GetItem(Guid guid) => GetOne<Traspaso>(guid);
        /// <summary>
        /// Fills the view model from the loaded transfer with no further steps.
        /// </summary>
        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            var item = (Traspaso)GetItem(guid);
            DoFillItemForCatalago(itemViewModel, item);
        }

        public override IAddEditController GetChildController() => null;

        /// <summary>
        /// The new transfer starts with an empty Clave. An exception is thrown unless the current
        /// user has a PersonalClave that matches a Personal record.
        /// </summary>
        public override ItemApplication GetNewItem()
        {
            var item = (Traspaso)Traspaso.GetNew();
            item.Clave = string.Empty;
            if (string.IsNullOrEmpty(CurrentUser.PersonalClave)) throw new Exception("La IP no está asociada a un Trabajador");

            var personal = GetOne<Personal>(CurrentUser.PersonalClave);
            if (personal == null)
            {
                var MenError = "Usuario mal configurado. No se encontró un Operador Asociado al Equipo: " + Hostname();
                throw new Exception(MenError);
            }
            return item;
        }
        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            var item = (Traspaso)GetItem(guid);
            // establecer el enlace para que en de detalle en el movimientode almacen le podamos llegar al traspaso
            foreach (var det in item.Detalle)
            {
                det.MovimientoSalida.Traspaso = item;
                det.MovimientoEntrada.Traspaso = item;
            }
            return item;
        }
        /// <summary>
        /// Returns true for this catalog.
        /// </summary>
        public override bool RecalculaCatalogo() => true;
        /// <summary>
        /// Accepts only a transfer with exactly this clave and Revisada set. Otherwise it throws,
        /// so callers never receive null.
        /// </summary>
        public Traspaso GetTraspasoDeCierre(string clave)
        {
            var traspaso = comprasRepository.Traspaso.Get(t => t.Clave.Equals(clave) && t.Revisada);
            if (traspaso == null)
                throw new Exception("Comunique a los desarrolladores. No se encontró al traspaso de cierre de proyecto en la nube.");
            return traspaso;
        }
    }
}
