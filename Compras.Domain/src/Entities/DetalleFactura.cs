/*
 * Holds one line attached to a Factura: a purchase-order key and id, an amount, a comment and a
 * date. The Factura property and the constructor that takes a Factura link the line back to its
 * parent, and the file's own comment ties that link to an Entity Framework one-to-many relation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Compras.Domain.Entities
{
    public class DetalleFactura : ItemApplication
    {
        
        private string claveOrdenDeCompra;
        private Guid idOrdenDeCompra;
        private decimal importe;
        private string comentario;
        private DateTime fecha;
        private Factura factura;

        [ItemEqual()]
        [MaxLength(80, ErrorMessage = "La longitud de la clave del banco es de máximo 80 caracteres")]
        public string ClaveOrdenDeCompra
        {
            get { return claveOrdenDeCompra; }
            set { claveOrdenDeCompra = value; }
        }

        [Browsable(false)]
        public Guid IdOrdenDeCompra
        {
            get { return idOrdenDeCompra; }
            set { idOrdenDeCompra = value; }
        }

        [ItemEqual()]
        public decimal Importe
        {
            get { return importe; }
            set { importe = value; }
        }

        [ItemEqual()]
        [MaxLength(50, ErrorMessage = "La longitud de la referencia del cheque es de máximo 20 caracteres")]
        public string Comentario
        {
            get { return comentario; }
            set { comentario = value; }
        }

        [ItemEqual()]
        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }

        // Referencia a la factura de Entity Framework
        // Se establece la relación uno a muchos
        public Factura Factura
        {
            get
            {
                return factura;
            }
            set
            {
                factura = value;
            }
        }

        public DetalleFactura()
        {

        }

        /// <summary>
        /// Sets only the back-reference field; it does not add this line to any collection on the
        /// invoice, so callers must do that if they need it.
        /// </summary>
        public DetalleFactura(Factura factura)
        {
            this.factura = factura;
        }
    }
}
