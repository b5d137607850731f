/*
 * Describes one measurement unit for XmlSerializer: Categoria is read from the CategoriaName
 * attribute and the other values from child elements. Default starts as true and stays true when
 * the XML omits it.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Controllers.AddEdit
{
    public class UnidadMedida
    {
        [XmlAttribute("CategoriaName")]
        public string Categoria { get; set; }

        [XmlElement("Descripcion")]
        public string Descripcion { get; set; }

        [XmlElement("Sistema")]
        public string Sistema { get; set; }

        [XmlElement("NombreUnidad")]
        public string NombreUnidad { get; set; }

        [XmlElement("Unidad")]
        public string Unidad { get; set; }

        [XmlElement("Valor")]
        public decimal Valor { get; set; }

        [XmlElement("Default")]
        public bool Default { get; set; } = true;
    }
}
