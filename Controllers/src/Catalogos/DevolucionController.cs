/*
 * Lists, loads and deletes returns (Devolucion) of the selected organization and project through
 * the shared unitOfWork, and builds new open ones. Each read wraps unitOfWork in a using block, so
 * Delete loads its item through GetItem first. Only then does it open the unit of work again
 * inside a TransactionScope. SePuedeCancelar returns an empty string, which CanDelete takes as
 * permission to delete.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

namespace Controllers.Catalogos
{
    public class DevolucionController : CatalogoController
    {
        public Datos datos;

        public override void Delete(Guid guid)
        {
            Devolucion itemToDelete = (Devolucion)GetItem(guid);
            // RequiresNew starts a transaction apart from any ambient one, timing out after
            // Seguridad.seguridad.Timeout minutes; the delete commits only if scope.Complete runs
            // after Save.
            using (unitOfWork)
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, new TimeSpan(0, Seguridad.seguridad.Timeout, 0)))
            {
                unitOfWork.DevolucionRepository.Delete(itemToDelete);
                unitOfWork.Save();
                scope.Complete();
                unitOfWork.Dispose();
            }
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            using (unitOfWork)
            {
                // Keeps the selected organization and project, orders by Fecha, then keeps dates
                // from fechaInicial to fechaFinal inclusive. The start compares date parts, while
                // the end compares the record's date with fechaFinal as given.
                return unitOfWork.DevolucionRepository.GetAll(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && (x.ProjectGuid.Equals(SelectedProject.Guid)))
                    .OrderBy(x => x.Fecha)
                    .Where(x => x.Fecha.Date >= fechaInicial.Date && x.Fecha.Date <= fechaFinal);
            }
        }

        public DevolucionController() : base()
        {

        }

        public override string GetCatalogoName()
        {
            return $"Ordenes de compras del proyecto {SelectedProject.NombreDelProyecto()}";
        }

        public override string CanDelete(ItemApplication item)
        {
            // This is LINQ Any over the message's characters, so a non-empty message blocks the
            // delete; since SePuedeCancelar returns an empty string, this always returns empty.
            if (SePuedeCancelar(item).Any())
            {
                return $"No se puede Borrar una Devolucion con estado {item.Estado}";
            }
            return "";
        }

        public override string SePuedeCancelar(ItemApplication itemApplication)
        {
            return "";
        }

        public override ItemApplication GetItem(Guid guid)
        {
            using (unitOfWork)
            {
                // Returns null for a guid outside the selected organization and project; otherwise
                // returns a new Devolucion with the header fields copied.
                return unitOfWork.DevolucionRepository
                    .Get(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && x.ProjectGuid.Equals(SelectedProject.Guid) && x.Guid.Equals(guid))
                    .Select(item => new Devolucion()
                    {
                        Guid = item.Guid,
                        OrganizationGuid = item.OrganizationGuid,
                        ProjectGuid = item.ProjectGuid,
                        Fecha = item.Fecha,
                        Clave = item.Clave,
                        PedidoGuid = item.PedidoGuid,
                        ClaveDelProyecto = item.ClaveDelProyecto,
                        ClaveDeProveedor = item.ClaveDeProveedor,
                        CantidadSolicitada = item.CantidadSolicitada,
                        CantidadEntragas = item.CantidadEntragas,
                        Estado = item.Estado,
                    })
                    .FirstOrDefault();
            }
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
        }

        public override Interfaces.IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            // A new return starts open, dated today at midnight, with zero quantities and the
            // selection's keys; no Guid is assigned here.
            Devolucion newItem = new Devolucion();

            newItem.OrganizationGuid = SelectedOrganization.Guid;
            newItem.ProjectGuid = SelectedProject.Guid;
            newItem.ClaveDelProyecto = SelectedProject.ClaveDelProyecto;
            newItem.Fecha = DateTime.Now.Date;
            newItem.CantidadEntragas = 0;
            newItem.CantidadSolicitada = 0;
            newItem.Estado = EstadoDeOperacion.Abierta;

            return newItem;
        }

        /// <summary>
        /// Runs Completa on a new Datos for the selected organization and project, then returns
        /// GetItem's copy.
        /// </summary>
        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            (new Datos(SelectedOrganization, SelectedProject)).Completa();
            return (Devolucion)GetItem(guid);
        }

        public override bool RecalculaCatalogo()
        {
            return true;
        }

        public Devolucion GetDevolucion(Cotizacion cotizacion)
        {
            Devolucion devolucion = new Devolucion();

            return devolucion;
        }

    }
}
