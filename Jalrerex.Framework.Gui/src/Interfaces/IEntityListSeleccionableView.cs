/*
 * List view that raises EntitySelected and can be switched into multi-selection; its entities must
 * be IIdentifiable by TIdentity.
 */
using System;

using Jalrerex.Framework.Domain.Interfaces;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityListSeleccionableView<TEntity, TIdentity> : IEntityListView<TEntity, TIdentity>  
    where TEntity : IIdentifiable<TIdentity>
  {
    event EventHandler EntitySelected;
    bool MultiSelect { set; }
  }

}  
