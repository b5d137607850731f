/*
 * Enumerates two comparison kinds: PorPrecio as 0, PorFecha as 1.
 */
namespace Controllers.AddEdit
{
    public enum TipoComparativo
    {
        PorPrecio = 0,
        PorFecha = 1
    }
}
