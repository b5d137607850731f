using Compras.ServicioSerializar.Interface;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleUnidadesUniversales : ItemApplication
    {
        public String ClaveDestino { get; set; }

        public DetalleUnidadesUniversales()
        {

        }

        /// <summary>
        /// Stores the insumo's Id as UnidadUniversalId and leaves Insumo unset; insumo must not be
        /// null.
        /// </summary>
        public DetalleUnidadesUniversales(Insumo insumo)
        {
            this.UnidadUniversalId = insumo.Id;
        }

        [Browsable(false)]
        public Guid UnidadUniversalId { get; set; }

        public Insumo Insumo { get; set; }
    }
}
