/*
 * Extends the quotation report data with a DetalleCotizacion list, so that one object carries both
 * the quotations and their lines.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteCotizacionesConDetalle : DatosReporteCotizaciones, INotifyPropertyChanged {
        private List<DetalleCotizacion> detalles { get; set; }
        public List<DetalleCotizacion> Detalles {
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
