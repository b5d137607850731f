using System.ComponentModel.DataAnnotations;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Bank entity. Only its name is held here, capped at 80 characters.
    /// </summary>
    public class Banco : ItemApplication
    {
        private string nombre;
        [MaxLength(80, ErrorMessage = "La longitud del nombre del banco es de máximo 80 caracteres")]
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        public Banco() { }
    }
}
