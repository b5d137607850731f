using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Invoice detail line that points to a purchase order by both key and Guid and belongs to one
    /// Factura.
    /// </summary>
    public class DetalleFactura : ItemApplication
    {
        private string claveOrdenDeCompra;
        private Guid idOrdenDeCompra;
        private decimal importe;
        private string comentario;
        private DateTime fecha;
        private Factura factura;

        [MaxLength(80, ErrorMessage = "La longitud de la clave del banco es de máximo 80 caracteres")]
        public string ClaveOrdenDeCompra
        {
            get { return claveOrdenDeCompra; }
            set { claveOrdenDeCompra = value; }
        }
        /// <summary>
        /// Hidden from bound UIs. The visible link to the order is ClaveOrdenDeCompra.
        /// </summary>
        [Browsable(false)]
        public Guid IdOrdenDeCompra
        {
            get { return idOrdenDeCompra; }
            set { idOrdenDeCompra = value; }
        }
        public decimal Importe
        {
            get { return importe; }
            set { importe = value; }
        }
        [MaxLength(50, ErrorMessage = "La longitud de la referencia del cheque es de máximo 20 caracteres")]
        public string Comentario
        {
            get { return comentario; }
            set { comentario = value; }
        }
        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }
        /// <summary>
        /// Navigation to the owning invoice.
        /// </summary>
        public Factura Factura
        {
            get { return factura; }
            set { factura = value; }
        }

        /// <summary>
        /// Parameterless constructor so Entity Framework can materialize rows.
        /// </summary>
        public DetalleFactura() { }
        public DetalleFactura(Factura factura)
        {
        }
    }
}
