using System;
using System.ComponentModel.DataAnnotations;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// One audit entry for an operation on a catalog record. The user, the authorizer and the
    /// document are kept as plain key strings of up to 80 characters, not as navigation properties.
    /// </summary>
    public class MovimientoBitacora : ItemApplication
    {
        private string _catalogo;
        private DateTime _fecha;
        private string _usuarioClave;
        private TipoOperacion _tipoOperacion;
        private string _autorizanteClave;
        private string _documentoClave;

        /// <summary>
        /// Nombre del catálogo en donde se realizó el movimiento
        /// </summary>
        [MaxLength(30, ErrorMessage = "La longitud del nombre del catálogo es de máximo 30 caracteres")]
        public string Catalogo
        {
            // This limit is 30 characters, shorter than the other keys. A longer catalog name
            // fails DataAnnotations validation when changes are saved.
            get { return _catalogo; }
            set { _catalogo = value; }
        }

        /// <summary>
        /// Fecha en que se realizó el movimiento
        /// </summary>
        public DateTime Fecha
        {
            // This is not nullable, so if it is never assigned it stays DateTime.MinValue.
            get { return _fecha; }
            set { _fecha = value; }
        }

        /// <summary>
        /// Nombre del usuario que realiza el movimiento
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        public string UsuarioClave
        {
            get { return _usuarioClave; }
            set { _usuarioClave = value; }
        }

        /// <summary>
        /// Tipo de operación consumada sobre el registro del catálogo
        /// </summary>
        public TipoOperacion TipoOperacion
        {
            get { return _tipoOperacion; }
            set { _tipoOperacion = value; }
        }

        /// <summary>
        /// Clave del usuario que autoriza la realización del movimiento
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        public string AutorizanteClave
        {
            get { return _autorizanteClave; }
            set { _autorizanteClave = value; }
        }

        /// <summary>
        /// Documento en el que se realizó el movimiento
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud del nombre es de máximo 80 caracteres")]
        public string DocumentoClave
        {
            get { return _documentoClave; }
            set { _documentoClave = value; }
        }
    }
}
