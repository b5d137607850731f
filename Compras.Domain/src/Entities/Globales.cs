/*
 * Defines a base catalog entity with a Guid identifier, a text key (Clave) and a description, plus
 * copying and validation driven by reflection over properties marked ItemEqual. Setting Clave
 * calls the overridable OnSetClave hook, while SetPropertyValue and NotifyPropertyChanged raise
 * PropertyChanged through a delegate field that is kept out of serialization. IsValid checks
 * DataAnnotations rules and uses GetName, which is the EsNombre-marked property or else Clave, as
 * the display name. EnumUtils maps enum values to and from their Description text, and
 * ItemWithDetalle adds a child item list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using Compras.ServicioSerializar;
using System.Reflection;

namespace Compras.Domain.Entities {
    public class ItemApplication : MarshalByRefObject, IComparable<ItemApplication>, INotifyPropertyChanged {
        private Guid _id = new Guid();
        public const int ClaveLength = 80;
        private string clave;
        /// <summary>
        /// The handler storage is a plain field so it can carry NonSerialized; the explicit event
        /// accessors below exist because this field, not a compiler-generated one, holds the
        /// subscribers.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
         [NoClonable]
        [Key]
        [Column(Order = 0)]
        [Browsable(false)]       
        public virtual Guid ItemId {
            get {return _id; }
            set {_id = value; }
        }

        [NotMapped]
        public string Prefijo { get; set; }

        [ItemEqual]
        [MaxLength(ClaveLength, ErrorMessage = "La longitud de la clave es de máximo 80 caracteres")]
        [Required(ErrorMessage = "La clave es requerida")] 
        public virtual string Clave {
            get {
                return clave;
              }
              // The value is stored before OnSetClave runs, so overrides read the new key; this
              // setter raises no PropertyChanged.
              set {
                clave = value;
                OnSetClave();
                }
        }

        /// <summary>
        /// Truncates toward zero rather than rounding, keeping the sign. UnDecimal uses steps of
        /// 1/20: 2.37 gives floor(0.37*20)=7, 7/20=0.35, so 2.35, and -2.37 gives -2.35.
        /// DosDecimales turns 2.379 into 2.37. Any other type keeps tenths. Zero returns zero. The
        /// integer part is cast to int, so magnitudes beyond int range throw OverflowException.
        /// </summary>
        public decimal Redondea(decimal valor, TipoRedondeo tipoRedondeo)
        {
            var mayorACero = valor > 0; 
            valor = Math.Abs(valor); 
            var parteEntera = (int)Math.Floor(valor);
            var parteDecimal = valor - parteEntera;
            var mult = 10;
            if (tipoRedondeo == TipoRedondeo.UnDecimal)
                mult = 20;
            if (tipoRedondeo == TipoRedondeo.DosDecimales)
                mult = 100;
            if (tipoRedondeo == TipoRedondeo.CeroDecimales)
                mult = 1;
            return (mayorACero ? 1 : -1) * (parteEntera +  (Math.Floor(parteDecimal * mult) / mult));
        }
                
        public virtual void OnSetClave() {
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling property; it notifies even when the
        /// value is unchanged.
        /// </summary>
        protected void SetPropertyValue<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
            field = value;
            NotifyPropertyChanged(propertyName);
        }

        [NotMapped]
        public bool Seleccionada { get; set; }

        [NotMapped]
        public virtual string ClaveCalc {
            get {
                return Clave;
            }
        }

        [Column(TypeName = "text")]
        [ItemEqual]
        public virtual string Descripcion { get; set; }

        /// <summary>
        /// Los catálogos listan solo los registros activos con estado Alta (CatalogoStatuss).
        /// </summary>
        public virtual bool Active { get; set; } = true;

        [MaxLength(20)]
        public virtual string StatusId { get; set; } = CatalogoStatuss.Alta.ToString();

        public ItemApplication() {
   
        }

        /// <summary>
        /// Compares the argument's Clave against this one, so ordering is descending by ordinal
        /// key: with this "A" and other "B" the result is positive and "A" sorts after "B". A null
        /// argument sorts before this item.
        /// </summary>
        public int CompareTo(ItemApplication itemApplication) {
            if (ReferenceEquals(this, itemApplication))
                return 0;
            if (ReferenceEquals(itemApplication, null))
                return 1;
            return String.CompareOrdinal(itemApplication.Clave, this.Clave);
        }

        public override string ToString() {
            return Clave;
        }

        /// <summary>
        /// An overload, not an override of Object.Equals; identity rests on ItemId alone, ignoring
        /// Clave and the other fields.
        /// </summary>
        public bool Equals(ItemApplication p) {
            if (ReferenceEquals(null, p))
                return false;

            if (ReferenceEquals(this, p))
                return true;

            return (p.ItemId.Equals(ItemId));
        }

        /// <summary>
        /// Default hooks accept every save and delete; subclasses override them to return false
        /// with a message.
        /// </summary>
        public virtual bool ValidateBeforeSave(out string validationError)
        {
            validationError = null;
            return true;
        }

        public virtual bool ValidateBeforeDelete(out string validationError)
        {
            validationError = null;
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged {
            add { propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value); }
            remove { propertyChanged = (PropertyChangedEventHandler) Delegate.Remove(propertyChanged, value); }
        }

        public void NotifyPropertyChanged(string propertyName = "") {
            var handler = propertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Walks the properties of this instance's runtime type and reads each one from source, so
        /// source must be that type or derived from it. Only ItemEqual properties are copied, so
        /// ItemId, Active and StatusId stay untouched; with copyClave false, Clave is also skipped.
        /// Reference-typed values such as lists end up shared, not cloned.
        /// </summary>
        public void CopyProperties(ItemApplication source,bool copyClave) {
            var propInfo = GetType().GetProperties();
            foreach (var propertyInfo in propInfo) {
                var attribItem = (ItemEqualAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(ItemEqualAttribute));
                if (attribItem != null) {
                    if (!copyClave) {
                        if (propertyInfo.Name != "Clave")
                            propertyInfo.SetValue(this, propertyInfo.GetValue(source, null), null);
                    } else {
                        propertyInfo.SetValue(this, propertyInfo.GetValue(source, null), null);
                    }
                }
            }
        }

        /// <summary>
        /// Validates a candidate value for the named member against its attributes without
        /// assigning it.
        /// </summary>
        public bool IsValid(object property,string name, List<ValidationResult> results ) {
            var context = new ValidationContext(this)
            {
                MemberName = name
            };
            return Validator.TryValidateProperty(property, context, results);
        }
        public bool IsValid(bool validateAllProperties, List<ValidationResult> results)
        {
            var context = new ValidationContext(this)
            {
                DisplayName = GetName() ?? GetType().Name
            };
            // The full pass checks every attribute on every property.
            if (validateAllProperties) {

                return Validator.TryValidateObject(this, context, results, true);
            } else { 
                // Otherwise only ItemEqual properties other than Clave are checked, and the loop
                // stops at the first property that fails.
                foreach (var propertyInfo in GetType().GetProperties())
                {
                    if (propertyInfo.Name == "Clave")
                        continue;
                    var attribItem = (ItemEqualAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(ItemEqualAttribute));
                    if (attribItem == null) continue;
                        context.MemberName = propertyInfo.Name;
                        var tempresults = new List<ValidationResult>();
                        if (!Validator.TryValidateProperty(propertyInfo.GetValue(this, null), context, tempresults))
                        {
                            results.AddRange(tempresults);
                            break;
                        }
                }
                // Success depends on the list being empty, so entries already in results on entry
                // also give false.
                return (results.Count == 0);
        }
        }

        /// <summary>
        /// The EsNombre property is cast to string, so it must be a string property; without one
        /// the key is used.
        /// </summary>
        public virtual string GetName() {
            var propinfo = GetType().GetProperties().FirstOrDefault(
                p => Attribute.GetCustomAttribute(p, typeof(EsNombreAttribute)) != null);
            return propinfo != null ? (string)propinfo.GetValue(this, null) : Clave;
        }
        
        
    }

    public class InvalidItem : ItemApplication { }


    public class EnumUtils<T>{
        // Devuelve el texto descriptivo del valor del enum, o defDesc si no lo tiene.
        public static string GetDescription(T enumValue, string defDesc){
            var aux = GetDescription(enumValue);
            return aux ?? defDesc;
        }
        public static string GetDescription(T enumValue){
            if (enumValue == null)
                return null;
            var memberInfo = typeof (T).GetMember(enumValue.ToString());
            var exportAttributes =
                memberInfo[0].GetCustomAttributes(typeof (DescriptionAttribute), false).Cast<DescriptionAttribute>();
            var descriptionAttributes = exportAttributes as DescriptionAttribute[] ?? exportAttributes.ToArray();
            return descriptionAttributes.Any() ? descriptionAttributes.First().Description : enumValue.ToString();
        }
        // Realiza la búsqueda en reversa, a partir del texto descriptivo lo convierte al valor elegido originalmente
        public static T FromDescription(string description){
            // Uses culture-sensitive string comparison; when no description matches,
            // FirstOrDefault yields default(T).
            return Enum.GetValues(typeof(T)).Cast<T>().FirstOrDefault(value => GetDescription(value).CompareTo(description) == 0);
        }
    }

    public class ItemWithDetalle : ItemApplication {
        private BindingList<ItemApplication> detalles;

        /// <summary>
        /// Marked ItemEqual, so CopyProperties shares the same list instance between items, and the
        /// partial IsValid pass also checks it.
        /// </summary>
        [ItemEqual]
        public BindingList<ItemApplication> Detalles {
            get {
                return detalles;
            }
            set {
                detalles = value;
            }
        }
    }
}
