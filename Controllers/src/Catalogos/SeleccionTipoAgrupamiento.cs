namespace Controllers.Catalogos
{
    public enum SeleccionTipoAgrupamiento
    {
        Todos = 0,
        Corporativos = 1,
        Normales = 2
    }
}
