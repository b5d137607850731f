/*
 * Manages the project catalog. It loads projects by guid, lists the keys of active projects,
 * clones a project into a copy view model, and deletes or closes projects. Delete refuses any
 * project whose state fails CanChange. CanDelete turns the project's CanCancel message into a
 * short warning, and BeforeDelete removes the project's parameters from the context passed in.
 * Closing a project stamps Fechabaja, the same field GetAllItemsNames filters on, so closed
 * projects stop appearing there.
 */
using Compras.Domain;
using SydaLin.Utilerias;
using PresentationEntities.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Compras.Domain.Entities;
using Controllers.Interfaces;

namespace Controllers.Catalogos
{
    public class ProyectoController : CatalogoController
    {
        /// <summary>
        /// Looks the item up by catalog name and guid and throws when CanChange is false, so
        /// DoDelete runs only for items whose state allows a change.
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

            DoDelete(guid);
        }

        public override ItemApplication GetItem(Guid guid = default(Guid)) => GetOne<Proyecto>(guid);

        public override string GetAllItemsNames()
        {
            // Only projects with no Fechabaja are listed, so those closed by CierraProyecto drop
            // out.
            var proys = comprasContext.Proyecto.Where(x => x.Fechabaja == null);
            // Each clave is wrapped in single quotes and handed to AsString with a comma
            // separator, so keys P1 and P2 are passed as 'P1' and 'P2'.
            return MethodExtensions.AsString(proys.Select(x => $"'{x.Clave}'"), ",");
        }

        public override IEnumerable<ItemApplication> GetAllItems() => GetAllItemsOrderedDescending2<Proyecto>(null, null);

        /// <summary>
        /// Keys are not advanced: the clave passed in is returned unchanged.
        /// </summary>
        public override string NextClave(string clave) => clave;

        public override bool Clonable() => true;

        /// <summary>
        /// Empties the Responsables and Servicios collections of the project only when the second
        /// argument is a ProyectoCopiaViewModel; any other pair is left untouched.
        /// </summary>
        public override void CopyParticularFields(ItemApplication item1, ItemApplication item2)
        {
            if (item1 is Proyecto proy && item2 is ProyectoCopiaViewModel proyCopia)
            {
                proy.Responsables.Clear();
                proy.Servicios.Clear();
            }
        }

        /// <summary>
        /// Clonable returns true here, so the else branch is not reached. FillItemViewModel loads
        /// the project a second time by the same guid. CloneMain then copies the shared fields, and
        /// only a ProyectoCopiaViewModel also receives the percentages, surcharge factors and
        /// ration counts below.
        /// </summary>
        public override void CloneItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            if (Clonable())
            {
                var proy = (Proyecto)GetItem(guid);
                FillItemViewModel(itemViewModel, guid);
                var proyViewModel = (ProyectoViewModel)itemViewModel;
                CloneMain(proyViewModel, proy);
                if (itemViewModel is ProyectoCopiaViewModel proyectoViewModel)
                {
                    proyectoViewModel.FactorCascoAdicional = proy.FactorCascoAdicional;
                    proyectoViewModel.PorcentajeIVA = proy.PorcentajeIVA;
                    proyectoViewModel.PorcentajeDeImpuestos = proy.PorcentajeDeImpuestos;
                    proyectoViewModel.PorcentajeDescuentoPagoAnticipado = proy.PorcentajeDescuentoPagoAnticipado;
                    proyectoViewModel.PorcentajeIndirecto = proy.PorcentajeIndirecto;
                    proyectoViewModel.PorcentajeFinanciamiento = proy.PorcentajeFinanciamiento;
                    proyectoViewModel.PorcentajeUtilidad = proy.PorcentajeUtilidad;
                    proyectoViewModel.PorcentajeGarantia = proy.PorcentajeGarantia;
                    proyectoViewModel.PorcentajeDocumentacion = proy.PorcentajeDocumentacion;
                    proyectoViewModel.FactorSobrePrecioM = proy.FactorSobrePrecioM;
                    proyectoViewModel.FactorSobrePrecioA = proy.FactorSobrePrecioA;
                    proyectoViewModel.FactorSobrePrecioI = proy.FactorSobrePrecioI;
                    proyectoViewModel.CantidadRacionesNoche = proy.CantidadRacionesNoche;
                    proyectoViewModel.CantidadRacionesDia = proy.CantidadRacionesDia;
                }
            }
            else
                throw new Exception("Este registro no es clonable");
        }

        /// <summary>
        /// Returns null when CanCancel returns null. Otherwise the message goes through
        /// ComplementaString, gets a leading line break, and is shortened by
        /// AbreviarMensajeExtenso(true, 20).
        /// </summary>
        public override string CanDelete(ItemApplication item)
        {
            var itemTipado = (item as Proyecto);
            var mensaje = string.Empty;
            var msgAcumula = string.Empty;
            if ((mensaje = itemTipado.CanCancel()) != null)
                msgAcumula = $"{msgAcumula}{Environment.NewLine}{DependientesController.ComplementaString(mensaje)}";
            return msgAcumula.Length > 0 ? msgAcumula.AbreviarMensajeExtenso(true, 20) : null;
        }

        /// <summary>
        /// Removes every parameter that ParametroController links to this project, using the
        /// context given by the caller rather than the controller's own.
        /// </summary>
        public override void BeforeDelete(ComprasContext comprasContext, ItemApplication itemApplication) => comprasContext.RemoveRange(ParametroController.GetParametrosPorCatalogo((Proyecto)itemApplication));

        /// <summary>
        /// Loads the project, fills the view model through DoFillItemForCatalago, then calls
        /// FillModelo3. That call assumes the view model is a ProyectoViewModel.
        /// </summary>
        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            var item = (Proyecto)GetItem(guid);
            DoFillItemForCatalago(itemViewModel, item);
            (itemViewModel as ProyectoViewModel).FillModelo3();
        }

        public override IAddEditController GetChildController() => null;

        public override ItemApplication GetNewItem()
        {
            // New projects start with an empty Clave.
            var proy = Proyecto.GetNew();
            (proy as Proyecto).Clave = string.Empty;
            return proy;
        }

        /// <summary>
        /// Closes a project by key. A null or empty key, or a key not found in comprasRepository,
        /// throws before anything is changed.
        /// </summary>
        public void CierraProyecto(string claveProyecto)
        {
            if (claveProyecto == null || claveProyecto == string.Empty)
                throw new Exception("El Proyecto de la requisición no se encontró en la base de datos local");
            var proyecto = comprasRepository.Proyecto.Get(x => x.Clave.Equals(claveProyecto));
            if (proyecto == null)
                throw new Exception("Comunique a los desarrolladores - El Proyecto de la requisición no se encontró en la base de datos local");
            // The project comes from the repository, so attaching it lets comprasContext track the
            // Fechabaja change that SaveChanges then writes.
            comprasContext.Proyecto.Attach(proyecto);

            // DateTime.Now stamps local time.
            proyecto.Fechabaja = DateTime.Now;
            comprasContext.SaveChanges();
        }

        public ProyectoController() : base(new Proyecto()) { }
    }
}
