/*
 * Generic parent and child entity bases. ItemWithDetalle keeps a lazily created BindingList of F
 * detail items, and DetalleItem holds a reference back to its parent. Surtido2 fixes the pair to
 * Surtido with DetalleSurtido lines.
 */
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    public class ItemWithDetalle<T,F> : ItemApplication where T : ItemApplication where F : ItemApplication 
    {
        private BindingList<F> _detalles;

        public BindingList<F> Detalles
        {
            get
            {
                // Lazily created so Detalles never returns null, even after being set to null.
                if (this._detalles == null)
                {
                    this._detalles = new BindingList<F>();
                }

                return this._detalles;
            }

            set
            {
                this._detalles = value;
            }

        }

        public ItemWithDetalle()
        {

        }
    }

    public class DetalleItem<T> : ItemApplication where T : ItemWithDetalle
    {
        private T _parent;

        public T parent
        {
            get
            {
                return _parent;
            }

            set
            {
                this._parent = value;
            }
        }

        public DetalleItem()
        {

        }
    }

    public class Surtido2 : ItemWithDetalle<Surtido, DetalleSurtido>
    {

    }
}
