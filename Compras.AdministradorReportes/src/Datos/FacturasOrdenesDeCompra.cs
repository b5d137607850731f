using System;

namespace Compras.AdministradorReportes.Datos
{
    /// <summary>
    /// Un renglón de factura con su factura, su proveedor y la orden de compra que cubre.
    /// </summary>
    public class FacturasOrdenesDeCompra
    {
        public string ClaveOrdenDeCompra { get; set; }
        public string ClaveFactura { get; set; }
        public string ProveedorClave { get; set; }
        public string ProveedorNombre { get; set; }
        public string RequisicionClave { get; set; }
        public string ProyectoClave { get; set; }
        public DateTime FechaDeFactura { get; set; }
        public DateTime FechaDetalle { get; set; }
        public decimal Importe { get; set; }
        public decimal ImporteDetalle { get; set; }
        public decimal ImportePagado { get; set; }
    }
}
