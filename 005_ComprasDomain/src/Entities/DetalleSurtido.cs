namespace Compras.Domain.Entities
{
    public class DetalleSurtido : ItemApplication
    {
        public Surtido Surtido { get; set; }
    }
}
