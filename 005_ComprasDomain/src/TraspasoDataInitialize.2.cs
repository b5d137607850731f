using Compras.Domain.Entities;

namespace Compras.Domain
{
    /// <summary>
    /// Initializer handed to transfer screens. It carries the transfer folio, the source project
    /// key and an attached record.
    /// </summary>
    public class TraspasoDataInitialize : Compras.Domain.IDataInitialize
    {
        string _folio;
        bool _Initialize;
        string _ClaveProyectoOrigen;

        private Compras.Domain.Entities.ItemApplication _Data;
        public Compras.Domain.Entities.ItemApplication data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        public bool Initialize
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Stored as given, with no check for null, empty or format.
        /// </summary>
        public string Folio
        {
            get
            {
                return _folio;
            }
            set
            {
                _folio = value;
            }
        }

        /// <summary>
        /// Key of the project the transfer starts from. It is kept apart from Folio, and neither
        /// setter touches the other.
        /// </summary>
        public string ClaveProyectoOrigen
        {
            get
            {
                return _ClaveProyectoOrigen;
            }
            set
            {
                _ClaveProyectoOrigen = value;
            }
        }
    }
}
