/*
 * Shows one catalog item in a property grid for adding, editing or viewing it, and saves it
 * through its IAddEditController. SetController links the controller first; SetData or
 * LoadViewModel then binds the item, sets the title and, on the first load only, wires the grid
 * events and sorting. Any property edit marks the form dirty, and a user close while dirty asks
 * for confirmation. GuardaItem clears that flag after it validates, checks for a duplicate key and
 * saves. When shown non-modally, the form registers under a key in the parent's
 * FormulariosEnEdicion and calls the parent's OnMyClose with that key when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;
using Controllers;
using Controllers.Interfaces;

namespace Compras
{
    /// <summary>
    /// Alta, edición o consulta de un item de cualquier catálogo (IAddEditItemView): sus campos en
    /// un PropertyGrid; Guardar valida y guarda por el AddEditController.
    /// </summary>
    public class AddEditForm : Form, IAddEditItemView, IControlView
    {
        /// <summary>
        /// The grid writes edits straight into modelo.ItemData, so Item already holds the user's
        /// values when GuardaItem validates it.
        /// </summary>
        private readonly PropertyGrid campos = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
        /// <summary>
        /// Holds the messages from GuardaItem: the duplicate-key text, the controller's errors, or
        /// one line per field appended by Campo.SetField.
        /// </summary>
        private readonly Label errores = new Label { Dock = DockStyle.Bottom, ForeColor = Color.DarkRed, AutoSize = false, Height = 36 };
        private readonly Button guardar = new Button { Text = "Guardar", Width = 90 };
        private readonly Button cancelar = new Button { Text = "Cerrar", Width = 90, DialogResult = DialogResult.Cancel };
        private ItemViewModelBase modelo;
        /// <summary>
        /// Set by any property change in the grid and cleared only by a successful save; it drives
        /// the close confirmation and ItemEnEdicion.
        /// </summary>
        private bool enEdicion;
        /// <summary>
        /// Becomes true after a successful save, and only then does Obj return the item.
        /// </summary>
        private bool guardado;

        public AddEditForm()
        {
            Size = new Size(460, 520);
            var botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // With RightToLeft flow the first control added sits at the right edge, so Cerrar is
            // rightmost and Guardar is to its left.
            botones.Controls.AddRange(new Control[] { cancelar, guardar });
            // Docking runs from the last control in the collection to the first, so the buttons
            // take the very bottom, the error label sits above them, and the grid fills what is
            // left.
            Controls.AddRange(new Control[] { campos, errores, botones });
            CancelButton = cancelar;
            cancelar.Click += (s, e) => Close();
            guardar.Click += (s, e) =>
            {
                // GuardaItem needs a ref argument; the saved key it writes back is not used here.
                var clave = "";
                if (GuardaItem(ref clave))
                {
                    // A successful save has already cleared enEdicion, so this close does not ask
                    // for confirmation, and ShowDialogAddEdit sees OK.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            // Any change counts, even one that sets a value back to what it was.
            campos.PropertyValueChanged += (s, e) => enEdicion = true;
            // Only user-initiated closes are checked; closes caused by the MDI parent or by the
            // application shutting down pass without the question here.
            FormClosing += (s, e) => e.Cancel = e.CloseReason == CloseReason.UserClosing && enEdicion && !ConfirmationYN("¿Cerrar sin guardar los cambios?");
        }

        #region IQuestions
        /// <summary>
        /// Each question is shown by Preguntas with this form as owner, so the box stays over this
        /// window.
        /// </summary>
        public virtual bool ConfirmationYN(string s) => Preguntas.ConfirmationYN(this, s);
        public virtual DialogResult Confirmation(string s) => Preguntas.Confirmation(this, s);
        public virtual bool Message(string s) => Preguntas.Message(this, s);
        public virtual bool InputBox(string title, string promptText, ref string value) => Preguntas.InputBox(this, title, promptText, ref value);
        #endregion

        public IAddEditController Controller { get; set; }
        public ICatalogoEditable CatalogoEditable { get; set; }
        public CatalogoController ParentController { get; set; }
        /// <summary>
        /// Starts true so that the first LoadViewModel wires the grid handlers once; later loads
        /// reuse them and don't stack duplicates.
        /// </summary>
        public bool PrimeraVez { get; set; } = true;

        /// <summary>
        /// El item que se edita.
        /// </summary>
        public ItemApplication Item => modelo?.ItemData;

        /// <summary>
        /// The link goes both ways, and the parent catalog controller is taken from the controller
        /// so GuardaItem can refresh that list after saving.
        /// </summary>
        public void SetController(IAddEditController controller)
        {
            Controller = controller;
            controller.View = this;
            ParentController = controller.ReferenceController;
        }

        /// <summary>
        /// The item always loads as editable; the result is true when it already existed, meaning
        /// it is not new.
        /// </summary>
        public bool SetData(IViewModelBase dataViewModel, bool isMdi, Parametro parametro = null, IDataInitialize dataInitialize = null)
        {
            LoadViewModel((ItemViewModelBase)dataViewModel, true);
            return !modelo.IsNew;
        }

        public void LoadViewModel(ItemViewModelBase itemViewModel, bool editable)
        {
            modelo = itemViewModel;
            campos.SelectedObject = modelo.ItemData;
            // For example, an existing item with key F-001 loaded as editable shows "Edición
            // F-001", and a new one shows "Alta " followed by its key.
            Text = (modelo.IsNew ? "Alta" : editable ? "Edición" : "Consulta") + " " + modelo.ItemData?.Clave;
            if (PrimeraVez)
            {
                AsignaEventos();
                AsignaFormato();
                PrimeraVez = false;
            }
            // Read-only mode disables the grid and hides Guardar; nothing in this form turns
            // either back on.
            if (!editable)
                DesactivaEdicion();
        }

        /// <summary>
        /// Moving to another property clears the error text.
        /// </summary>
        public void AsignaEventos() => campos.SelectedGridItemChanged += (s, e) => errores.Text = "";

        public void AsignaFormato() => campos.PropertySort = PropertySort.Alphabetical;

        public void DesactivaEdicion()
        {
            campos.Enabled = false;
            guardar.Visible = false;
        }

        /// <summary>
        /// True only when the form closed after a successful save, because Cerrar and Escape give
        /// Cancel.
        /// </summary>
        public bool ShowDialogAddEdit() => ShowDialog() == DialogResult.OK;

        public void ShowView() => ShowDialog();

        public object Obj => guardado ? Item : null;

        /// <summary>
        /// Se abre dentro del padre y queda en su FormulariosEnEdicion (por clave) hasta cerrarse.
        /// </summary>
        public bool ShowNoModal(ICatalogoEditable parent, IGridView frmCatalogo)
        {
            CatalogoEditable = parent;
            // New items get a unique "Nuevo <guid>" key, so several new forms can be open at once.
            // An existing item uses its Clave, so a second form for the same key replaces the
            // first in the dictionary. The key is captured here, so removal uses it even if Clave
            // changes later.
            var llave = modelo.IsNew ? "Nuevo " + Guid.NewGuid() : Item.Clave;
            if (parent != null)
            {
                // If the parent is not a Form, MdiParent becomes null and the form opens as a
                // top-level window.
                MdiParent = parent as Form;
                parent.FormulariosEnEdicion[llave] = this;
                FormClosed += (s, e) => parent.OnMyClose(this, llave);
            }
            Show();
            return true;
        }

        public Guid GetGuidOfSelectedItemInGrid(ref string clave) => Guid.Empty;

        public void SetGuidOfSelectedItemInGrid(string clave) { }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true when there are unsaved edits, or
        /// when the item is new and has never been saved, even if it is untouched.
        /// </summary>
        public bool ItemEnEdicion() => enEdicion || modelo?.IsNew == true && !guardado;

        /// <summary>
        /// Valida, revisa la clave repetida en un alta y guarda; los errores quedan a la vista.
        /// </summary>
        public bool GuardaItem(ref string clave)
        {
            // The text is cleared first so that messages from this attempt don't pile onto earlier
            // ones.
            errores.Text = "";
            campos.Refresh();
            // Any validation result stops the save; this method shows no message for it.
            if (Controller.ValidaDatos(Item).Any())
                return false;
            var otro = Controller.ExisteClave(Item.Clave);
            // A key is a duplicate only when it belongs to a different ItemId, so editing an item
            // without changing its key is allowed.
            if (otro != null && otro.ItemId != Item.ItemId)
            {
                errores.Text = "La clave " + Item.Clave + " ya existe";
                return false;
            }
            if (!Controller.GuardaItem(Item, modelo.IsNew))
            {
                // The errors are read from the concrete AddEditController, so Controller must be
                // that type or a type derived from it.
                errores.Text = string.Join(Environment.NewLine, ((AddEditController)Controller).Errores);
                return false;
            }
            // From here on the item counts as existing, so the next save is an update, and the
            // parent catalog list is reloaded to show it.
            modelo.IsNew = false;
            enEdicion = false;
            guardado = true;
            clave = Item.Clave;
            ParentController?.RefreshData();
            return true;
        }

        /// <summary>
        /// Un campo por propiedad del item: su error se muestra al pie de la forma.
        /// </summary>
        public Dictionary<string, object> DictionaryFields =>
            TypeDescriptor.GetProperties(Item).Cast<PropertyDescriptor>().ToDictionary(p => p.Name, p => (object)new Campo(this, p.DisplayName));

        /// <summary>
        /// Routes a field's error to the error label under its display name; each SetField appends
        /// a "Name: message" line, so several field errors stack until the next GuardaItem clears
        /// them.
        /// </summary>
        private class Campo : IField
        {
            private readonly AddEditForm forma;
            private readonly string nombre;

            public Campo(AddEditForm forma, string nombre)
            {
                this.forma = forma;
                this.nombre = nombre;
            }

            public void SetField(string mensaje) => forma.errores.Text += nombre + ": " + mensaje + Environment.NewLine;
        }
    }
}
