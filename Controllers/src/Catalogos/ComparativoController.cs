/*
 * Serves the catalog of purchase comparisons (Comparativo) for the selected project through the
 * CatalogoController overrides, many of which return null or have empty bodies here. The parts
 * that do work are the catalog title, the cancel check and GetComparativo. GetComparativo builds a
 * new open comparison in memory from a quote, using the selected organization and project.
 * SePuedeCancelar expects items of type Comparativo, and an empty-string result means the item can
 * be cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Catalogos
{
    public class ComparativoController : CatalogoController
    {
        public override void Delete(Guid guid)
        {
        }

        public ComparativoController() : base()
        {

        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            return null;
        }

        public override string GetCatalogoName()
        {
            // The title embeds the selected project's NombreDelProyecto, so SelectedProject must
            // be set before this is called.
            return $"Comparativos del proyecto {SelectedProject.NombreDelProyecto()}";
        }

        public override string CanDelete(ItemApplication item)
        {
            return null;
        }

        public override IViewModelBase GetViewModel()
        {
            return null;
        }

        /// <summary>
        /// Casts to Comparativo; only an open comparison (Abierta, as GetComparativo builds it) can
        /// be cancelled. An empty string means the item can be cancelled.
        /// </summary>
        public override string SePuedeCancelar(ItemApplication itemApplication)
        {
            Comparativo item = (Comparativo)itemApplication;
            string mensaje = "";
            if (!(item.Estado == ComparativoDeCompras.Abierta))
            {
                mensaje = $"No es posible cancelar un comparativo en estado {item.Estado}";
            }

            return mensaje;
        }

        public override ItemApplication GetItem(Guid guid)
        {
            return null;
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
            return null;
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            return null;
        }

        public override ItemViewModelBase GetItemViewModel()
        {
            return null;
        }

        public override bool RecalculaCatalogo()
        {
            return true;
        }

        /// <summary>
        /// Builds the comparison in memory only; nothing is saved here. CantidadSolicitada counts
        /// the quote's detail lines, not units, and CantidadEntragas starts equal to it, so a quote
        /// with 4 detalles gives 4 and 4.
        /// </summary>
        public Comparativo GetComparativo(Cotizacion cotizacion)
        {
            Comparativo comparativo = new Comparativo();
            comparativo.Organization = SelectedOrganization;
            comparativo.Project = SelectedProject;
            comparativo.ClaveDelProyecto = cotizacion.ClaveDelProyecto;
            comparativo.CotizacionGuid = cotizacion.Guid;
            comparativo.Estado = ComparativoDeCompras.Abierta;
            // Only the date part of the local clock is kept, so the time is midnight.
            comparativo.Fecha = DateTime.Now.Date;
            comparativo.ClaveDeProveedor = cotizacion.ClaveDeProveedor;
            comparativo.CantidadSolicitada = cotizacion.Detalles.Count;
            comparativo.CantidadEntragas = comparativo.CantidadSolicitada;

            return comparativo;

        }

    }
}
