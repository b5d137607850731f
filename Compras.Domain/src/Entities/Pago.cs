/*
 * Records one payment against a Factura: the bank key and id, check number, reference, amount and
 * date. NombreBanco and Modificar exist only in memory. The Factura property and the constructor
 * that takes one link the payment to its invoice, in what the file's comment calls an Entity
 * Framework one-to-many relation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Maps the class to a table named Pagos instead of the name Entity Framework would derive by
    /// convention.
    /// </summary>
    [Table("Pagos")]
    public class Pago : ItemApplication
    {
        private string claveBanco;
        private Guid idBanco;
        private string cheque;
        private string referencia;
        private decimal importe;
        private bool modificar;
        private DateTime fecha;
        private string nombreBanco;
        private Factura factura;

        [MaxLength(80, ErrorMessage = "La longitud de la clave del banco es de máximo 80 caracteres")]
        public string ClaveBanco
        {
            get { return claveBanco; }
            set { claveBanco = value; }
        }

        [Browsable(false)]
        public Guid IdBanco
        {
            get { return idBanco; }
            set { idBanco = value; }
        }
        
        [MaxLength(50, ErrorMessage = "La longitud de la clave del cheque es de máximo 20 caracteres")]
        public string Cheque
        {
            get { return cheque; }
            set { cheque = value; }
        }

        [MaxLength(50, ErrorMessage = "La longitud de la referencia del cheque es de máximo 20 caracteres")]
        public string Referencia
        {
            get { return referencia; }
            set { referencia = value; }
        }

        public decimal Importe
        {
            get { return importe; }
            set { importe = value;  }
        }

        /// <summary>
        /// A flag kept only in memory: NotMapped keeps it out of the database and Browsable(false)
        /// hides it from property grids, so it is false on any freshly loaded row.
        /// </summary>
        [Browsable(false)]
        [NotMapped]
        public bool Modificar
        {
            get { return modificar; }
            set { modificar = value; }
        }

        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }

        /// <summary>
        /// Not stored; after loading it stays empty until something fills it, while ClaveBanco and
        /// IdBanco are what persist.
        /// </summary>
        [NotMapped]
        public string NombreBanco
        {
            get { return nombreBanco; }
            set { nombreBanco = value; }
        }

        // Referencia a la factura de Entity Framework
        // Se establece la relación uno a muchos
        public Factura Factura
        {
            get { return factura; }
            set { factura = value; }
        }

        public Pago()
        {

        }

        /// <summary>
        /// Sets only the back-reference field; adding the payment to any collection on the invoice
        /// is left to the caller.
        /// </summary>
        public Pago(Factura factura)
        {
            this.factura = factura;
        }
    }
}
