using System.Collections.Generic;

namespace Controllers.Catalogos
{
    /// <summary>
    /// DatoSolucitudIncompleta.
    /// </summary>
    public class DatoSolucitudIncompleta
    {
        #region GettersSetters
        /// <summary>
        /// GetSetClave.
        /// </summary>
        public string Clave { get; set; }

        /// <summary>
        /// GetSetOrdenDeCompraClave.
        /// </summary>
        public string OrdenDeCompraClave { get; set; }

        /// <summary>
        /// GetSetProyecto.
        /// </summary>
        public string Proyecto { get; set; }

        /// <summary>
        /// GetSetProyectoDescripcion.
        /// </summary>
        public string ProyectoDescripcion { get; set; }

        /// <summary>
        /// GetSetProveedorClave.
        /// </summary>
        public string ProveedorClave { get; set; }

        /// <summary>
        /// GetSetProveedorDescripcion.
        /// </summary>
        public string ProveedorDescripcion { get; set; }

        /// <summary>
        /// GetSetOperacion.
        /// </summary>
        public Operacion Operacion { get; set; }

        /// <summary>
        /// Gets and Sets Detalles.
        /// </summary>
        public List<DatoDetalleSolucitudIncompleta> Detalles { get; set; }
        #endregion GettersSetters
    }
}
