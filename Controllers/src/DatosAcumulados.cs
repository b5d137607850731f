/*
 * Carries one supply's name and key, its requisitioned, ordered and requested totals and a date,
 * as auto-properties with no logic.
 */
using System;
using Compras.Seguridad;

namespace Controllers
{    
    public class DatosAcumulados 
	{

        public DatosAcumulados()
        {
        }

		public string NombreDelInsumo { get; set; }
		public string ClaveDelInsumo { get; set; }
		public decimal TotalRequisitado { get; set; }
		public decimal TotalOrdenado { get; set; }
		public decimal TotalSolicitado { get; set; }
		public DateTime Fecha { get; set; }
    }
}
