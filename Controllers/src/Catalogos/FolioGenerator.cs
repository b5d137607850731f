using System;
using System.Linq;
using System.Reflection;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Catalogos
{
    /// <summary>
    /// Folios consecutivos por tipo de documento, guardados en FolioValues (FoliosConfig): una
    /// Requisicion usa FolioRequisiciones, una Cotizacion FolioCotizaciones...; los demás tipos,
    /// FolioCatalogos.
    /// </summary>
    public class FolioGenerator : IFolioGenerator
    {
        public FolioGenerator(CatalogoController catalogoController)
        {
            CatalogoController = catalogoController;
        }

        public CatalogoController CatalogoController { get; }

        private static PropertyInfo Contador(Type tipo) =>
            typeof(FolioValues).GetProperties().FirstOrDefault(p => p.PropertyType == typeof(Folio) && tipo.Name.Length >= 5
                && p.Name.StartsWith("Folio" + tipo.Name.Substring(0, 5)))
            ?? typeof(FolioValues).GetProperty(nameof(FolioValues.FolioCatalogos));

        /// <summary>
        /// Cambia el contador del tipo con cambio (que regresa falso para no guardar) y lo guarda.
        /// </summary>
        private int Actualiza(Type tipo, Func<Folio, bool> cambio)
        {
            using (var context = CatalogoController.CreateContext())
            {
                var valores = context.FoliosConfig.FirstOrDefault();
                if (valores == null)
                {
                    valores = new FolioValues { ItemId = Guid.NewGuid(), Clave = "FOLIOS" };
                    foreach (var p in typeof(FolioValues).GetProperties().Where(p => p.PropertyType == typeof(Folio)))
                        p.SetValue(valores, new Folio());
                    context.FoliosConfig.Add(valores);
                }
                var folio = (Folio)Contador(tipo).GetValue(valores);
                if (cambio(folio))
                    context.SaveChanges();
                return folio.Value;
            }
        }

        public string NextFolio(ItemApplication itemApplication) =>
            Actualiza(itemApplication.GetType(), f => { f.Value++; return true; }).ToString();

        public string ReasignaFolio(string folio, ItemApplication itemApplication)
        {
            DeleteFolio(folio, itemApplication.GetType());
            return NextFolio(itemApplication);
        }

        public bool DeleteFolio(string clave) => DeleteFolio(clave, typeof(ItemApplication));

        /// <summary>
        /// Solo el último folio dado se libera (el contador regresa uno); regresa si se liberó.
        /// </summary>
        private bool DeleteFolio(string clave, Type tipo)
        {
            var liberado = false;
            Actualiza(tipo, f => liberado = int.TryParse(clave, out var numero) && numero == f.Value && f.Value-- > 0);
            return liberado;
        }
    }
}
