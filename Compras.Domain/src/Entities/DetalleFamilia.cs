/*
 * Entity pairing a Familia string with its Proveedor; one constructor assigns the Proveedor.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleFamilia : ItemApplication
    {
        public DetalleFamilia() { }

        public DetalleFamilia(Proveedor proveedor) { Proveedor = proveedor; }

        public string Familia { get; set; }

        /// <summary>
        /// Only this reference is marked NoClonable.
        /// </summary>
        [NoClonable]
        public Proveedor Proveedor
        {
            get;
            set;
        }
    }
}
