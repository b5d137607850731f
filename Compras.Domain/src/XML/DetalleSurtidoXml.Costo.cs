/*
 * Adds cost, brand, currency and exchange-rate members to the partial DetalleSurtidoXml, which
 * SurtidoXml lists as Detalle items under DetallesSurtido. Attributes on this partial declaration
 * apply to the whole combined type.
 */
using System;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [XmlRoot("ListaSurtido")]
    public partial class DetalleSurtidoXml
    {

        #region //campos privados XML
        /// <summary>
        /// XmlRoot ListaSurtido names the element only when a DetalleSurtidoXml is the document
        /// root; inside a SurtidoXml the Detalle item name is used instead. Costo and TipoDeCambio
        /// read as 0 when their elements are absent.
        /// </summary>
        decimal costo;
        string u_Moneda;
        decimal u_TC;
        string marca;
        #endregion

        /// <remarks/>
        public decimal Costo
        {
            get
            {
                return this.costo;
            }
            set
            {
                this.costo = value;
            }
        }
        /// <remarks/>
        public string Marca
        {
            get
            {
                return this.marca;
            }
            set
            {
                this.marca = value;
            }
        }
        /// <remarks/>
        public string Moneda
        {
            get
            {
                return this.u_Moneda;
            }
            set
            {
                this.u_Moneda = value;
            }
        }
        /// <remarks/>
        public decimal TipoDeCambio
        {
            get
            {
                return this.u_TC;
            }
            set
            {
                this.u_TC = value;
            }
        }
    }
}
