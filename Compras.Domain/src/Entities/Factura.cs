/*
 * Holds an invoice's header data, its detail lines and payments, and the amounts billed and paid.
 * Both collections are BindingLists created lazily on first read. The remaining balance is
 * computed from Importe and ImportePagado rather than stored, so it is excluded from mapping.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Factura : ItemApplication
    {
        private DateTime fecha;
        private String proveedorClave;
        private String numero;
        private String folio;
        /// <summary>
        /// Exposed as IdProveedor, not under its own field name.
        /// </summary>
        private Guid proveedorId;
        private BindingList<DetalleFactura> detalles;
        private BindingList<Pago> pagos;
        [ItemEqual]
        private decimal importePagado;
        [ItemEqual]
        private decimal importe = 0;

        public DateTime Fecha
        {
            get
            {
                return this.fecha;
            }

            set
            {
                this.fecha = value;
            }
        }

        [ItemEqual]
        [Required(ErrorMessage = "Debe indicar un proveedor")]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        public String ProveedorClave
        {
            get
            {
                return this.proveedorClave;
            }

            set
            {
                this.proveedorClave = value;
            }
        }

        [ItemEqual]
        public String Numero
        {
            get
            {
                return this.numero;
            }

            set
            {
                this.numero = value;
            }
        }

        [ItemEqual]
        public String Folio
        {
            get
            {
                return this.folio;
            }

            set
            {
                this.folio = value;
            }
        }

        [Browsable(false)]
        public Guid IdProveedor
        {
            get
            {
                return this.proveedorId;
            }

            set
            {
                this.proveedorId = value;
            }
        }

        [Browsable(false)]
        [ItemEqual]
        public BindingList<DetalleFactura> Detalles
        {
            // Creates an empty list on first read, so callers can add lines without a null check.
            // Assigning null through the setter just makes the next read create a fresh empty
            // list.
            get
            {
                if (this.detalles == null)
                {
                    this.detalles = new BindingList<DetalleFactura>();
                }

                return this.detalles;
            }
            set
            {
                this.detalles = value;
            }
        }

        [Browsable(false)]
        public BindingList<Pago> Pagos
        {
            // Same lazy creation as Detalles, so the getter never returns null.
            get
            {
                if (this.pagos == null)
                {
                    this.pagos = new BindingList<Pago>();
                }

                return this.pagos;
            }
            set
            {
                this.pagos = value;
            }
        }

        [ItemEqual]
        public decimal Importe
        {
            get
            {
                return this.importe;
            }

            set
            {
                this.importe = value;
            }
        }

        [ItemEqual]
        public decimal ImportePagado { get { return this.importePagado; } set { this.importePagado = value; } }

        /// <summary>
        /// Decimal.Round with two places uses banker's rounding. Importe 100.005 and ImportePagado
        /// 50 leave 50.005, which rounds to 50.00, while 50.015 would round to 50.02. The result is
        /// negative when more has been paid than billed.
        /// </summary>
        [NotMapped]
        public decimal ImporteRestante
        {
            get
            {

                return Decimal.Round(this.Importe - this.ImportePagado, 2);
            }
        }

        public Factura()
        {

        }
    }
}
