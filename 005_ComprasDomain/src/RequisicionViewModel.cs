using Compras.Domain.Entities;

using System.Collections.Generic;

namespace Compras.Domain
{
    /// <summary>
    /// Holds Surtido, SolicitudDeSurtido and the Categorias and Insumos collections beside the
    /// inherited item data.
    /// </summary>
    public class RequisicionViewModel : ItemViewModelBase
    {
        public Surtido Surtido { get; set; }
        public SolicitudDeSurtido SolicitudDeSurtido { get; set; }
        public IEnumerable<CategoriaUnidad> Categorias { get; set; }
        public IEnumerable<Insumo> Insumos { get; set; }

    }
}
