/*
 * Models a purchase requisition for XML exchange: header keys and dates; discount, freight and tax
 * totals; the supplier block; and a list of line details. With no XmlRoot the root element is
 * RequisicionXml. DatosProveedor nests as its own element, and each DetalleRequisicionXml goes in
 * as a Detalle item. GeneradaPor is marked XmlIgnore, so it never appears in the XML and is null
 * after reading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [Serializable]
    public class RequisicionXml
    {
        /// <remarks/>
        [XmlElement("DatosProveedor")]
        public DatosProveedor DatosProveedor
        {
            // A null value means no DatosProveedor element is written. A document lacking that
            // element deserializes with this property null, so readers must check it before using
            // supplier data.
            get;
            set;
        }

        /// <remarks/>
        [XmlIgnore()]
        public string GeneradaPor { get; set; }

        /// <remarks/>
        [XmlArrayItem("Detalle", typeof(DetalleRequisicionXml))]
        [XmlArray("DetallesRequisicion")]
        public List<DetalleRequisicionXml> Detalles { get; set; }

        #region //campos privados XML
        /// <summary>
        /// Detalles becomes a DetallesRequisicion element with one Detalle child per entry, so two
        /// lines give two Detalle children. A null list writes no wrapper, and a document without
        /// the wrapper leaves Detalles null.
        /// </summary>
        string claveorigen;
        string contratoid;
        string tareaid;
        string ordendetrabajo;
        string observaciones;
        string descripcion;
        string obraclave;
        /// <summary>
        /// DateTime elements are written in xs:dateTime form: Local values carry a trailing offset,
        /// Utc values a trailing Z, and Unspecified values neither. An absent element reads back as
        /// DateTime.MinValue.
        /// </summary>
        DateTime fecha;
        DateTime fechaenobra;
        /// <summary>
        /// Descuento, Flete and Impuesto are plain stored totals; nothing here derives them from
        /// the detail lines, and a missing element reads as 0.
        /// </summary>
        decimal descuento;
        decimal fletes;
        decimal impuesto;

        /// <remarks/>
        public string ClaveOrigen
        {
            get
            {
                return this.claveorigen;
            }
            set
            {
                this.claveorigen = value;
            }
        }

        /// <remarks/>
        public string ContratoId
        {
            get
            {
                return this.contratoid;
            }
            set
            {
                this.contratoid = value;
            }
        }

        /// <remarks/>
        public string TareaId
        {
            get
            {
                return this.tareaid;
            }
            set
            {
                this.tareaid = value;
            }
        }

        /// <remarks/>
        public string OrdenDeTrabajoId
        {
            get
            {
                return this.ordendetrabajo;
            }
            set
            {
                this.ordendetrabajo = value;
            }
        }

        /// <remarks/>
        public string Observaciones
        {
            get
            {
                return this.observaciones;
            }
            set
            {
                this.observaciones = value;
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
        public string ObraClave
        {
            get
            {
                return this.obraclave;
            }
            set
            {
                this.obraclave = value;
            }
        }
        /// <remarks/>
        public DateTime Fecha
        {
            get
            {
                return this.fecha;
            }
            set
            {
                this.fecha = value;
            }
        }
        /// <remarks/>
        public DateTime FechaEnObra
        {
            get
            {
                return this.fechaenobra;
            }
            set
            {
                this.fechaenobra = value;
            }
        }

        /// <remarks/>
        public decimal Descuento
        {
            get
            {
                return this.descuento;
            }
            set
            {
                this.descuento = value;
            }
        }
        /// <remarks/>
        public decimal Flete
        {
            get
            {
                return this.fletes;
            }
            set
            {
                this.fletes = value;
            }
        }
        /// <remarks/>
        public decimal Impuesto
        {
            get
            {
                return this.impuesto;
            }
            set
            {
                this.impuesto = value;
            }
        }

        #endregion
    }
}
