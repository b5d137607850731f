#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Compras.ServicioSerializar;

#endregion

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Base entity for catalog items. Each item has a Guid key, a Clave of at most ClaveLength (80)
    /// characters and a free-text Descripcion.
    /// </summary>
    public class ItemApplication : MarshalByRefObject, IComparable<ItemApplication>, INotifyPropertyChanged
    {
        private Guid _id = Guid.Empty;

        public const int ClaveLength = 80;

        [Key]
        [Column(Order = 0)]
        [Browsable(false)]
        [NoClonable]
        public virtual Guid ItemId { get; set; }

        private string clave;

        [Required(ErrorMessage = "La clave es requerida")]
        [MaxLength(ClaveLength, ErrorMessage = "La longitud de la clave es de máximo 80 caracteres")]
        [ItemEqual]
        public virtual string Clave
        {
            get { return clave; }
            // The field is assigned before OnSetClave runs, so an override reads the new Clave.
            set
            {
                clave = value;

                OnSetClave();
            }
        }

        /// <summary>
        /// ND returns the value unchanged. Any other member's numeric value is the number of
        /// decimals, and midpoints round away from zero: with 2 decimals, 2.345 becomes 2.35
        /// instead of the banker's 2.34. Math.Round throws if that number is outside 0 to 28.
        /// </summary>
        public decimal Redondea(decimal valor, TipoRedondeo tipoRedondeo)
        {
            return tipoRedondeo == TipoRedondeo.ND
                ? valor
                : Math.Round(valor, (int)tipoRedondeo, MidpointRounding.AwayFromZero);
        }

        private bool _seleccionada;

        /// <summary>
        /// NotMapped means this is selection state only and is never stored by Entity Framework.
        /// </summary>
        [NotMapped]
        public bool Seleccionada
        {
            get { return _seleccionada; }
            set { _seleccionada = value; }
        }

        [NotMapped]
        public string ClaveCalc => Clave ?? (Clave = Clave);

        private string _descripcion;

        /// <summary>
        /// Stored as a text column, so no MaxLength applies, unlike Clave.
        /// </summary>
        [Column(TypeName = "text")]
        [ItemEqual]
        public virtual string Descripcion
        {
            get { return _descripcion; }
            set
            {
                _descripcion = value;
            }
        }

        public ItemApplication()
        {
        }

        public int CompareTo(ItemApplication itemApplication)
        {
            return 0;
        }

        public virtual void OnSetClave()
        {
        }

        public override string ToString()
        {
            return this.GetEntityType().Name + "(" + ItemId + ")[" + Clave + "]";
        }

        public bool Equals(ItemApplication p)
        {
            return true;
        }


        /// <summary>
        /// A null Clave passes here because the null-conditional check yields false. Requiredness
        /// is left to the Required attribute. The limit matches ClaveLength.
        /// </summary>
        public virtual bool ValidateBeforeSave(out string validationError)
        {
            validationError = "";

            if (Clave?.Length > 80)
            {
                validationError += "El campo 'Clave' tienne mas de 80 caracteres";
                return false;
            }

            return true;
        }


        public virtual bool ValidateBeforeDelete(out string validationError)
        {
            validationError = "";
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The empty default name tells INotifyPropertyChanged listeners that every property
        /// changed. The null check avoids raising the event when there are no subscribers.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName = "")
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region CopyProperties

        public void CopyProperties(ItemApplication source, bool copyClave)
        {
            // The diagnostics call runs before the copy, using the runtime entity type of this
            // instance.
            ItemApplicationEntityDto.DiagnosticsAutoCopyProperties(this.GetEntityType(), "ItemApplication", source);

            // copyClave is passed through so callers decide whether the key text is copied too.
            ItemApplicationEntityDto.CopyAllItemProperties(this, source, copyClave);
        }
        #endregion

        public bool IsValid(object property, string name, List<ValidationResult> results)
        {
            return true;
        }

        public bool IsValid(bool validateAllProperties, List<ValidationResult> results)
        {
            return true;
        }

        public virtual string GetName()
        {
            return string.Format("{0}, {1}", "nombre", "apellido");
        }
    }
}
