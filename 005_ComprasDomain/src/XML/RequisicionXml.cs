namespace Compras.Domain.XML
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// With no XmlRoot, the root element takes the class name RequisicionXml.
    /// </summary>
    [Serializable]
    public class RequisicionXml
    {
        public string ClaveOrigen { get; set; }
        public string ContratoId { get; set; }
        public string TareaId { get; set; }
        public string OrdenDeTrabajoId { get; set; }
        public string Observaciones { get; set; }
        public string Descripcion { get; set; }
        public string ObraClave { get; set; }
        /// <summary>
        /// These are value types, so a missing element leaves DateTime.MinValue or zero.
        /// </summary>
        public DateTime Fecha { get; set; }
        public DateTime FechaEnObra { get; set; }
        public decimal Descuento { get; set; }
        public decimal Flete { get; set; }
        public decimal Impuesto { get; set; }
        [XmlElement("DatosProveedor")]
        public DatosProveedor DatosProveedor { get; set; }
        /// <summary>
        /// Excluded from XML, so it is never written out and stays null after deserializing.
        /// </summary>
        [XmlIgnore]
        public string GeneradaPor { get; set; }

        /// <summary>
        /// Lines travel inside a DetallesRequisicion wrapper, one Detalle element each, whatever
        /// the property is called.
        /// </summary>
        [XmlArray("DetallesRequisicion")]
        [XmlArrayItem(typeof(DetalleRequisicionXml), ElementName = "Detalle")]
        public List<DetalleRequisicionXml> Detalles { get; set; }
    }

    [Serializable]
    public class DetalleRequisicionXml
    {
        public string ClaveDelInsumo { get; set; }
        public string Descripcion { get; set; }
        public decimal CantidadRequisitada { get; set; }
        public string UnidadRequisitada { get; set; }
        public string Moneda { get; set; }
        public decimal TipoDeCambio { get; set; }
        public decimal PorcentajeDeDescuento { get; set; }
        public decimal Precio { get; set; }
        public string Familia { get; set; }
        public string DescripcionFamilia { get; set; }
    }
}
