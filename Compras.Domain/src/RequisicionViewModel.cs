/*
 * Bundles one Surtido, one SolicitudDeSurtido and two sequences, of CategoriaUnidad and Insumo
 * entities, on top of the inherited item state. Every property is a plain wrapper over its field,
 * so values stay null until set, and nothing ties the single entities to the sequences.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;

namespace Compras.Domain
{
    public class RequisicionViewModel : Compras.Domain.ItemViewModelBase
    {
        private Compras.Domain.Entities.Surtido _Surtido;
        public Compras.Domain.Entities.Surtido Surtido
        {
            get
            {
                return _Surtido;
            }
            set
            {
                _Surtido = value;
            }
        }

        private Compras.Domain.Entities.SolicitudDeSurtido _SolicitudDeSurtido;
        public Compras.Domain.Entities.SolicitudDeSurtido SolicitudDeSurtido
        {
            get
            {
                return _SolicitudDeSurtido;
            }
            set
            {
                _SolicitudDeSurtido = value;
            }
        }

        /// <summary>
        /// Named Categorias but typed as CategoriaUnidad, the same type that InsumoViewModel
        /// exposes as CategoriasUnidad.
        /// </summary>
        private IEnumerable<CategoriaUnidad> _Categorias;
        public IEnumerable<CategoriaUnidad> Categorias
        {
            get
            {
                return _Categorias;
            }
            set
            {
                _Categorias = value;
            }
        }

        private IEnumerable<Compras.Domain.Entities.Insumo> _Insumos;
        public IEnumerable<Compras.Domain.Entities.Insumo> Insumos
        {
            get
            {
                return _Insumos;
            }
            set
            {
                _Insumos = value;
            }
        }
    }
}
