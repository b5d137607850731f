using System;

namespace Compras.Domain.XML
{
    [Serializable]
    public class DetalleSurtidoXml
    {
        public string ClaveDelInsumo { get; set; }
        public string UnidadSurtida { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Decimal keeps fractional quantities and prices exact, without binary floating-point
        /// rounding.
        /// </summary>
        public decimal CantidadSurtida { get; set; }
        public decimal CantidadOrdenada { get; set; }
        public decimal PrecioDeSurtido { get; set; }
        public string Observaciones { get; set; }
    }
}
