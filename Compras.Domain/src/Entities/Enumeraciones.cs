/*
 * Enumerations of states and kinds in the purchasing domain. Several declare no members, so only
 * cast numbers, starting with the default 0, can appear in them.
 */
namespace Compras.Domain.Entities
{
    public enum EstadoCotizacion { Nueva }

    public enum EstadoOrdenDeCompra { Pendiente, SurtidaParcialmente, Surtida }

    /// <summary>
    /// Members take values from 0 in declaration order, so Activa is 0 and Cancelada is 6.
    /// </summary>
    public enum EstadoRequisicion { Activa, OrdenDeCompra, SurtidaParcial, OrdenadaParcial, Comprada, Cerrada, Cancelada }

    public enum EstadoDetalleRequisicion { Cancelado }

    public enum EstadoProyecto { }

    public enum EstadoSolicitudSurtido { }

    public enum EstadoSurtido { }

    public enum EstadoDeDocumento { }

    public enum TipoDeDocumento { }

    public enum TipoMovimiento { OrdenCompra, SalidaManual }

    public enum TipoOrdenDeCompra { }

    public enum TipoOperacion { Alta, Modificacion, Baja }

    public enum CatalogoStatuss { Alta }

    public enum TipoDeInsumo { }

    public enum TipoDePersona { }

    public enum TipoRequisicion { Requisicion, Obra }

    public enum TipoDetalles { }

    /// <summary>
    /// Normal is 0, so it is the value of any field left unset.
    /// </summary>
    public enum TipoAgrupado { Normal, Corporativa, Centralizada, Mixta, AgrupadoPorInsumoConKardex, AgrupadoSinInsumo }
}
