using Compras.ServicioSerializar.Interfaces;
using System.Data.Entity;
using Controllers.Catalogos;
using Compras.Domain.Entities;
using Compras.Common.Utils;
using System.Collections.Generic;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Summary description for AddEditResponsableController
    /// </summary>
    public class AddEditResponsableController : AddEditController
    {
        public void AddItemDetalle()
        {

        }

        public override void SaveItem(ItemApplication itemApplication)
        {

        }

        public override void UpdateItem(ItemApplication itemApplication)
        {

        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        public override List<ItemApplication> Seed()
        {
            return null;
        }
    }
}
