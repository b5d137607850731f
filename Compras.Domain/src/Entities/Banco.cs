/*
 * Holds a single name value, limited to 80 characters by a MaxLength annotation, on top of
 * whatever the ItemApplication base class supplies.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Banco : ItemApplication
    {
        private string nombre;

        [MaxLength(80, ErrorMessage = "La longitud del nombre del banco es de máximo 80 caracteres")]
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        public Banco()
        {

        }
    }
}
