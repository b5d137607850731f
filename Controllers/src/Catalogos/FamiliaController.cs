/*
 * Handles the family catalog (Familia) over all records, with no filter by organization or
 * project: listing by Clave, loading, cloning into a view model, computing the next key, and
 * deletion. Families form a tree through FamiliaPadreGuid, and CanDelete reports a family that is
 * the parent of any other. The methods that read data wrap the shared unitOfWork in a using block.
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
    public class FamiliaController : CatalogoController
    {
        public override void Delete(Guid guid)
        {
            // The family of guid is read before the unit of work is opened, because GetItem and
            // GetAllItems dispose it themselves. The delete runs only when that Guid is in
            // GetAllItems.
            Familia itemToDelete = (Familia)GetItem(guid);
            bool existe = Array.Exists(GetAllItems().Select(i => i.Guid).ToArray(), element => element == guid);
            using (unitOfWork)
            {
                if (existe)
                    unitOfWork.FamiliaRepository.Delete(itemToDelete);

                // Save runs even when nothing was deleted.
                unitOfWork.Save();
            }
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            using (unitOfWork)
            {
                return unitOfWork.FamiliaRepository.GetAll().OrderBy(x => x.Clave);
            }
        }

        /// <summary>
        /// The default argument is Guid.Empty. The copy holds only Guid, Clave and Descripcion, so
        /// FamiliaPadreGuid stays at its default; FillItemViewModel reads the parent from the
        /// repository instead.
        /// </summary>
        public override ItemApplication GetItem(Guid guid = new Guid())
        {
            using (unitOfWork)
            {
                return unitOfWork.FamiliaRepository.Get
                                                            (item => item.Guid.Equals(guid))
                                                            .Select(item => new Familia()
                                                            {
                                                                Guid = item.Guid,
                                                                Clave = item.Clave,
                                                                Descripcion = item.Descripcion,
                                                            })
                                                            .FirstOrDefault();
            }
        }

        public override string NextClave(string clave)
        {
            // Parses the key as a 16-bit integer, adds one and pads the result to three digits, so
            // "007" gives "008" and "999" gives "1000". A non-numeric key throws FormatException,
            // and a key above 32767 throws OverflowException.
            return (Convert.ToInt16(clave) + 1).ToString("000");
        }

        public override bool Clonable()
        {
            return true;
        }

        public override void CloneItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            using (unitOfWork)
            {
                FamiliaViewModel item = (FamiliaViewModel)itemViewModel;
                Familia dataItem = (Familia)unitOfWork.FamiliaRepository.Get(x => x.Guid.Equals(guid)).FirstOrDefault();
                // The clone gets a new Guid and the placeholder Clave "-", and only Descripcion is
                // copied, so the parent link is not carried over. A guid that matches nothing
                // leaves dataItem null, and the Descripcion copy then throws.
                item.Guid = Guid.NewGuid();
                item.Clave = "-";
                item.Descripcion = dataItem.Descripcion;
            }
        }

        public override string CanDelete(ItemApplication item)
        {
            using (unitOfWork)
            {
                string mensaje = "";
                //Validar que no tenga familias hijas
                int hijosCount = unitOfWork.FamiliaRepository.Count(s => s.FamiliaPadreGuid == item.Guid);
                if (hijosCount > 0)
                {
                    mensaje = "Se han encontrado nodos hijos";
                }
                return mensaje;
            }
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            FamiliaViewModel item = (FamiliaViewModel)itemViewModel;
            using (unitOfWork)
            {
                Familia dataItem = (Familia)unitOfWork.FamiliaRepository.Get(x => x.Guid.Equals(guid)).FirstOrDefault();

                item.Guid = dataItem.Guid;
                item.Clave = dataItem.Clave;
                item.Descripcion = dataItem.Descripcion;
                item.FamiliaPadreGuid = dataItem.FamiliaPadreGuid;
            }
        }

        public override Interfaces.IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            return null;
        }
    }
}
