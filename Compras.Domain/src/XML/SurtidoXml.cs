/*
 * Represents one supply delivery for XML: request and origin keys; contract, task and work-order
 * ids; observations; a delivery date; and its DetalleSurtidoXml lines. SurtidosXml collects these
 * as Surtido items, and each line is written as a Detalle inside a DetallesSurtido wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Compras.Domain.XML
{
    [Serializable]
    public class SurtidoXml
    {
        #region //Campos privados XML
        /// <summary>
        /// The Detalles getter returns this field's list itself and the setter replaces it, so
        /// callers share and can change the same list instance.
        /// </summary>
        private List<DetalleSurtidoXml> detallesurtido;
        private string clavesolicitud;
        private string claveorigen;
        private string contratoid;
        private string tareaid;
        private string ordendetrabajo;
        private string observaciones;
        /// <summary>
        /// A missing FechaDeEntrega element deserializes to DateTime.MinValue, and the written form
        /// of the date depends on the value's Kind.
        /// </summary>
        private DateTime entrega;
        #endregion

        /// <remarks/>
        public string ClaveSolicitud
        {
            get
            {
                return this.clavesolicitud;
            }
            set
            {
                this.clavesolicitud = value;
            }
        }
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
        public DateTime FechaDeEntrega
        {
            get
            {
                return this.entrega;
            }
            set
            {
                this.entrega = value;
            }
        }
        /// <remarks/>
        [XmlArrayItem("Detalle", typeof(DetalleSurtidoXml))]
        [XmlArray("DetallesSurtido")]
        public List<DetalleSurtidoXml> Detalles
        {
            // Each entry becomes one Detalle child of the DetallesSurtido wrapper. A null list
            // writes nothing, and if no wrapper is read the list stays null.
            get
            {
                return this.detallesurtido;
            }
            set
            {
                this.detallesurtido = value;
            }
        }
    }
}
