/*
 * Shapes for accumulated purchased supplies. InsumosComprados holds a list of InsumoAcumulado
 * items, and each item adds unit and classification data to ItemApplication. Its Detalles list
 * holds DetalleInsumoAcumulado lines with quantity, price, currency, unit and the purchase order
 * key, date and description.
 */
using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.Domain
{
    public class InsumosComprados
    {
        /// <summary>
        /// Datos is a public field, not a property, and starts out null.
        /// </summary>
        public List<InsumoAcumulado> Datos;
    }

    public class InsumoAcumulado : ItemApplication
    {
        public TipoDeInsumo TipoDeInsumo { get; set; }

        /// <summary>
        /// New items start as indivisible and corporate.
        /// </summary>
        public bool Indivisible { get; set; } = true;

        public string UnidadVista { get; set; }

        public decimal ValorDeUso { get; set; }

        public string UnidadBase { get; set; }

        public string ClaveFamilia { get; set; }

        public string CategoriaDeManejo { get; set; }

        public string UnidadDeManejo { get; set; }

        public string UnidadUniversal { get; set; }

        public bool Corporativo { get; set; } = true;

        /// <summary>
        /// Marked with ItemEqual. BindingList raises list-change events that bound views can
        /// follow.
        /// </summary>
        [ItemEqual]
        public BindingList<DetalleInsumoAcumulado> Detalles { get; set; }
    }

    public class DetalleInsumoAcumulado
    {
        public decimal Cantidad { get; set; } = default(decimal);
        public decimal Precio { get; set; } = default(decimal);
        public string Moneda { get; set; }
        public string Unidad { get; set; }
        public string ClaveOC { get; set; }
        public DateTime FechaOC { get; set; }
        public string DescripcionOC { get; set; }
    }
}
