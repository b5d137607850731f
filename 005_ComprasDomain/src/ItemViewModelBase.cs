using Compras.Domain.Entities;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Compras.Domain
{
    /// <summary>
    /// Shared base for item view models; every virtual member here is empty or returns a default
    /// until a subclass overrides it.
    /// </summary>
    public class ItemViewModelBase : IViewModelBase
    {
        public IEnumerable<ItemApplication> MainData { get; set; }
        public IEnumerable<ItemApplication> ExtraData { get; set; }
        public ItemApplication ItemData { get; set; }
        public ItemApplication ItemDataOri { get; set; }
        public Guid[] SelectedGuids { get; set; }
        public virtual void GetData<T>(Guid guid) where T : ItemApplication, new()
        {
        }
        public virtual void GetFirst<T>() where T : ItemApplication, new()
        {
        }
        public void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true) where T : ItemApplication, new()
        {
        }
        public virtual string ValidaModelo()
        {
            return string.Empty;
        }

        public virtual IEnumerable<ItemApplication> GetData<T>(Guid[] selectedGuids,string include) where T : ItemApplication, new()
        {
            // default of a reference type is null, so this returns null, not an empty sequence.
            return default(IEnumerable<ItemApplication>);
        }

        public virtual void SetData()
        {
        }
    }
}
