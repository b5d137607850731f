/*
 * Extends the purchase-order report data with a DetalleOrdenDeCompra list, so that one object
 * carries both the orders and their lines.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteOrdenesDeCompraConDetalle : DatosReporteOrdenesDeCompra, INotifyPropertyChanged {
        private List<DetalleOrdenDeCompra> detalles { get; set; }
        public List<DetalleOrdenDeCompra> Detalles {
            get {
                return this.detalles;
            }
            set {
                this.detalles = value;
                // The null check skips raising the event when no handler is attached. Only
                // assigning a new list notifies; adding items to the current list raises nothing.
                if ((this.PropertyChanged != null)) {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Detalles"));
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
