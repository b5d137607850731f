/*
 * Wraps a list of SurtidoXml as the document root ListaDeSurtidos, written as a Surtidos element
 * with one Surtido child per entry; a null list yields an empty root element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [Serializable]
    [XmlRoot("ListaDeSurtidos")]
    public class SurtidosXml
    {
        #region //Campos privados XML
        private List<SurtidoXml> surtidos;
        #endregion

        /// <remarks/>
        [XmlArrayItem("Surtido", typeof(SurtidoXml))]
        [XmlArray("Surtidos")]
        public List<SurtidoXml> Surtidos
        {
            get
            {
                return this.surtidos;
            }
            set
            {
                this.surtidos = value;
            }
        }
    }
}
