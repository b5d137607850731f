/*
 * Links a unit-detail item to its Insumo, which may be set at construction or later.
 */
namespace Compras.Domain.Entities
{
    public class DetalleUnidades:ItemApplication
    {
        private Insumo _insumo;

        public DetalleUnidades()
        {
        }

        public DetalleUnidades(Insumo insumo)
        {
            Insumo = insumo;
        }

        public Insumo Insumo { get => _insumo; set => _insumo = value; }
    }
}
