using Compras.Domain.Entities;
using Controllers.Interfaces;

namespace Controllers.Catalogos
{
    /// <summary>
    /// Interfaz para proporcionar el valor de un Folio a un pedido
    /// </summary>
    public interface IFolioGenerator
    {
        /// <summary>
        /// Regresa el folio
        /// </summary>
        /// <param name="itemApplication"></param>
        /// <returns></returns>
        string NextFolio(ItemApplication itemApplication);

        /// <summary>
        /// Regresa el nuevo folio, eliminando el original
        /// </summary>
        /// <param name="folio"></param>
        /// <param name="itemApplication"></param>
        /// <returns></returns>
        string ReasignaFolio(string folio, ItemApplication itemApplication);

        /// <summary>
        /// Borra el folio en el generador
        /// </summary>
        /// <param name="clave"></param>
        /// <returns></returns>
        bool DeleteFolio(string clave);
    }
}
