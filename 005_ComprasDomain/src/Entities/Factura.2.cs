using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Fields and properties marked ItemEqual take part in whatever comparison that attribute
    /// drives, including the private fields.
    /// </summary>
    public class Factura:ItemApplication
    {
        private DateTime fecha;
        private string proveedorClave;
        private string numero;
        private string folio;
        private Guid idProveedor;
        private BindingList<DetalleFactura> _detalles;
        private BindingList<Pago> _pagos;

        [ItemEqual]
        decimal importePagado;
        public DateTime Fecha { get => fecha; set => fecha = value; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        [Required(ErrorMessage = "Debe indicar un proveedor")]
        [ItemEqual]
        public string ProveedorClave { get => proveedorClave; set => proveedorClave = value; }
        [ItemEqual]
        public string Numero { get => numero; set => numero = value; }
        [ItemEqual]
        public string Folio { get => folio; set => folio = value; }
        [Browsable(false)]
        public Guid IdProveedor { get => idProveedor; set => idProveedor = value; }
        [Browsable(false)]

        public BindingList<DetalleFactura> Detalles { get => _detalles; set => _detalles = value; }
        [Browsable(false)]
        public BindingList<Pago> Pagos { get => _pagos; set => _pagos = value; }
        [ItemEqual]
        public decimal Importe { get => importe; set => importe = value; }
        [ItemEqual]
        public decimal ImportePagado { get => importePagado; set => importePagado = value; }

        [ItemEqual]
        [NotMapped]
        public decimal ImporteRestante => Importe - ImportePagado;

        [ItemEqual]
        decimal importe;

        /// <summary>
        /// Only Detalles is created here. Pagos stays null until assigned, so code reading payments
        /// must handle null.
        /// </summary>
        public Factura()
        {
            Detalles = new BindingList<DetalleFactura>();
        }
    }
}
