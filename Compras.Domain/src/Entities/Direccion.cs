namespace Compras.Domain.Entities
{
    /// <summary>
    /// Address stored in the columns of the entity that holds it.
    /// </summary>
    public class Direccion
    {
        internal string pais;
        internal string calleNumeroColonia;
        internal string estado;
        internal string codigoPostal;

        public string Pais { get => pais; set => pais = value; }
        public string CalleNumeroColonia { get => calleNumeroColonia; set => calleNumeroColonia = value; }
        public string Estado { get => estado; set => estado = value; }
        public string CodigoPostal { get => codigoPostal; set => codigoPostal = value; }
    }
}
