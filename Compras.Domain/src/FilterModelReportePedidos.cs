/*
 * Report filter models that narrow ItemApplication records, either by a Consecutivo range taken
 * from ClaveIni and ClaveFin or, for requisitions, by an Emision date range. GetModel turns the
 * two key strings into bounds and passes a query callback to Reporteador, then keeps the results
 * in Data. GetData loads records from Context and copies Contenido.Descripcion into two
 * description fields before yielding them. Validate returns an empty string when the filter can
 * run, or else a message for the user.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Linq;
using System;
using Compras.Validations;
using System.ComponentModel.DataAnnotations;

namespace Compras.Domain
{
    public partial class FilterModelReporteBase
    {
        public IEnumerable<ItemApplication> Data { get; set; }
        public string Caption { get; set; }

        public string ClaveIni { get; set; }
        public string ClaveFin { get; set; }
                
       public virtual void GetModel<T>() where T : ItemApplication, new()
       {
            var ini = ClaveIni.ToDecimalOrIn();
            var fin = ClaveFin.ToDecimalOrMax();
            
            // The callback gets the base query, keeps rows whose Consecutivo lies between ini and
            // fin with both ends included, and orders the result with OrderFromExpression.
            var ret = new Reporteador().GetModel<T>(Util.CurrentUser, (query) =>
            {
                // Filter from Ini to Fin
                query = query.Where(q => q.Consecutivo >= ini && q.Consecutivo <= fin);
                return query.OrderFromExpression();
            });
            
            // Data holds the report rows as ItemApplication, whatever T was.
            Data = ret.Data.Cast<ItemApplication>();
        }

        public virtual void SetData()
        {
        }

        public virtual IEnumerable<ItemApplication> GetData<T>(string include = "") where T : ItemApplication, new()
        {
           // ToList loads every row before the Select, so the mapping runs in memory. Select is
           // lazy, so the description fields are only set when the result is enumerated.
           return this.Context.Query<T>(include).ToList()
                     .Select(f => 
                     {
                        // Both abstract description fields get the same value from Contenido.
                        f.CotDescripcionAbstracta = f.Contenido.Descripcion;
                        f.ConDescripcionAbstracta = f.Contenido.Descripcion;
                        return f;
                     })
                     .OfType<ItemApplication>();
        }
        
        public virtual IEnumerable<ItemApplication> GetDataWithFilter<T>(string include = "") where T : ItemApplication, new()
        {
           // Passes this model so Filter<T> can read the filter values set on it.
           return new Filter<T>().GetDataWithFilter(include, this);
        }

        public virtual string Validate()
        {
           return string.Empty;
        }
    }

    public class FilterModelReporteRequisiciones : FilterModelReporteBase
    {
        public DateTime FechaIni { get; set; }
        public DateTime FechaFin { get; set; }
        public bool PrintEachPage { get;set; } = true;

        public override IEnumerable<ItemApplication> GetDataWithFilter<T>(string include = "")
        {
            // The start comes from DefaultForTruncateTime and the end from EndOfDay, and both are
            // converted to UTC. When FechaIni and FechaFin are the same date, the range spans that
            // whole day.
            var fechaIni = FechaIni.DefaultForTruncateTime().ToUniversalTime();
            var fechaFin = FechaFin.EndOfDay().ToUniversalTime();

            // The date filter runs after ToList, in memory over all loaded rows, and includes both
            // bounds.
            return this.Context.Query<T>(include).ToList()
                     .Where(f => f.Emision >= fechaIni && f.Emision <= fechaFin)
                     .Select(f => 
                     {
                        f.CotDescripcionAbstracta = f.Contenido.Descripcion;
                        f.ConDescripcionAbstracta = f.Contenido.Descripcion;
                        return f;
                     })
                     .OfType<ItemApplication>();
        }

        public override void SetData()
        {
        }

        public override string Validate()
        {
           // An unset DateTime equals MinValue. The start date is checked first, so only one
           // message comes back even if both dates are missing.
           if (FechaIni == DateTime.MinValue)
             return "Ingrese una Fecha de Inicio";

           if (FechaFin == DateTime.MinValue)
             return "Ingrese una Fecha Final";
           
           return string.Empty;
        }
    }

    public class FilterModelSolicitante : FilterModelReporteBase
    {
        
    }

    public class FilterModelComprador : FilterModelReporteBase
    {
        
    }

    public class FilterModelAutorizante : FilterModelReporteBase
    {
        
    }

    public class FilterModelAlmacen : FilterModelReporteBase
    {
        
    }
}
