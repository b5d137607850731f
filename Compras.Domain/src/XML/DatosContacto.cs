/*
 * Holds a contact's name, phone and email for XML serialization and has no logic; DatosProveedor
 * nests one instance under its DatosContacto element.
 */
using System;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [Serializable]
    [XmlRoot("DatosContacto")]
    public class DatosContacto
    {
        #region "Campos Privados XML"
        /// <summary>
        /// The XML elements take the property names, not these field names: Nombre, Telefono and
        /// eMail. XML matching is case-sensitive, so renaming a property changes the XML it reads
        /// and writes.
        /// </summary>
        private string nombres;
        private string telefonos;
        private string email;
        #endregion
      
        /// <remarks/>
        public string Nombre
        {
            get
            {
                return this.nombres;
            }
            set
            {
                this.nombres = value;
            }
        }
        /// <remarks/>
        public string Telefono
        {
            get
            {
                return this.telefonos;
            }
            set
            {
                this.telefonos = value;
            }
        }
        /// <remarks/>
        public string eMail
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }
    }
}
