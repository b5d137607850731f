namespace Compras.Domain.Entities
{
    /// <summary>
    /// Adds a Categoria label so conversion lines can be grouped by category.
    /// </summary>
    public class DetalleCategoriaUnidadGrouped: DetalleCategoriaUnidad
    {
        private string _categoria;

        public string Categoria { get => _categoria; set => _categoria = value; }
    }
}
