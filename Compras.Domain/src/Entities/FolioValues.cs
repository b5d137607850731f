/*
 * Groups eleven Folio objects, one per property, so each kind of document named by a property
 * keeps its own counter.
 */
namespace Compras.Domain.Entities
{
    public class FolioValues : ItemApplication
    {
        public FolioValues() { }
        /// <summary>
        /// All start null after construction; assign each Folio before reading its Value.
        /// </summary>
        public Folio FolioCotizaciones { get; set; }
        public Folio FolioComparativos { get; set; }
        public Folio FolioRequisiciones { get; set; }
        public Folio FolioOrdenesDeCompra { get; set; }
        public Folio FolioFactura { get; set; }
        public Folio FolioSurtido { get; set; }
        public Folio FolioPedido { get; set; }
        public Folio FolioCatalogos { get; set; }
        public Folio FolioTraspasos { get; set; }
        public Folio FolioAlmacenes { get; set; }

        public Folio FolioSolicitudDeSurtido { get; set; }
    }
}
