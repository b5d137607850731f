using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Table name is fixed to "Pagos" rather than left to Entity Framework's naming convention.
    /// </summary>
    [Table("Pagos")]
    public class Pago : ItemApplication
    {
        /// <summary>
        /// The bank is held by key and by Guid. Only NombreBanco is left out of storage.
        /// </summary>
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
        /// <summary>
        /// Cheque and Referencia are each capped at 50 characters by MaxLength.
        /// </summary>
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
            set { importe = value; }
        }
        [NotMapped]
        [Browsable(false)]
        public bool Modificar
        {
            get { return true; }
            set { modificar = value; }
        }

        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }
        /// <summary>
        /// NotMapped: display text only. It is lost on reload and must be filled from the bank
        /// record.
        /// </summary>
        [NotMapped]
        public string NombreBanco
        {
            get { return nombreBanco; }
            set { nombreBanco = value; }
        }
        /// <summary>
        /// Invoice this payment is applied to.
        /// </summary>
        public Factura Factura {
            get { return factura; }
            set { factura = value; }
        }

        /// <summary>
        /// Parameterless constructor so Entity Framework can materialize rows.
        /// </summary>
        public Pago() { }
        public Pago(Factura factura) {                    
        }        
    }
}
