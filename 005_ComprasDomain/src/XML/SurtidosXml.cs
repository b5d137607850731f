namespace Compras.Domain.XML
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The root element is ListaDeSurtidos, holding a Surtidos wrapper of Surtido items.
    /// </summary>
    [Serializable]
    [XmlRoot("ListaDeSurtidos")]
    public class SurtidosXml
    {
        [XmlArray("Surtidos")]
        [XmlArrayItem(typeof(SurtidoXml), ElementName = "Surtido")]
        public List<SurtidoXml> Surtidos { get; set; }
    }

    [Serializable]
    [XmlRoot("DatosProveedor")]
    public class DatosProveedor
    {
        public string Clave { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Telefono3 { get; set; }
        public string Direccion { get; set; }
        public string Estado { get; set; }
        public string CodigoPostal { get; set; }
        public string RFC { get; set; }
        public string URL { get; set; }
        public string Familias { get; set; }
        [XmlElement("DatosContacto")]
        public DatosContacto DatosContacto { get; set; }
    }

    [Serializable]
    [XmlRoot("DatosContacto")]
    public class DatosContacto
    {
        public string Nombre { get; set; }
        public string Telefono { get; set; }
        public string eMail { get; set; }
    }

    [Serializable]
    public class SurtidoXml
    {
        public string ClaveSolicitud { get; set; }
        public string ClaveOrigen { get; set; }
        public string ContratoId { get; set; }
        public string TareaId { get; set; }
        public string OrdenDeTrabajoId { get; set; }
        public string Observaciones { get; set; }
        public DateTime FechaDeEntrega { get; set; }

        /// <summary>
        /// Delivery lines use the same Detalle item name as requisition lines, under a
        /// DetallesSurtido wrapper.
        /// </summary>
        [XmlArray("DetallesSurtido")]
        [XmlArrayItem(typeof(DetalleSurtidoXml), ElementName = "Detalle")]
        public List<DetalleSurtidoXml> Detalles { get; set; }
    }
}
