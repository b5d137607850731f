/*
 * Carries a supplier's identity, phone numbers, address, tax and web data, plus a nested contact,
 * for XML serialization. Every member is a pass-through property with no validation.
 * RequisicionXml embeds it under a DatosProveedor element; this type's XmlRoot name applies only
 * when it is serialized on its own. Strings left null are not written, and elements missing on
 * input come back as null.
 */
using System;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [Serializable]
    [XmlRoot("DatosProveedor")]
    public class DatosProveedor
    {
        /// <remarks/>
        [XmlElement("DatosContacto")]
        public DatosContacto DatosContacto
        {
            // The XmlElement name keeps the element called DatosContacto even if this property is
            // renamed. A null value writes no element, and reading a document without the element
            // leaves the property null.
            get;
            set;
        }

        #region "Campos Privados XML"
        /// <summary>
        /// Only the public properties below are serialized; these backing fields carry no XML
        /// attributes, and their lowercase names never reach the document.
        /// </summary>
        private string clave;
        private string nombre;
        private string descripcion;
        /// <summary>
        /// The three phone numbers are separate elements, Telefono1 to Telefono3, rather than a
        /// list, so a fourth number cannot be stored without adding a property.
        /// </summary>
        private string telefono1;
        private string telefono2;
        private string telefono3;
        private string direccion;
        private string estado;
        private string codigopostal;
        private string rfc;
        private string url;
        /// <summary>
        /// Familias is a single string element, not a list; any grouping inside the text is left to
        /// whoever writes and reads it.
        /// </summary>
        private string familias;

        #endregion

        /// <remarks/>
        public string Clave
        {
            get
            {
                return this.clave;
            }
            set
            {
                this.clave = value;
            }
        }
        /// <remarks/>
        public string Nombre
        {
            get
            {
                return this.nombre;
            }
            set
            {
                this.nombre = value;
            }
        }
        /// <remarks/>
        public string Descripcion
        {
            get
            {
                return this.descripcion;
            }
            set
            {
                this.descripcion = value;
            }
        }

        /// <remarks/>
        public string Telefono1
        {
            get
            {
                return this.telefono1;
            }
            set
            {
                this.telefono1 = value;
            }
        }

        /// <remarks/>
        public string Telefono2
        {
            get
            {
                return this.telefono2;
            }
            set
            {
                this.telefono2 = value;
            }
        }

        /// <remarks/>
        public string Telefono3
        {
            get
            {
                return this.telefono3;
            }
            set
            {
                this.telefono3 = value;
            }
        }

        /// <remarks/>
        public string Direccion
        {
            get
            {
                return this.direccion;
            }
            set
            {
                this.direccion = value;
            }
        }

        /// <remarks/>
        public string Estado
        {
            get
            {
                return this.estado;
            }
            set
            {
                this.estado = value;
            }
        }

        /// <remarks/>
        public string CodigoPostal
        {
            get
            {
                return this.codigopostal;
            }
            set
            {
                this.codigopostal = value;
            }
        }

        /// <remarks/>
        public string RFC
        {
            get
            {
                return this.rfc;
            }
            set
            {
                this.rfc = value;
            }
        }

        /// <remarks/>
        public string URL
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }

        /// <remarks/>
        public string Familias
        {
            get
            {
                return this.familias;
            }
            set
            {
                this.familias = value;
            }
        }
    }
}
