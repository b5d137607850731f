namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Services
{
    /// <summary>
    /// Modo de edición del diálogo de seguridad: sólo el administrador ve las operaciones.
    /// </summary>
    public enum SecurityEditMode
    {
        Normal,
        Administrator
    }
}
