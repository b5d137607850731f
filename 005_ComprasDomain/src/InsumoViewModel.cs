using Compras.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Compras.Domain
{
    /// <summary>
    /// Holds the unit categories and families offered as choices; both lists start null and stay
    /// null until a caller assigns them.
    /// </summary>
    public class InsumoViewModel : ItemViewModelBase
    {
        private IEnumerable<CategoriaUnidad> categoriasUnidad;
        private IEnumerable<Familia> familias;

        public IEnumerable<CategoriaUnidad> CategoriasUnidad
        {
            get { return categoriasUnidad; }
            set { categoriasUnidad = value; }
        }
        public IEnumerable<Familia> Familias
        {
            get { return familias; }
            set { familias = value; }
        }

        public InsumoViewModel() { }
        
    }
}
