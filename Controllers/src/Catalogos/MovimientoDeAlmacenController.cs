/*
 * Serves warehouse movements (MovimientoDeAlmacen) from all records of the repository, listed by
 * UpdateDate. It loads movements, fills view models, creates new items with a placeholder key, and
 * deletes. The view model is built by Start.Makeviewmodel from a new entity, and FillItemViewModel
 * then copies a stored movement into it, together with the selected organization and project. The
 * methods that read data wrap the shared unitOfWork in a using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;
using SAIUtilites;

namespace Controllers.Catalogos
{

    public class MovimientoDeAlmacenController : CatalogoController
    {
        public override ItemViewModelBase GetItemViewModel()
        {
            // Start.Makeviewmodel.Make receives a blank movement; its result must be a
            // MovimientoDeAlmacenViewModel, or the cast throws InvalidCastException.
            return (MovimientoDeAlmacenViewModel)Start.Makeviewmodel.Make(new Compras.Domain.Entities.MovimientoDeAlmacen());
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            using (unitOfWork)
            {
                // No organization or project filter is applied; movements are ordered by last
                // update date, oldest first.
                return unitOfWork.MovimientoDeAlmacenRepository
                                .GetAll()
                                .OrderBy(x => x.UpdateDate);
            }
        }

        public override void Delete(Guid guid)
        {
            // As in FamiliaController, the movement of guid is read before the unit of work is
            // opened, and deleted only when it is in GetAllItems.
            MovimientoDeAlmacen itemToDelete = (MovimientoDeAlmacen)GetItem(guid);
            bool existe = Array.Exists(GetAllItems().Select(i => i.Guid).ToArray(), element => element == guid);
            using (unitOfWork)
            {
                if (existe)
                    unitOfWork.MovimientoDeAlmacenRepository.Delete(itemToDelete);

                unitOfWork.Save();
            }
        }

        public override ItemApplication GetItem(Guid guid)
        {
            using (unitOfWork)
            {
                // The copy holds only the keys, supplier, invoice folio and entry-order fields.
                // Audit fields such as dates and users keep their defaults, and FillItemViewModel
                // reads those from the repository instead.
                return unitOfWork.MovimientoDeAlmacenRepository.Get
                    (item => item.Guid.Equals(guid))
                    .Select(item => new Compras.Domain.Entities.MovimientoDeAlmacen()
                    {
                        Clave = item.Clave,
                        Guid = item.Guid,
                        ProveedorGuid = item.ProveedorGuid,
                        ClaveDelProveedor = item.ClaveDelProveedor,
                        FacturaFolio = item.FacturaFolio,
                        OrdenDeEntradaGuid = item.OrdenDeEntradaGuid,
                        OrganizationGuid = item.OrganizationGuid,
                        ProjectGuid = item.ProjectGuid,
                    })
                    .FirstOrDefault();
            }
        }

        public override string CanDelete(ItemApplication item)
        {
            return "";
        }
        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            using (unitOfWork)
            {
                MovimientoDeAlmacenViewModel item = (MovimientoDeAlmacenViewModel)itemViewModel;

                MovimientoDeAlmacen itemampl = (Compras.Domain.Entities.MovimientoDeAlmacen)unitOfWork.MovimientoDeAlmacenRepository.Get(x => x.Guid.Equals(guid)).FirstOrDefault();

                // A guid that matches nothing is replaced by a blank movement, so the view model
                // is reset to default values instead of throwing.
                if (itemampl == null) itemampl = new Compras.Domain.Entities.MovimientoDeAlmacen();


                // Organization and Project come from the current selection, not from the stored
                // movement.
                item.Organization = SelectedOrganization;
                item.Project = SelectedProject;
                item.Guid = itemampl.Guid;
                item.Clave = itemampl.Clave;
                item.ClaveDelProveedor = itemampl.ClaveDelProveedor;
                item.CreateTerminal = itemampl.CreateTerminal;
                item.SerieDeFolios = itemampl.SerieDeFolios;
                item.CreateUser = itemampl.CreateUser;
                item.CreationDate = itemampl.CreationDate;
                // Both ClaveDeProveedor and ClaveDelProveedor on the view model receive the
                // movement's ClaveDelProveedor.
                item.ClaveDeProveedor = itemampl.ClaveDelProveedor;
                item.FacturaFolio = itemampl.FacturaFolio;
                item.OrdenDeEntradaGuid = itemampl.OrdenDeEntradaGuid;
                item.UpdateDate = itemampl.UpdateDate;
                item.UpdateTerminal = itemampl.UpdateTerminal;
                item.UpdateUser = itemampl.UpdateUser;
                item.ProveedorGuid = itemampl.ProveedorGuid;
            }
        }

        public override Interfaces.IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            MovimientoDeAlmacen newMovimiento = new MovimientoDeAlmacen();
            // A new movement gets a fresh Guid and the placeholder Clave "-", the same placeholder
            // FamiliaController uses for clones; nothing else is set and nothing is saved.
            newMovimiento.Guid = Guid.NewGuid();
            newMovimiento.Clave = "-";
            return newMovimiento;
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            return null;
        }

        public List<MovimientoDeAlmacen> GetMovimientosDeAlmacen(string claveProyecto, DateTime dateTime)
        {
            // Returns a new empty list whatever the project key and date.
            return new List<Compras.Domain.Entities.MovimientoDeAlmacen>();
        }

        public override bool Borrable()
        {
            return true;
        }

        public void SaveItem(MovimientoDeAlmacen itemApplication)
        {

        }
    }
}
