/*
 * Wires a selection form to a list controller and runs the dialog. The constructor gives the form
 * itself first, then the list controller's selectable view to host. ShowEditCommands and
 * MultiSelect pass straight to the list controller, so callers set them before Execute, which
 * blocks until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui
{
    /// <summary>
    /// Controller of a selection dialog: it shows the selectable view of a list controller in the
    /// selection form and gives what was selected when the form closes with OK. Dispose releases
    /// the form and the list controller.
    /// </summary>
    public class EntitySelectionControler<TEntity, TIdentity> : IEntitySelectionControler<TEntity, TIdentity>, IDisposable
        where TEntity : IIdentifiable<TIdentity>
    {
        private readonly IEntitySelectionForm<TEntity, TIdentity> entitySelectionForm;
        private readonly IEntityListSeleccionableControler<TEntity, TIdentity> entityListControler;

        public EntitySelectionControler(IEntitySelectionForm<TEntity, TIdentity> entitySelectionForm,
            IEntityListSeleccionableControler<TEntity, TIdentity> entityListControler)
        {
            // Both checks come before any wiring, so a null argument leaves neither object
            // changed.
            if (entitySelectionForm == null) { throw new ArgumentNullException("entitySelectionForm"); }
            if (entityListControler == null) { throw new ArgumentNullException("entityListControler"); }

            this.entitySelectionForm = entitySelectionForm;
            this.entityListControler = entityListControler;
            entitySelectionForm.SetControler(this);
            entitySelectionForm.SetEntityListSeleccionableView(entityListControler.GetSeleccionableView());
        }

        public bool Execute()
        {
            return this.entitySelectionForm.ShowDialog() == DialogResult.OK;
        }

        public IList<TEntity> SelectedEntities
        {
            // The view's current selection, read whatever Execute returned.
            get { return this.entitySelectionForm.SelectedEntities; }
        }

        public void ShowEditCommands(bool visible)
        {
            this.entityListControler.ShowEditCommands(visible);
        }

        public bool MultiSelect
        {
            set { this.entityListControler.MultiSelect = value; }
        }

        /// <summary>
        /// The form, which holds the view's control, goes first, then the list controller, whose
        /// Dispose in EntityListControler closes its session. Either one is skipped when it isn't
        /// IDisposable.
        /// </summary>
        public virtual void Dispose()
        {
            (this.entitySelectionForm as IDisposable)?.Dispose();
            (this.entityListControler as IDisposable)?.Dispose();
        }
    }
}
