/*
 * Loads and stores FolioValues kept in serialized form in Folios rows, each call using a new
 * Datos. The getter takes the first row whose status is SinContabilizar and deserializes it. Save
 * finds the row by guid, writes back the text from ToString and the status, and saves.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using System.Data.Entity.Migrations;
using System.Linq;

namespace Controllers
{
    public static class FoliosApp
    {
        public static FolioValues Folio
        {
            get {
                Datos datos = new Datos();

                return datos.Folios
                    .FirstOrDefault(c => c.Estatus == (int)EnumEstatusFolio.SinContabilizar)
                    .Deserialize();
            }
        }

        public static void Save(FolioValues folio)
        {
            Datos datos = new Datos();
            Folio folioDB = datos.Folios.FirstOrDefault(c => c.guid == folio.guid);

            folioDB.DatosSerializados = folio.ToString();
            folioDB.Estatus = (int)folio.Estatus;
            datos.Folios.AddOrUpdate(folioDB);
            datos.SaveChanges();
        }
    }
}
