/*
 * Implements IDataInitialize as a bag of settable properties: an ItemApplication payload, Folio,
 * ClaveProyectoOrigen and a Guid.
 */
using Compras.Domain.Entities;

using System.Linq.Expressions;

namespace Compras.Domain
{
    public class TraspasoDataInitialize : IDataInitialize
    {
        public ItemApplication data { get; set; }
        /// <summary>
        /// Starts as true on each new instance until a caller sets it false.
        /// </summary>
        public bool Initialize { get; set; } = true;
        public string Folio { get; set; }
        public string ClaveProyectoOrigen { get; set; }
        public System.Guid Guid { get; set; }
    }
}
