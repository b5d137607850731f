/*
 * Adds a Traspaso entity, two ItemApplication projection lists and a list of Proyecto entities to
 * the inherited item state. Every setter keeps the given reference without checks, so each value
 * is null until assigned.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Data.Entity;

namespace Compras.Domain
{
    public class TraspasoViewModel : Compras.Domain.ItemViewModelBase
    {
        private Compras.Domain.Entities.Traspaso _Traspaso;
        public Compras.Domain.Entities.Traspaso Traspaso
        {
            get
            {
                return _Traspaso;
            }
            set
            {
                _Traspaso = value;
            }
        }

        private List<Compras.Domain.Entities.ItemApplication> _AlmacenesProjection;
        public List<Compras.Domain.Entities.ItemApplication> AlmacenesProjection
        {
            get
            {
                return _AlmacenesProjection;
            }
            set
            {
                _AlmacenesProjection = value;
            }
        }

        /// <summary>
        /// Same List of ItemApplication type as AlmacenesProjection, only spelled with full names,
        /// but backed by its own field, so filling one leaves the other unchanged.
        /// </summary>
        private System.Collections.Generic.List<Compras.Domain.Entities.ItemApplication> _AlmacenesProjection2;
        public System.Collections.Generic.List<Compras.Domain.Entities.ItemApplication> AlmacenesProjection2
        {
            get
            {
                return _AlmacenesProjection2;
            }
            set
            {
                _AlmacenesProjection2 = value;
            }
        }

        /// <summary>
        /// The property name is lower-case, unlike the other members, so any reference must use
        /// proyectos exactly.
        /// </summary>
        private List<Compras.Domain.Entities.Proyecto> _proyectos;
        /// <summary>
        /// The list is shared by reference, not copied.
        /// </summary>
        public List<Compras.Domain.Entities.Proyecto> proyectos
        {
            get
            {
                return _proyectos;
            }
            set
            {
                _proyectos = value;
            }
        }
    }
}
