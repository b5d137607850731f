using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Controllers
{
    /// <summary>
    /// Contract for a catalog screen that keeps several add/edit forms open at once and must
    /// coordinate closing and refreshing them.
    /// </summary>
    public interface ICatalogoEditable
    {
        /// <summary>
        /// Diccionario con todos los formularios de edicion
        /// </summary>
        Dictionary<string, Form> FormulariosEnEdicion { get; set; }
        void OnMyClose(Object sender, string s);

        /// <summary>
        /// The type argument picks which catalog controller reloads the data; it needs a public
        /// parameterless constructor.
        /// </summary>
        void RefrescaDatos<C>() where C : CatalogoController, new();

        /// <summary>
        /// Puede el usuario salir de la aplicacion teniendo registros en modo edicion
        /// </summary>
        bool CancelarSalida { get; set; }
    }
}
