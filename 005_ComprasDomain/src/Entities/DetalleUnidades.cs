using Compras.ServicioSerializar.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleUnidades : ItemApplication
    {
        public DetalleUnidades()
        {
        }

        /// <summary>
        /// Sets both the navigation property and its key; insumo must not be null.
        /// </summary>
        public DetalleUnidades(Insumo insumo)
        {
            this.Insumo = insumo;
            this.InsumoId = insumo.Id;
        }

        public Insumo Insumo { get; set; }
    }

}
