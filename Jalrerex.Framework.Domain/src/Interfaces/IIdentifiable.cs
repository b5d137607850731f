/*
 * Contract for objects exposing a settable identifier of any type.
 */
namespace Jalrerex.Framework.Domain.Interfaces
{
    public interface IIdentifiable<TIdentity>
    {
        TIdentity Id { get; set; }
    }
}
