/*
 * Describes one requisition line for XML serialization: item key, description, quantity, unit,
 * currency, exchange rate, discount, price and family. RequisicionXml writes each instance as a
 * Detalle element inside DetallesRequisicion. The type has no XmlRoot, so when serialized alone
 * its root element would be DetalleRequisicionXml.
 */
using System;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [Serializable]
    public class DetalleRequisicionXml
    {

        #region //campos privados XML
        string u_claveinsumo;
        string u_descripcion;
        /// <summary>
        /// The decimal fields are value types, so a missing element deserializes to 0 rather than
        /// null. A line without CantidadRequisitada, TipoDeCambio, PorcentajeDeDescuento or Precio
        /// therefore cannot be told apart from one that states zero.
        /// </summary>
        decimal u_cantidad;
        string u_unidad;
        string u_moneda;
        decimal u_tipodecambio;
        /// <summary>
        /// Discount and price are stored exactly as given; nothing here multiplies them, converts
        /// currency or keeps the discount within a range.
        /// </summary>
        decimal u_descuento;
        decimal u_precio;
        string u_familia;
        #endregion

        /// <remarks/>
        public string ClaveDelInsumo
        {
            get
            {
                return this.u_claveinsumo;
            }
            set
            {
                this.u_claveinsumo = value;
            }
        }
        /// <remarks/>
        public string Descripcion
        {
            get
            {
                return this.u_descripcion;
            }
            set
            {
                this.u_descripcion = value;
            }
        }
        /// <remarks/>
        public decimal CantidadRequisitada
        {
            get
            {
                return this.u_cantidad;
            }
            set
            {
                this.u_cantidad = value;
            }
        }
        /// <remarks/>
        public string UnidadRequisitada
        {
            get
            {
                return this.u_unidad;
            }
            set
            {
                this.u_unidad = value;
            }
        }
        /// <remarks/>
        public string Moneda
        {
            get
            {
                return this.u_moneda;
            }
            set
            {
                this.u_moneda = value;
            }
        }
        /// <remarks/>
        public decimal TipoDeCambio
        {
            get
            {
                return this.u_tipodecambio;
            }
            set
            {
                this.u_tipodecambio = value;
            }
        }
        /// <remarks/>
        public decimal PorcentajeDeDescuento
        {
            get
            {
                return this.u_descuento;
            }
            set
            {
                this.u_descuento = value;
            }
        }
        /// <remarks/>
        public decimal Precio
        {
            get
            {
                return this.u_precio;
            }
            set
            {
                this.u_precio = value;
            }
        }
        /// <remarks/>
        public string Familia
        {
            get
            {
                return this.u_familia;
            }
            set
            {
                this.u_familia = value;
            }
        }
        /// <summary>
        /// This auto-property is public and settable, so it is serialized as well, as a
        /// DescripcionFamilia element alongside the backing-field properties above.
        /// </summary>
        public string DescripcionFamilia { get; set; }
    }
}
