/*
 * Serves settings records to the catalog base. Listing orders them by ItemId descending, lookup
 * matches ItemId rather than Id, and deletion and the child controller defer to the base. Editing
 * copies the listed setting fields from the edited item onto the stored one.
 */
using Compras.Domain.Entities;
using Controllers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.Catalogos
{
    public class ParametroController : CatalogoController
    {
        public override void Delete(Guid guid)
        {
            base.Delete(guid);
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            return datos.Parametros.OrderByDescending(c => c.ItemId);
        }

        public override ItemApplication GetItem(Guid guid)
        {
            // First throws when no record has that ItemId.
            return datos.Parametros.Where(c => c.ItemId == guid).First();
        }

        public override void CopyParticularFields(ItemApplication item1, ItemApplication item2)
        {
            // Fields flow from item1 to item2; ProveedoresOrdenDeCompraXLS and ExcelFormat copied
            // here decide how many suppliers GeneraExcelOrdenDeCompra scores and which layout it
            // uses.
            Parametro item11 = (Parametro)item1;
            Parametro item22 = (Parametro)item2;

            item22.FiltroLaboral = item11.FiltroLaboral;
            item22.Proveedores = item11.Proveedores;
            item22.DecuentoPorPagoAnticipadoUSD = item11.DecuentoPorPagoAnticipadoUSD;
            item22.DecuentoPorPagoAnticipadoMXN = item11.DecuentoPorPagoAnticipadoMXN;
            item22.DecuentoPorPagoAnticipadoEUR = item11.DecuentoPorPagoAnticipadoEUR;
            item22.PeriodoCreditoUSD = item11.PeriodoCreditoUSD;
            item22.PeriodoCreditoMXN = item11.PeriodoCreditoMXN;
            item22.PeriodoCreditoEUR = item11.PeriodoCreditoEUR;
            item22.ProveedoresOrdenDeCompraXLS = item11.ProveedoresOrdenDeCompraXLS;
            item22.ProveedoresWEB = item11.ProveedoresWEB;
            item22.Impuesto = item11.Impuesto;
            item22.Utilidad = item11.Utilidad;
            item22.Indirecto = item11.Indirecto;
            item22.Financiamiento = item11.Financiamiento;
            item22.Cargo = item11.Cargo;
            item22.TextoIzquierdaVsDerecha = item11.TextoIzquierdaVsDerecha;
            item22.ExcelFormat = item11.ExcelFormat;
            item22.CondicionesComerciales = item11.CondicionesComerciales;
            item22.Consideraciones = item11.Consideraciones;
            item22.CondicionesGenerales = item11.CondicionesGenerales;
        }

        public override IAddEditController GetChildController()
        {
            return base.GetChildController();
        }

        public override ItemApplication GetNewItem()
        {
            return new Parametro();
        }
    }
}
