using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Family entry that belongs to a Proveedor.
    /// </summary>
    public class DetalleFamilia : ItemApplication
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetalleFamilia() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetalleFamilia(Proveedor proveedor) { Proveedor = proveedor; }

        public string Familia { get; set; }

        /// <summary>
        /// Proveedor carries the NoClonable attribute, unlike the Proveedor reference in
        /// DetalleProveedor.
        /// </summary>
        [NoClonable]
        public Proveedor Proveedor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
