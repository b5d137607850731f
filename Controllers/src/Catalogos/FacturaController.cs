/*
 * Manages invoices (Factura) of the selected organization and project: listing by order date,
 * loading copies, filling the view model, cancel and delete checks, and deletion. Deleting an
 * invoice also deletes the payments found through pagosGuid and reverses each payment's effect on
 * its charged bank, all in one TransactionScope. SePuedeCancelar supplies the message that
 * CanDelete relies on. The methods that read data wrap the shared unitOfWork in a using block, so
 * Delete calls GetItem before opening it again.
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
    public class FacturaController : CatalogoController
    {

        public Datos datos;

        public override void Delete(Guid guid)
        {
            // The invoice is loaded through GetItem, whose copy carries pagosGuid; this happens
            // before the unit of work and the scope are opened.
            Factura itemToDelete = (Factura)GetItem(guid);
            using (unitOfWork)
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, new TimeSpan(0, Seguridad.seguridad.Timeout, 0)))
            {
                if (itemToDelete.pagosGuid != null)
                {
                    // Each payment is looked up within the selected organization and project; a
                    // guid that matches nothing is skipped.
                    foreach (var pagoGuid in itemToDelete.pagosGuid)
                    {
                        Pago pago = (Pago)unitOfWork.PagoRepository
                            .Get(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && x.ProjectGuid.Equals(SelectedProject.Guid) && x.Guid.Equals(pagoGuid))
                            .FirstOrDefault();
                        if (pago != null)
                        {
                            Banco banco = unitOfWork.BancoRepository.Get(x => x.Guid == pago.BancoCargoGuid).FirstOrDefault();
                            if (banco != null)
                            {
                                // Deposits and transfers give the amount back to Saldo, so Saldo
                                // 1000 and a transfer of 200 leave 1200. Cheques instead lower
                                // ChequesEnTransito by the amount. Other payment types leave the
                                // bank values as they are, but the bank is still updated.
                                if (pago.Tipo == TipoDePago.Deposito || pago.Tipo == TipoDePago.Transferencia)
                                    banco.Saldo = banco.Saldo + pago.Monto;
                                else if (pago.Tipo == TipoDePago.Cheque)
                                    banco.ChequesEnTransito = banco.ChequesEnTransito - pago.Monto;

                                unitOfWork.BancoRepository.Update(banco);
                            }

                            // The payment is deleted whether or not its bank was found.
                            unitOfWork.PagoRepository.Delete(pago);
                        }
                    }
                }
                unitOfWork.FacturaRepository.Delete(itemToDelete);
                // Bank updates, payment deletions and the invoice deletion are saved together.
                // They commit only when scope.Complete runs, and an exception before that rolls
                // all of them back.
                unitOfWork.Save();
                scope.Complete();
                unitOfWork.Dispose();
            }
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            using (unitOfWork)
            {
                // Filters by organization and project, orders by the related order's Clave, then
                // keeps invoices whose order date falls between fechaInicial and fechaFinal
                // inclusive.
                return unitOfWork.FacturaRepository.GetAll(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && (x.ProjectGuid.Equals(SelectedProject.Guid)))
                    .OrderBy(x => x.Orden.Clave)
                    .Where(x => x.Orden.Fecha.Date >= fechaInicial.Date && x.Orden.Fecha.Date <= fechaFinal);
            }
        }

        public FacturaController() : base()
        {

        }

        public override string GetCatalogoName()
        {
            return $"Consulta de facturas del proyecto {SelectedProject.NombreDelProyecto()}";
        }

        public override string CanDelete(ItemApplication item)
        {
            // A non-empty message from SePuedeCancelar, checked character by character by LINQ
            // Any, blocks the delete; the refusal reports the invoice's Estado.
            if (SePuedeCancelar(item).Any())
            {
                return $"No se puede Borrar una factura con estado {item.Estado}";
            }
            return "";
        }

        public override string SePuedeCancelar(ItemApplication itemApplication)
        {
            Factura factura = (Factura)itemApplication;
            using (unitOfWork)
            {
                string mensajeNoCancelable = "";
                // An invoice that is already cancelled gets one message at once, and no payments
                // are checked.
                if (factura.Estado == EstadoDeOperacion.Cancelada)
                {
                    mensajeNoCancelable = $"La factura ya está cancelada.";
                }
                else
                {
                    if (factura.pagosGuid != null)
                    {

                        foreach (var pagoGuid in factura.pagosGuid)
                        {
                            Pago pago = (Pago)unitOfWork.PagoRepository
                                .Get(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && x.ProjectGuid.Equals(SelectedProject.Guid) && x.Guid.Equals(pagoGuid))
                                .FirstOrDefault();
                            if (pago != null)
                            {
                                Banco banco = unitOfWork.BancoRepository.Get(x => x.Guid == pago.BancoCargoGuid).FirstOrDefault();
                                // A payment counts against cancelling when its bank's Saldo is
                                // below its Monto, such as Saldo 100 against Monto 250. Each such
                                // payment appends its own block to the message, so several can
                                // pile up. A missing payment or bank adds nothing.
                                if (banco != null && banco.Saldo < pago.Monto)
                                {
                                    // The date uses the current culture's abbreviated month name
                                    // through the dd/MMM/yy format.
                                    mensajeNoCancelable += $"\nPago en: {banco.Descripcion}. El saldo es menor al cargo \nPago en tránsito {pago.Fecha.ToString("dd/MMM/yy")} {pago.Monto}\nSaldos bancario {banco.Saldo}";
                                }
                            }
                        }
                    }
                }

                return mensajeNoCancelable;
            }
        }

        /// <summary>
        /// Copies header and total fields and pagosGuid, which Delete and SePuedeCancelar read.
        /// Returns null when the guid is not in the selected organization and project.
        /// </summary>
        public override ItemApplication GetItem(Guid guid)
        {
            using (unitOfWork)
            {
                return unitOfWork.FacturaRepository
                    .Get(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && x.ProjectGuid.Equals(SelectedProject.Guid) && x.Guid.Equals(guid))
                    .Select(item => new Factura()
                    {
                        Guid = item.Guid,
                        OrganizationGuid = item.OrganizationGuid,
                        ProjectGuid = item.ProjectGuid,
                        Fecha =  item.Fecha,
                        Clave = item.Clave,
                        OrdenGuid = item.OrdenGuid,
                        ClaveDelProyecto = item.ClaveDelProyecto,
                        ClaveDeProveedor = item.ClaveDeProveedor,
                        CantidadSolicitada = item.CantidadSolicitada,
                        CantidadEntregas = item.CantidadEntregas,
                        DebeTotal = item.DebeTotal,
                        PagosTotal = item.PagosTotal,
                        Estado = item.Estado,
                        pagosGuid = item.pagosGuid,
                    })
                    .FirstOrDefault();
            }
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            using (unitOfWork)
            {
                FacturaViewModel item = (FacturaViewModel)itemViewModel;
                // A guid outside the selected organization and project leaves dataItem null, and
                // the first assignment below then throws NullReferenceException.
                Factura dataItem = (Factura)unitOfWork.FacturaRepository.Get(x => x.OrganizationGuid.Equals(SelectedOrganization.Guid) && x.ProjectGuid.Equals(SelectedProject.Guid) && x.Guid.Equals(guid)).FirstOrDefault();

                item.Guid = dataItem.Guid;
                item.OrganizationGuid = dataItem.OrganizationGuid;
                item.ProjectGuid = dataItem.ProjectGuid;
                item.Clave = dataItem.Clave;
                item.Fecha = dataItem.Fecha;
                item.OrdenGuid = dataItem.OrdenGuid;
                item.ClaveDelProyecto = dataItem.ClaveDelProyecto;
                item.ClaveDeProveedor = dataItem.ClaveDeProveedor;
                item.CantidadSolicitada = dataItem.CantidadSolicitada;
                item.CantidadEntregas = dataItem.CantidadEntregas;
                item.Estado = dataItem.Estado;
                // DebeTotal, PagosTotal and pagosGuid are not copied into the view model here.
                item.MonedaClave = dataItem.MonedaClave;
            }
        }

        public override Interfaces.IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            // A new invoice starts open, dated today at midnight, with zero quantities and the
            // keys of the selected organization and project.
            Factura newItem = new Factura();

            newItem.OrganizationGuid = SelectedOrganization.Guid;
            newItem.ProjectGuid = SelectedProject.Guid;
            newItem.ClaveDelProyecto = SelectedProject.ClaveDelProyecto;
            newItem.Fecha = DateTime.Now.Date;
            newItem.CantidadEntregas = 0;
            newItem.CantidadSolicitada = 0;
            newItem.Estado = EstadoDeOperacion.Abierta;

            return newItem;
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            // Returns the same copy as GetItem, holding only the fields that its projection
            // copies.
            return (Factura)GetItem(guid);
        }

        public override bool RecalculaCatalogo()
        {
            return true;
        }

        public Factura GetFactura(Cotizacion cotizacion)
        {
            // The invoice is built in memory only. CantidadSolicitada is the number of the quote's
            // detail lines and CantidadEntregas starts equal to it, so a quote with 5 detalles
            // gives 5 and 5.
            Factura factura = new Factura();
            factura.OrganizationGuid = SelectedOrganization.Guid;
            factura.ProjectGuid = SelectedProject.Guid;
            factura.ClaveDelProyecto = cotizacion.ClaveDelProyecto;
            factura.Estado = EstadoDeOperacion.Abierta;
            factura.Fecha = DateTime.Now.Date;
            factura.ClaveDeProveedor = cotizacion.ClaveDeProveedor;
            factura.CantidadSolicitada = cotizacion.Detalles.Count;
            factura.CantidadEntregas = factura.CantidadSolicitada;

            return factura;
        }

    }
}
