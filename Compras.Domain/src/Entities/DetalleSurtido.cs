using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleSurtido : ItemApplication
    {
        public Surtido Surtido { get; set; }

        public string ClaveDelInsumo { get; set; }

        /// <summary>Descripción del insumo, que se llena del catálogo al mostrarse; no se guarda.</summary>
        [NotMapped]
        public string DescripcionInsumo { get; set; }
    }
}
