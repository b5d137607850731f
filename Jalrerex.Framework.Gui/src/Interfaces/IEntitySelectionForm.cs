/*
 * Modal picker contract. The form hosts a selectable list view passed through
 * SetEntityListSeleccionableView and receives its controller through SetControler. After
 * ShowDialog, it exposes the chosen entities as SelectedEntities.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Jalrerex.Framework.Domain.Interfaces;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntitySelectionForm<TEntity, TIdentity>
    where TEntity : IIdentifiable<TIdentity>
  {
    IList<TEntity> SelectedEntities { get; }

    void SetControler(IEntitySelectionControler<TEntity, TIdentity> controler);

    void SetEntityListSeleccionableView(IEntityListSeleccionableView<TEntity, TIdentity> seleccionableView);

    DialogResult ShowDialog();
  }
}
