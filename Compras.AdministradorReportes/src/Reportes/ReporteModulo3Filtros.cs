/*
 * Base report that limits rows to a key range chosen in the parameter panel, or returns every row
 * when ImprimirTodos is checked. When the panel opens, ClaveInicial and ClaveFinal get lookup
 * editors over the projection list, with its first and last keys as defaults. The ImprimirTodos
 * check is hooked so that toggling it enables or disables those two editors. Every other parameter
 * goes to the empty ProcesaParametro hook.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    public partial class ReporteModulo3Filtros : ReporteModulo3Base
    {
        public ReporteModulo3Filtros()
        {
            InitializeComponent();
        }
        public virtual List<T> GetDatosReporte<T>() where T : ItemApplication, new()
        {
            // A null or non-boolean value counts as unchecked, so the range filter applies.
            if (ImprimirTodos.Value as bool?==true)
            {
                return GetDatos<T>();
            }
            // Both bounds are inclusive and compared as text, not as numbers: with ClaveInicial
            // A10 and ClaveFinal A20, A15 is kept and so is A100, because it sorts between them
            // character by character.
            return GetDatos<T>().Where(p => string.Compare(p.Clave, ClaveInicial.Value as string) >= 0 &&
                                            string.Compare(p.Clave, ClaveFinal.Value as string) <= 0).ToList();
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            var ordenes = ObtenerDatosProyeccion();
            foreach (ParameterInfo info in e.ParametersInformation)
            {
                ListInfo.Add(info);
                if (info.Parameter.Name == "ClaveInicial")
                {
                    var combo = GetLookUpEdit("Clave Inicial");
                    combo.Properties.DataSource = ordenes;
                    info.Editor = combo;
                    // With an empty projection the parameter keeps whatever value it already had.
                    if (ordenes.Count > 0)
                        info.Parameter.Value = ordenes[0].Clave;
                }
                else if (info.Parameter.Name == "ClaveFinal")
                {
                    var combo = GetLookUpEdit("Clave Final");
                    combo.Properties.DataSource = ordenes;
                    info.Editor = combo;
                    // Defaults to the last item, so the initial range runs from the projection's
                    // first item to its last.
                    if (ordenes.Count > 0)
                        info.Parameter.Value = ordenes[ordenes.Count - 1].Clave;
                }
                else if (info.Parameter.Name == "ImprimirTodos")
                {
                    var check = (CheckEdit)info.Editor;
                    check.CheckedChanged += checkEditImprimirTodos_CheckedChanged;
                }
                else
                    ProcesaParametro(info);
            }
            // Sets the initial enabled state of the key editors from the check.
            VerificaImprimeTodos();
        }
        public virtual void ProcesaParametro(ParameterInfo parameterInfo)
        {
            
        }
        private void Validating(object sender, CancelEventArgs e)
        {
            var combo = (LookUpEdit)sender;
            if (combo.EditValue == "")
            {
                e.Cancel = true;
            }
        }
        private void VerificaImprimeTodos()
        {
            var parameter = ListInfo.FirstOrDefault(p => string.Equals(p.Parameter.Name, "ImprimirTodos", StringComparison.OrdinalIgnoreCase));
            if (parameter != null)
            {
                ActivaControles(!((CheckEdit)parameter.Editor).Checked);
            }
        }
        private void ActivaControles(bool activa)
        {
            if (ListInfo.FirstOrDefault(p => string.Equals(p.Parameter.Name, "ImprimirTodos", StringComparison.OrdinalIgnoreCase)) != null)
            {
                foreach (ParameterInfo parameterInfo in ListInfo)
                {
                    // Only the two key editors are toggled; they are enabled while ImprimirTodos
                    // is unchecked.
                    if (parameterInfo.Parameter.Name == "ClaveInicial" || parameterInfo.Parameter.Name == "ClaveFinal")
                    {
                        parameterInfo.Editor.Enabled = activa;
                    }
                }
            }
        }
        public void checkEditImprimirTodos_CheckedChanged(object sender, EventArgs e)
        {
            VerificaImprimeTodos();
        }
    }
}
