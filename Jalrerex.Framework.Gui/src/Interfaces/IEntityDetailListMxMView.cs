/*
 * View for a list of child entities: it takes its items as an IList and a controller, asks the
 * user to confirm a deletion, and exposes the current row.
 */
using System.Collections.Generic;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityDetailListMxMView<TChildEntity, TChildIdentity> : IView
  {

    void SetDataSource(IList<TChildEntity> listEntities);

    void SetControler(IEntityDetailListControler<TChildEntity, TChildIdentity> controler);

    bool ConfirmDelete(TChildEntity entity);

    TChildEntity CurrentEntity { get; }
  }
}
