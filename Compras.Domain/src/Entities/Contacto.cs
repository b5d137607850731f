namespace Compras.Domain.Entities
{
    /// <summary>
    /// Supplier contact stored in the columns of the supplier.
    /// </summary>
    public class Contacto
    {
        internal string nombre;
        internal string telefono;
        internal string apellido;
        internal string email;

        public string Nombre { get => nombre; set => nombre = value; }
        public string Telefono { get => telefono; set => telefono = value; }
        public string Apellido { get => apellido; set => apellido = value; }
        public string Email { get => email; set => email = value; }
    }
}
