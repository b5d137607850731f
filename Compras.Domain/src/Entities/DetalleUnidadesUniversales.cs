/*
 * Links an Insumo to a universal unit, recording a destination key and the universal unit's id.
 * The id is hidden from data-bound property views.
 */
using System;
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    public class DetalleUnidadesUniversales:ItemApplication
    {
        private string claveDestino;
        private Guid _idUnidadUniversal;
        private Insumo _insumo;

        public string ClaveDestino { get => claveDestino; set => claveDestino = value; }
        public DetalleUnidadesUniversales()
        {
        }

        /// <summary>
        /// Sets Insumo at creation; the parameterless constructor leaves it null.
        /// </summary>
        public DetalleUnidadesUniversales(Insumo insumo)
        {
            Insumo = insumo;
        }

        [Browsable(false)]
        public Guid UnidadUniversalId { get => _idUnidadUniversal; set => _idUnidadUniversal = value; }
        public Insumo Insumo { get => _insumo; set => _insumo = value; }
    }

}
