/*
 * Holds a dated batch of supply lines. Nothing here creates Detalles, so callers must assign the
 * list before adding lines.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class SurtidoDesdeExcel : ItemApplication
	{
    
		
		public  DateTime Fecha {
			get;set;
	 }		
		

        public BindingList<DetalleSurtidoDesdeExcel> Detalles { get; set; }
    }
}
