/*
 * Contract for a window bound to an IViewModelBase that can be shown modeless or as a dialog and
 * asks questions through IQuestions.
 */
using System;
using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Interfaces
{
    public interface IView : IQuestions
    {
        IViewModelBase CatalogoViewModel { get; set; }
        void ShowWindow(object parent);
        /// <summary>
        /// Returns the chosen Guids; the ref clave lets the key of the pick come back too.
        /// </summary>
        List<Guid> ShowDialog(ref string clave, string[] agrupar = null, bool selectMany = false);
        void SetData(IViewModelBase catalogoViewModel);
        void SetDetalle(ItemApplication item);
        /// <summary>
        /// El Guid al que apunta o asigna.
        /// </summary>
        Guid ItemId { get; set; }

        string Caption { get; }
    }
}
