/*
 * View model contract: an identifying Guid, a new-item flag, and ToModel.
 */
using System;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public interface IViewModelBase
    {
        Guid Guid { get; set; }
        bool IsNew { get; set; }
        void ToModel(ItemViewModelBase model, ItemApplication item);
    }
}
