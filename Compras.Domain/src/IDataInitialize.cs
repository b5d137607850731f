/*
 * Exposes a read-only Guid identifying the implementing object.
 */
using System;

namespace Compras.Domain
{
    public interface IDataInitialize
    {
        Guid Guid { get; }
    }
}
