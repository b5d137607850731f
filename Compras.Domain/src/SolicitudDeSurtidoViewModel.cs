/*
 * Adds single Proveedor, Requisicion and Proyecto references plus two Requisicion lists to the
 * inherited item state. Unlike the IEnumerable properties in sibling view models, these are List
 * instances, so whoever holds them can add or remove items in place. All setters store the given
 * reference without checks.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Data.Entity;

namespace Compras.Domain
{
    public class SolicitudDeSurtidoViewModel : Compras.Domain.ItemViewModelBase
    {
        private Compras.Domain.Entities.Proveedor _Proveedor;
        public Compras.Domain.Entities.Proveedor Proveedor
        {
            get
            {
                return _Proveedor;
            }
            set
            {
                _Proveedor = value;
            }
        }

        /// <summary>
        /// Typed as Proveedor, like the Proveedor property above, so both accept the same entity
        /// type and can even hold the same instance.
        /// </summary>
        private Compras.Domain.Entities.Proveedor _Responsable;
        public Compras.Domain.Entities.Proveedor Responsable
        {
            get
            {
                return _Responsable;
            }
            set
            {
                _Responsable = value;
            }
        }

        private Compras.Domain.Entities.Requisicion _Requisicion;
        public Compras.Domain.Entities.Requisicion Requisicion
        {
            get
            {
                return _Requisicion;
            }
            set
            {
                _Requisicion = value;
            }
        }

        private Compras.Domain.Entities.Proyecto _Proyecto;
        public Compras.Domain.Entities.Proyecto Proyecto
        {
            get
            {
                return _Proyecto;
            }
            set
            {
                _Proyecto = value;
            }
        }

        /// <summary>
        /// RequisicionesAgrupadas and Requisiciones are backed by separate fields; nothing here
        /// keeps them in step or derives one from the other.
        /// </summary>
        private List<Compras.Domain.Entities.Requisicion> _RequisicionesAgrupadas;
        public List<Compras.Domain.Entities.Requisicion> RequisicionesAgrupadas
        {
            get
            {
                return _RequisicionesAgrupadas;
            }
            set
            {
                _RequisicionesAgrupadas = value;
            }
        }

        private List<Compras.Domain.Entities.Requisicion> _Requisiciones;
        public List<Compras.Domain.Entities.Requisicion> Requisiciones
        {
            get
            {
                return _Requisiciones;
            }
            set
            {
                _Requisiciones = value;
            }
        }
    }
}
