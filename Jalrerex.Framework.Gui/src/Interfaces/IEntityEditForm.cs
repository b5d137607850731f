/*
 * Form side of the edit pair: it receives the entity and the controller, shows itself modally, and
 * asks the user about discarding changes.
 */
using System;
using System.Windows.Forms;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityEditForm<TEntity, TIdentity> : IDisposable
  {
    void SetEntity(TEntity entity);
    void SetControler(IEntityEditControler<TEntity, TIdentity> controler);
    DialogResult ShowDialog();

    bool ConfirmDiscard();
  }
}
