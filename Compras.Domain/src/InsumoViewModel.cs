/*
 * Adds two lookup sequences, CategoriaUnidad and Familia entities, to the inherited item state.
 * Both are stored and returned exactly as given, with no checks, so each stays null until a caller
 * assigns it.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Data.Entity;

namespace Compras.Domain
{
    public class InsumoViewModel : Compras.Domain.ItemViewModelBase
    {
        private IEnumerable<CategoriaUnidad> _CategoriasUnidad;
        public IEnumerable<CategoriaUnidad> CategoriasUnidad
        {
            get
            {
                return _CategoriasUnidad;
            }
            set
            {
                _CategoriasUnidad = value;
            }
        }

        private IEnumerable<Familia> _Familias;
        public IEnumerable<Familia> Familias
        {
            get
            {
                return _Familias;
            }
            set
            {
                _Familias = value;
            }
        }
    }
}
