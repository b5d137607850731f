using Compras.ServicioSerializar;
using System.ComponentModel.DataAnnotations;

namespace Compras.Domain.Entities
{
    public class Familia : ItemApplication
    {

        /// <summary>
        /// Returns Nombre as it stands, which may be null.
        /// </summary>
        public override string GetName()
        {
            return Nombre;
        }
    }
}
