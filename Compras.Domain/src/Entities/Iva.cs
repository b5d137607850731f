/*
 * Maps a tax rate record to the "Ivas" table through data annotations, keyed to a project and
 * client number, with a name and a decimal rate.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Compras.Domain.Entities
{
    [Table("Ivas")]
    public class Iva : ItemApplication
    {
        private decimal _tasa;
        public int NumeroDeProyecto { get; set; }
        public int NumeroDeCliente { get; set; }
        /// <summary>
        /// Validation rejects names longer than 80 characters and reports the Spanish message given
        /// here.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        public string Nombre { get; set; }

        /// <summary>
        /// The rate is stored and returned exactly as given, with no rounding applied.
        /// </summary>
        public decimal Tasa
        {
            get { return _tasa;}
            set { _tasa = value; }
        }
    }
}
