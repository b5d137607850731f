namespace Compras.Domain.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Clase para actualizar los detalles.
    /// </summary>
    public class DetalleRequisicionEditable : DetalleRequisicion
    {
        /// <summary>
        /// Supply-time quantity, unit and stock used when editing a line. None of the base class's
        /// derived percentages or completion checks read them.
        /// </summary>
        private decimal cantidadSuministrada;
        private string unidadSuministrada;
        private decimal existencia;

        /// <summary>
        /// Gets or sets Cantidad suministrada.
        /// </summary>
        public decimal CantidadSuministrada { get; set; }

        /// <summary>
        /// Gets or sets Unidad de la cantidad suministrada.
        /// </summary>
        public string UnidadSuministrada { get; set; }

        /// <summary>
        /// Gets or sets  Existencia.
        /// </summary>
        public decimal Existencia { get; set; }
    }
}
