namespace Compras.Domain
{
    /// <summary>
    /// Adds nothing of its own; all members come from ItemViewModelBase.
    /// </summary>
    public class OrdenDeCompraViewModel:ItemViewModelBase
    {
    }
}
