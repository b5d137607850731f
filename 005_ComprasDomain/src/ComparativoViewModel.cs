namespace Compras.Domain
{
    /// <summary>
    /// Declares no members; everything is inherited unchanged from ItemViewModelBase.
    /// </summary>
    public class ComparativoViewModel : ItemViewModelBase
    {
    }
}
