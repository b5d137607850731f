/*
 * Report data that pairs a list of InsumoAcumulado with a DetalleInsumoAcumulado list, where
 * replacing Detalles raises this class's own PropertyChanged event.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteInsumosCompradosPorObra : DatosReporteModulo3 {
        public IList<InsumoAcumulado> InsumosAcumulados { get; set; }
        private List<DetalleInsumoAcumulado> detalles { get; set; }
        public List<DetalleInsumoAcumulado> Detalles {
            get {
                return this.detalles;
            }
            set {
                this.detalles = value;
                // The null check skips raising the event when no handler is attached. Only
                // assigning a new list notifies; changing items inside the list does not.
                if ((this.PropertyChanged != null)) {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Detalles"));
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
