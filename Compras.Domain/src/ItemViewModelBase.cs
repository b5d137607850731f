/*
 * Base state inherited by the item view models: two ItemApplication sequences, a current item and
 * a second slot named ItemDataOri, a Guid selection, and a Guid with an IsNew flag. Every property
 * is a plain field wrapper with no checks. The loading, validation and saving hooks are empty or
 * return null, so derived classes supply behaviour by overriding the virtual ones.
 */
using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;

namespace Compras.Domain
{
    public class ItemViewModelBase : Compras.Domain.IViewModelBase
    {
        private IEnumerable<ItemApplication> _MainData;
        public IEnumerable<ItemApplication> MainData
        {
            get
            {
                return _MainData;
            }
            set
            {
                _MainData = value;
            }
        }

        private IEnumerable<ItemApplication> _ExtraData;
        public IEnumerable<ItemApplication> ExtraData
        {
            get
            {
                return _ExtraData;
            }
            set
            {
                _ExtraData = value;
            }
        }

        private ItemApplication _ItemData;
        public ItemApplication ItemData
        {
            get
            {
                return _ItemData;
            }
            set
            {
                _ItemData = value;
            }
        }

        private ItemApplication _ItemDataOri;
        public ItemApplication ItemDataOri
        {
            get
            {
                return _ItemDataOri;
            }
            set
            {
                _ItemDataOri = value;
            }
        }

        private Guid[] _selectedGuids;
        public Guid[] SelectedGuids
        {
            get
            {
                return _selectedGuids;
            }
            set
            {
                _selectedGuids = value;
            }
        }

        public virtual void GetData<T>(Guid guid)
            where T : ItemApplication, new()
        {
        }

        public virtual void GetFirst<T>()
            where T : ItemApplication, new()
        {
        }

        /// <summary>
        /// Unlike the other GetData overloads this one is not virtual, so derived classes cannot
        /// override it; predicate defaults to null and All to true.
        /// </summary>
        public void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true)
          where T : ItemApplication, new()
        {
        }

        public virtual string ValidaModelo()
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty sequence unless a derived class overrides it, so
        /// callers must null-check the result.
        /// </summary>
        public virtual IEnumerable<ItemApplication> GetData<T>(Guid[] selectedGuids, string include)
            where T : ItemApplication, new()
        {
            return null;
        }

        public virtual void SetData()
        {
        }

        public Guid Guid { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Assigns item to the given model's ItemData rather than to this instance; a null model
        /// leaves everything unchanged, while a null item clears that model's ItemData.
        /// </summary>
        public void ToModel(ItemViewModelBase model, ItemApplication item)
        {
            if (model != null)
                model.ItemData = item;
        }
    }
}
