using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// An exchanged document stored with its type, state, dates and XML content. Only those five
    /// properties are persisted.
    /// </summary>
    public class DocumentoIntercambio : ItemApplication
    {
        private TipoDeDocumento _tipo;
        private EstadoDeDocumento _estado;
        private DateTime _fechaDeAlta;
        private DateTime _fechaDeProcesamiento;
        private string _contenido;
        private string _connectionString;
        private string _claveProyecto;
        private string _proyectoControl;

        /// <summary>
        /// Tipo del documento
        /// </summary>
        public TipoDeDocumento Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        /// <summary>
        /// Estado del documento
        /// </summary>
        public EstadoDeDocumento Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        /// <summary>
        /// Fecha en que el documento fue creado
        /// </summary>
        public DateTime FechaDeAlta
        {
            get { return _fechaDeAlta; }
            set { _fechaDeAlta = value; }
        }

        /// <summary>
        /// Fecha en al que el documento fue procesado
        /// </summary>
        public DateTime FechaDeProcesamiento
        {
            // DateTime is not nullable, so an unprocessed document still holds a value here:
            // DateTime.MinValue unless it is set.
            get { return _fechaDeProcesamiento; }
            set { _fechaDeProcesamiento = value; }
        }

        /// <summary>
        /// Contenido del documento en formato .xml
        /// </summary>
        [Column(TypeName="text")]
        public string Contenido
        {
            // This maps to the provider's text column type and has no MaxLength, so the XML length
            // is not validated.
            get { return _contenido; }
            set { _contenido = value; }
        }

        /// <summary>
        /// Cadena de conexión propia de cada instancia en la nube
        /// </summary>
        [NotMapped]
        public string ConnectionString
        {
            // NotMapped means this and the two properties below are never saved or loaded by
            // Entity Framework. A reloaded document has them null, so they must be set again
            // before use.
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Clave del proyecto dentro de Contro.NET
        /// </summary>
        [NotMapped]
        public string ClaveProyecto
        {
            get { return _claveProyecto; }
            set { _claveProyecto = value; }
        }

        /// <summary>
        /// Proyecto de Contro.NET
        /// </summary>
        [NotMapped]
        public string ProyectoControl
        {
            get { return _proyectoControl; }
            set { _proyectoControl = value; }
        }
    }
}
