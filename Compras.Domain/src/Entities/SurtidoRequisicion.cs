/*
 * Records a supply against one requisition, with its date, project key, requisition key,
 * requisition Guid id, notes kept in a text column, and detail lines. MaxLength caps each key at
 * 80 characters. Detalles is not created here, so callers must assign the list before adding
 * lines.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class SurtidoRequisicion : ItemApplication
    {
    
		
		public  DateTime Fecha 
		{
			get;set;
		}		
		
		[MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 20 caracteres")]    
		public   string Obraclave 
		{
			get;set;
		}		

		[MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 20 caracteres")]    
		public   string ClaveRequisicion 
		{
			get;set;
		}	
		
		[Browsable(false)]
		public   Guid RequisicionId 
		{
			get;set;
		}	

        [Column(TypeName = "text")]
        public string Observaciones { get; set; }


        [ItemEqual]
		[Browsable(false)]
        public BindingList<DetalleSurtidoRequisicion> Detalles { get; set; }
    }
}
