/*
 * Base view model for catalog screens. It keeps the listed items (MainData), the item being edited
 * (ItemData), ItemDataOri and the selected Guids as plain settable state. Its data methods do
 * nothing here and are virtual so each catalog can supply its own.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class CatalogoViewModelBase : IViewModelBase
    {
        private IEnumerable<ItemApplication> mainData;
        private ItemApplication itemData;
        private ItemApplication itemDataOri;
        private Guid[] selectedGuids;
        public IEnumerable<ItemApplication> MainData
        {
            get { return mainData; }
            set { mainData = value; }
        }
        public ItemApplication ItemData
        {
            get { return itemData; }
            set { itemData = value; }
        }
        public ItemApplication ItemDataOri
        {
            get { return itemDataOri; }
            set { itemDataOri = value; }
        }
        public Guid[] SelectedGuids
        {
            get { return selectedGuids; }
            set { selectedGuids = value; }
        }
        /// <summary>
        /// Null means no validation message, so the base accepts any model.
        /// </summary>
        public virtual string ValidaModelo()
        {
            return null;
        }

        public virtual void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true)
            where T : ItemApplication, new()
        {
        }
        /// <summary>
        /// The base returns null, not an empty sequence, so callers of a catalog that does not
        /// override it receive null.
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
        /// A null model is ignored; otherwise the item is assigned to its ItemData.
        /// </summary>
        public void ToModel(ItemViewModelBase model, ItemApplication item)
        {
            if (model != null)
                model.ItemData = item;
        }
    }
}
