/*
 * Holds one detail record as plain mutable data, four text values and three decimal amounts, with
 * the Serializable attribute marking the type for runtime serialization.
 */
using System;
using Compras.ServicioSerializar;

namespace Compras.Domain.XML
{
    [Serializable]
    public partial class DetalleSurtidoXml
    {
        private string _claveDelInsumo;
        private string _unidadSurtida;
        private string _descripcion;
        /// <summary>
        /// Decimal keeps exact base-10 values, so a quantity like 0.1 is stored without binary
        /// rounding error.
        /// </summary>
        private decimal _cantidadSurtida;
        private decimal _cantidadOrdenada;
        private decimal _precioDeSurtido;
        private string _observaciones;
        /// <summary>
        /// Each property passes its value straight to its field with no checks, so null text,
        /// negative amounts or a CantidadSurtida above CantidadOrdenada are kept as given.
        /// </summary>
        public string ClaveDelInsumo { get => _claveDelInsumo; set => _claveDelInsumo = value; }
        public string UnidadSurtida { get => _unidadSurtida; set => _unidadSurtida = value; }
        public string Descripcion { get => _descripcion; set => _descripcion = value; }
        public decimal CantidadSurtida { get => _cantidadSurtida; set => _cantidadSurtida = value; }
        public decimal CantidadOrdenada { get => _cantidadOrdenada; set => _cantidadOrdenada = value; }
        public decimal PrecioDeSurtido { get => _precioDeSurtido; set => _precioDeSurtido = value; }
        public string Observaciones { get => _observaciones; set => _observaciones = value; }
    }
}
