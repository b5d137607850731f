/*
 * Report data over Costo rows. GranTotal adds up, for each distinct ClaveInsumo, the Restan
 * balance of that key's last row.
 */
using Compras.Domain;
using Controllers;
using System.Collections.Generic;
using System.Linq;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteMontoAlmacen : DatosReporteModulo3 {
        public IList<Costo> DatosCosteo { get; set; }

        public decimal GranTotal {
            get {
                decimal granTotal = 0;
                // DatosCosteo must be set before GranTotal is read. The list order decides which
                // row counts as last, and each such row's Restan must hold a value.
                var lista = DatosCosteo.ToList();

                // Example: rows A(Restan 5), B(3), A(7) give the keys A and B. The last A is 7 and
                // the last B is 3, so the total is 10. An empty list gives 0.
                foreach (var insumo in lista.Select(x => x.ClaveInsumo).Distinct().ToList()) {
                    var detalle = lista.Where(x => x.ClaveInsumo == insumo);

                    if (detalle.Any()) {
                        var ultimoRegistro = detalle.Last();
                        granTotal += ultimoRegistro.Saldos.Restan.Value;
                    }
                }
                return granTotal;
            }
        }
    }
}
