/*
 * Entity whose only own member is a SolicitudDeSurtido reference, assigned through its property.
 */
namespace Compras.Domain.Entities
{
    public class DetalleRequisicionSolicitudDeSurtido : ItemApplication
    {
        public DetalleRequisicionSolicitudDeSurtido() { }

        public DetalleRequisicionSolicitudDeSurtido(SolicitudDeSurtido solicitudDeSurtido) { }

        public SolicitudDeSurtido SolicitudDeSurtido
        {
            get;
            set;
        }
    }
}
