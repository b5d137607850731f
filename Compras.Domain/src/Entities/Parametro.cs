/*
 * One settings row that combines a generic Nombre/Valor pair with fixed columns for discounts,
 * credit periods, cost factors, commercial texts and decimal counts.
 */
using System.ComponentModel.DataAnnotations;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Settings of the program, edited in the Parametros catalog.
    /// </summary>
    public class Parametro : ItemApplication
    {
        /// <summary>
        /// MaxLength limits Nombre to 50 characters, both for Entity Framework validation and for
        /// the column size it creates.
        /// </summary>
        [MaxLength(50)]
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public string FiltroLaboral { get; set; }
        public string Proveedores { get; set; }
        /// <summary>
        /// Each currency (USD, MXN and EUR) has its own discount column, and the credit periods
        /// below follow the same pattern.
        /// </summary>
        public decimal DecuentoPorPagoAnticipadoUSD { get; set; }
        public decimal DecuentoPorPagoAnticipadoMXN { get; set; }
        public decimal DecuentoPorPagoAnticipadoEUR { get; set; }
        public int PeriodoCreditoUSD { get; set; }
        public int PeriodoCreditoMXN { get; set; }
        public int PeriodoCreditoEUR { get; set; }
        public int ProveedoresOrdenDeCompraXLS { get; set; }
        public string ProveedoresWEB { get; set; }
        public decimal Impuesto { get; set; }
        public decimal Utilidad { get; set; }
        public decimal Indirecto { get; set; }
        public decimal Financiamiento { get; set; }
        public decimal Cargo { get; set; }
        public string TextoIzquierdaVsDerecha { get; set; }
        public string ExcelFormat { get; set; }
        public string CondicionesComerciales { get; set; }
        public string Consideraciones { get; set; }
        public string CondicionesGenerales { get; set; }
        /// <summary>
        /// These three counts are kept separately for prices, quantities and percentages.
        /// </summary>
        public int DecimalesPrecios { get; set; }
        public int DecimalesCantidades { get; set; }
        public int DecimalesPorcentajes { get; set; }
    }
}
