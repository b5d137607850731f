namespace Jalrerex.Framework.Domain
{
    using Interfaces;

    /// <summary>
    /// Provides functionality for determining logical equality.
    /// </summary>
    /// <typeparam name="T">The type of class for which equality is to be tested</typeparam>
    /// <typeparam name="TIdentity">The type of the identity.</typeparam>
    public abstract class EqualityAndHashCodeGenericProvider<T, TIdentity> : BindableEntity, IIdentifiable<TIdentity>
        where T : EqualityAndHashCodeGenericProvider<T, TIdentity>
    {
        /// <summary>
        /// Set only when the hash was first taken while Id still held its default, and kept from
        /// then on. This keeps the hash stable after an identifier is later assigned, so the object
        /// stays findable in a hash set.
        /// </summary>
        private int? oldHashCode;
        public virtual TIdentity Id { get; set; }

        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            if (oldHashCode.HasValue)
            {
                return oldHashCode.Value;
            }

            var thisId = Id;

            // A default identifier (for example 0 or null) is treated as not yet assigned.
            if (Equals(thisId, default(TIdentity)))
            {
                oldHashCode = base.GetHashCode();
                return oldHashCode.Value;
            }

            return thisId.GetHashCode();
        }

        /// <summary>
        /// Two entities are equal when they are of the same type and share an assigned Id; an
        /// entity whose Id is still the default is equal only to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as T;
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return !Equals(Id, default(TIdentity)) && Id.Equals(other.Id);
        }

        /// <summary>
        /// Optimisation
        /// </summary>
        public static bool operator ==(EqualityAndHashCodeGenericProvider<T, TIdentity> x, EqualityAndHashCodeGenericProvider<T, TIdentity> y)
        {
            // Static object.Equals makes two nulls equal and a null against a non-null unequal,
            // without calling an instance method on null.
            return Equals(x, y);
        }

        /// <summary>
        /// Optimisation
        /// </summary>
        public static bool operator !=(EqualityAndHashCodeGenericProvider<T, TIdentity> x, EqualityAndHashCodeGenericProvider<T, TIdentity> y)
        {
            return !(x == y);
        }
    }
}
