/*
 * Holds one project entry: its path, connection data, key, description and an error text, selected
 * by default.
 */
namespace Compras.Domain
{
    public class DataProyecto
    {
        public bool Selected { get; set; } = true;
        public string Path { get; set; }
        public string DataConnection { get; set; }
        public string Clave { get; set; }
        public string Descripcion { get; set; }
        public string Error { get; set; }
    }
}
