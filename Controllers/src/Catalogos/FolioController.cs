/*
 * Serves folio records to the catalog base: listing returns the hundred newest by Creado, lookup
 * is by guid, Delete does nothing and no child editor is supplied.
 */
using Compras.Domain.Entities;
using Controllers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.Catalogos
{
    public class FolioController : CatalogoController
    {
        public override void Delete(Guid guid)
        {
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            return datos.Folios
                .OrderByDescending(c => c.Creado)
                .Take(100);
        }

        public override ItemApplication GetItem(Guid guid)
        {
            // First throws when no folio carries that guid.
            return datos.Folios.Where(c => c.guid == guid).First();
        }

        public override IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            // A new folio gets the local time and the string form of a fresh FolioValues.
            return new Folio
            {
                Creado = DateTime.Now,
                DatosSerializados = new FolioValues().ToString()
            };
        }
    }
}
