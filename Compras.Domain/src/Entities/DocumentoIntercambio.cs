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
        private TipoDeDocumento bun;
        private EstadoDeDocumento buo;
        private DateTime bup;
        private DateTime buq;
        private string bur;
        private string bus;
        private string but;
        private string buu;

        /// <summary>
        /// Tipo del documento
        /// </summary>
        public TipoDeDocumento Tipo
        {
            get { return bun; }
            set { bun = value; }
        }

        /// <summary>
        /// Estado del documento
        /// </summary>
        public EstadoDeDocumento Estado
        {
            get { return buo; }
            set { buo = value; }
        }

        /// <summary>
        /// Fecha en que el documento fue creado
        /// </summary>
        public DateTime FechaDeAlta
        {
            get { return bup; }
            set { bup = value; }
        }

        /// <summary>
        /// Fecha en al que el documento fue procesado
        /// </summary>
        public DateTime FechaDeProcesamiento
        {
            // DateTime is not nullable, so an unprocessed document still holds a value here:
            // DateTime.MinValue unless it is set.
            get { return buq; }
            set { buq = value; }
        }

        /// <summary>
        /// Contenido del documento en formato .xml
        /// </summary>
        [Column(TypeName="text")]
        public string Contenido
        {
            // This maps to the provider's text column type and has no MaxLength, so the XML length
            // is not validated.
            get { return bur; }
            set { bur = value; }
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
            get { return bus; }
            set { bus = value; }
        }

        /// <summary>
        /// Clave del proyecto dentro de Contro.NET
        /// </summary>
        [NotMapped]
        public string ClaveProyecto
        {
            get { return but; }
            set { but = value; }
        }

        /// <summary>
        /// Proyecto de Contro.NET
        /// </summary>
        [NotMapped]
        public string ProyectoControl
        {
            get { return buu; }
            set { buu = value; }
        }
    }
}
