namespace Compras.Domain.Entities
{
    /// <summary>
    /// Pairs Surtido as the header type with DetalleSurtido as the line type.
    /// </summary>
    public class Surtido2:ItemWithDetalle<Surtido,DetalleSurtido>
    {
    }
}
