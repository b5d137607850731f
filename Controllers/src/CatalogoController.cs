using Compras.Domain;
using Compras.Domain.Entities;
using Compras.ServicioSerializar;
using Controllers.Catalogos;
using Controllers.Interfaces;
using SpreadsheetGear;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Controllers
{
    public partial class CatalogoController : ICatalogoController, IController, IDisposable
    {
        //Spreadsheet propiedad
        public IWorkbook workbook;
        public WorkbookView workbookView1;

        #region Folios Generator

        private FolioGenerator foliosGenerator;
        public FolioGenerator FoliosGenerator
        {
            get
            {
                // The generator is created on first use and given this controller as its owner.
                if (foliosGenerator == null)
                    foliosGenerator = new FolioGenerator(this);
                return foliosGenerator;
            }
            set
            {
                foliosGenerator = value;
            }
        }

        #endregion Folios Generator

        #region Add / Edit Controller
        private IAddEditController addEditController;
        public IAddEditController AddEditController
        {
            get { return addEditController; }
            set
            {
                addEditController = value;
                // Setting the child controller also links it back to this controller. Assigning
                // null throws NullReferenceException on this line.
                addEditController.ReferenceController = this;
            }
        }

        //Obtiene todos los items del Catalogo
        public virtual IEnumerable<ItemApplication> GetAllItems()
        {
            using (Context = CreateContext())
                return Conjunto<ItemApplication>().OrderBy(o => o.Clave).ToList();
        }

        //Obtiene todos los estados del Catalogo
        public virtual string GetAllItemsNames()
        {
            var items = GetAllItems();
            // The result is wrapped in single quotes with names joined by semicolons. For example,
            // items A and B give 'A;B', and no items give ''.
            string names = "'";
            foreach (var item in items)
                names = names + item.GetName() + ";";
            // Only the trailing separator is removed. A name that itself ends in a semicolon will
            // also lose that character when it is the last name in the list.
            if (names.EndsWith(";"))
                names = names.Substring(0, names.Length - 1);
            names = names + "'";
            return names;
        }
        #endregion Add / Edit Controller

        #region Constructores
        public CatalogoController(IGridView view, Compras.Domain.CatalogoViewModelBase catalogoViewModel)
        {
            View = view;
            CatalogoViewModel = catalogoViewModel;
        }

        public CatalogoController()
        {
        }
        #endregion Constructores

        #region Propiedades
        public IGridView View { get; set; }

        private IAddEditItemView DialogProcess { get; set; }

        //Lista de los entities del catalogo seleccionado
        public List<ItemApplication> Items()
        {
            // The list is loaded lazily on first access and then reused until RefreshData or
            // LoadView reloads it.
            if (lista == null)
                GetDatos();
            return lista;
        }

        public Guid[] GetSelectedGuids()
        {
            return View.GetGuidsOfSelectedItemsInGrid();
        }

        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        //Predicado que se utilzia con Clave y Descripcion
        //Define la relacion de ldefinitionTab con el grid
        public Expression<Func<ItemApplication, bool>> Predicate { get; set; }
        public string Todos { get; set; }

        //Obtiene el selected filtrado
        //Se usa principalmete para los campos y Claves y Descripcion
        public string GetSelectedClave() =>
            Predicate == null || string.IsNullOrWhiteSpace(Todos) ?
                ((ItemApplication)(View.GetGridDataRowCurrent())).Clave :
                ((ItemApplication)(View.GetGridDataRowCurrent())).Clave;

        public object GetFieldValue(string field) => View.GetFieldValue(field);

        public virtual bool ExisteRelacion<T>(string field, object value) where T : ItemApplication => true;

        //Busca un dato en la hoja activa
        public IRange Find(string findValue)
        {
            // Only whole-cell value matches are found, searching row by row and
            // case-insensitively. Find returns null when there is no match.
            return workbook.ActiveWorksheet.Cells.Find(findValue,
                    null,
                    FindLookIn.Values,
                    LookAt.Whole,
                    SearchOrder.ByRows,
                    SearchDirection.Next,
                    false);
        }

        #region Enviar a PDF
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        public void InsertImage(IWorksheet worksheet, System.IO.MemoryStream ms, System.Drawing.Image image)
        {
            var left = 10;
            var top = 10;

            var rangeGeneral = worksheet.UsedRange;
            var sourceImage = System.Drawing.Image.FromStream(ms);

            // The target box is the first column width times the image width, and the row height
            // times the image height. For example, a width of 8.43 and a 100 px image give a
            // target width of (int)843.
            var targetWidth = (int)(rangeGeneral.Columns[0, 0].ColumnWidth * image.Width);
            var targetHight = (int)(rangeGeneral.RowHeight * image.Height);
            var targetRectangle = SizeToFit(targetWidth, targetHight, sourceImage.Width, sourceImage.Height);

            var width = targetRectangle.Width;
            var height = targetRectangle.Height;

            var shapes = worksheet.Shapes;
            // The offsets returned by SizeToFit are not used. The picture is always placed at
            // 10,10, and only the fitted width and height are applied.
            var shape = shapes.AddPicture(ms.ToArray(), left, top, width, height);
            // With Placement.Move the picture moves with the cells but is not resized when columns
            // or rows change size.
            shape.Placement = Placement.Move;

            shape.Top = top;
            shape.Left = left;
            shape.Name = "Imagen de pagina";
        }

        private static System.Drawing.Rectangle SizeToFit(int Width, int Height, int width, int height)
        {
            // The smaller of the two ratios keeps the aspect ratio and fits both dimensions. For
            // example, a 200x100 source in a 100x100 box gives ratio 0.5, a size of 100x50, left 0
            // and top 25. A source width or height of zero divides a double by zero and yields
            // Infinity.
            double HeightRatio = (double)Height / height;
            double WidthRatio = (double)Width / width;
            double Ratio = WidthRatio < HeightRatio ? WidthRatio : HeightRatio;

            int newWidth = (int)(width * Ratio);
            int newHeight = (int)(height * Ratio);
            int left = (Width - newWidth) / 2;
            int top = (Height - newHeight) / 2;

            return new System.Drawing.Rectangle(left, top, newWidth, newHeight);
        }

        public void SpreadFormat(string value, string format)
        {
            //Busca campo y su contenido en la hoja

            workbook.ActiveWorksheet.PageSetup.PrintGridlines = false;

            //Busca el valor en el workbook
            var rangeFind = Find(value);

            // Find returns null when the value is not on the sheet: nothing is formatted, as in
            // SpreadEscribe.
            if (rangeFind == null)
                return;

            //Obtiene el contenido del valor del Find
            rangeFind.Select();
            rangeFind.NumberFormat = format;
        }

        //Escibe el valor en los campos con valores
        public void SpreadEscribe(string findValue, object writeValue, bool editable = false, bool wrapText = false)
        {
            //Busca campo y su contenido en la hoja
            var range = Find(findValue);

            // If the search text is not found, nothing is written and no error is raised.
            if (range != null)
            {
                range.Value = writeValue;
                range.WrapText = wrapText;
                // Editable cells are shaded white and read-only cells light gray, so the two kinds
                // can be told apart on the sheet.
                if (editable)
                    range.Interior.Color = System.Drawing.Color.White;
                else
                    range.Interior.Color = System.Drawing.Color.LightGray;
            }
        }
        #endregion Enviar a PDF

        #endregion Propiedades

        #region Operaciones

        //Devuelve los guigs de los elementos seleccionados
        public Guid[] GetSelectedGuids(IEnumerable<DetalleRequisicionAgrupada> lista)
        {
            return lista.Select(itemApplication => itemApplication.ItemId).ToArray();
        }

        //Ejeecuta el filtrado
        public void Filtro(Guid guidId = new Guid()) => View.Filtro();

        public void Agrupa(Guid guidId = new Guid()) => View.Agrupa(guidId);

        public void ShowFind()
        {
            View.ShowFind();
        }

        //Actualiza los datos del catalogo con o sin filtro de mes
        private List<ItemApplication> lista;
        /// <summary>
        /// The order matters: data is loaded first, then bound to the grid, then filtered, then
        /// redrawn.
        /// </summary>
        public void RefreshData(Guid guidId = new Guid())
        {
            GetDatos();
            View.LoadFromDataSourceGrid(lista);
            Filtro(guidId);
            View.RefreshGrid();
        }

        public void ExpandAll() => View.ExpandAll();

        public void CollapseAll() => View.CollapseAll();

        public virtual void LoadView(IDataInitialize dataInitialize = null)
        {
            // The view model is rebuilt on every load. A missing dataInitialize yields Guid.Empty
            // rather than null.
            CatalogoViewModel = GetViewModel();
            CatalogoViewModel.Guid = dataInitialize == null ? Guid.Empty : dataInitialize.Guid;
            View.LoadViewModel(CatalogoViewModel);

            /* Antes se cargaban los datos en el constructor; en un Form con herencia generaba errores en tiempo de diseno
             * por no retornar un datatable nulo en el constructor despues de un llamado a la base de datos
             * Cuando el programa arranca llama todos los forms de un menu para integrarlos,
             * al no contar con el guid, la tabla retornada es nula
            */
            GetDatos();

            View.LoadFromDataSourceGrid(lista);
        }

        //Checa si esl item se puede borrar
        public virtual string CanDelete(ItemApplication item) => null;
        #endregion Operaciones

        #region Permisos
        //Permite Adicionar
        public virtual bool Agregable() => true;

        //Permite Adicionar
        public virtual bool Clonable() => true;

        //Editar
        public virtual bool Modificable() => true;

        //Borrar
        public virtual bool Borrable() => true;
        #endregion Permisos

        #region Manejo View
        public void LoadViewDetalle(Guid guid) => View.LoadViewDetalle(GetDetalle<ItemWithDetalle>(guid));

        //Delete
        public virtual void Delete(Guid guid)
        {
            // Disposing Context here also disposes whatever context is current when the block
            // ends. Delete<T> and GetDatos both assign and dispose their own contexts, so the
            // instance captured by this using statement is the one that gets disposed.
            using (Context)
            {
                Delete<ItemApplication>(guid);
                // RefreshData reloads lista from a new context and rebinds the grid, so the
                // deleted row disappears from the view.
                RefreshData();
            }
        }

        public virtual ItemApplication GetItemWithDetalle(Guid guid)
        {
            return GetItemWithDetalle<ItemApplication>(guid);
        }

        public void GetDatos() => lista = GetDatos<ItemApplication>(new Guid[0], string.Empty).ToList();

        public virtual IViewModelBase GetViewModel() =>  new CatalogoViewModelBase();
        #endregion Manejo View

        #region Metodos de Operaciones del View
        public virtual ItemApplication GetItem(Guid guid = new Guid())
        {
            return GetItem<ItemApplication>(guid);
        }

        public virtual string NextClave(string clave)
        {
            return GetNextClave<ItemApplication>(clave);
        }

        public virtual void CopyDetalles(ItemApplication itemTarget, ItemApplication itemSource)
        {
        }

        //Copia informacion de un Catalogo a otro
        public virtual void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            // This passes the new ItemViewModel to ToModel before it is checked for null.
            // DialogProcess must already be set when ItemViewModel is not null.
            ItemViewModel = GetItemViewModel();
            itemViewModel.ToModel(ItemViewModel, GetItem(guid));
            itemViewModel.IsNew = false;
            if (ItemViewModel != null)
                DialogProcess.LoadViewModel(ItemViewModel, false);
        }

        public virtual void CopyParticularFields(ItemApplication item1, ItemApplication item2)
        {
        }

        //Moves data from itemViewModel to itemViewModelApplication
        public virtual void CloneItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            FillItemViewModel(itemViewModel, guid);
            // The clone starts from a copy of the existing item and is then marked as new, so it
            // is saved as a new record instead of overwriting the source.
            itemViewModel.IsNew = true;
        }

        //Verifica seguridad
        public bool VerificaSeguridad(string operacion, string catalogoNombre = "")
        {
            return true;
        }

        public bool RemoveItem()
        {
            // Borra el item seleccionado si sus reglas lo permiten y el usuario lo confirma.
            var item = SelectedItem;
            if (item == null || !Borrable())
                return false;
            var mensaje = CanDelete(item);
            if (string.IsNullOrEmpty(mensaje))
                mensaje = SePuedeBorrar(item);
            if (!string.IsNullOrEmpty(mensaje))
                return !View.Message(mensaje);
            if (!View.ConfirmationYN("¿Borrar " + item.Clave + "?"))
                return false;
            Delete(item.ItemId);
            return true;
        }

        //CatalogoViewModel se usa en el Dialog para Agregar / Editar (datos que debe contener , datos de catalogo, etc)
        public IViewModelBase CatalogoViewModel { get; set; }

        //ItemViewModel se usa en el Add / Edit para los datos del catalogo
        public ItemViewModelBase ItemViewModel { get; set; }

        //Indica si un tem puede ser borrado
        public virtual string SePuedeCancelar(ItemApplication itemApplication)
        {
            return "";
        }

        //Indica si un item puede ser borrado
        public virtual string SePuedeBorrar(ItemApplication itemApplication)
        {
            return "";
        }

        #endregion Metodos de operaciones del View

        #region Manejo de Items (Entityes)

        /// <summary>
        /// Before any data has been loaded, lista is null, and this returns null instead of
        /// querying the view.
        /// </summary>
        public ItemApplication GetSelectedItem() => lista == null ? null : View.GetSelectedItem(GetFieldValue(View.Field));
        public ItemApplication SelectedItem => GetSelectedItem();

        public ItemApplication SelectedItemDetalle => (ItemApplication)View.GetGridDataRowCurrent();

        #region Dialogs Abstracto

        //Operaciones por item
        //Regresa el Controller de Add / Edit

        //Para modificar obtiene el Controller y despliega la forma para mostrar o modificar el item
        public virtual IAddEditController GetChildController()
        {
            //Obtiene el typo del controlador y lo instancia
            var editController = AddEditController = CreaInstancia<IAddEditController>(TipoAddEditController());
            editController.ViewChild = GetViewChild(GetViewModel());
            return editController;
        }

        //Para modificar obtiene el Controller y despliega la forma para mostrar o modificar el item
        public virtual bool EditaItems()
        {
            return true;
        }

        //Regresa una instancia de un nuevo entity para agregar
        public virtual ItemApplication GetNewItem()
        {
            return null;
        }

        //Obtiene la forma para Agregar o modificar un item
        public virtual IAddEditItemView GetViewChild(IViewModelBase itemViewModelBase)
        {
            return View?.GetViewChild(itemViewModelBase);
        }

        #endregion Dialogs Abstracto

        #region Manejo de Dialogos Normales
        //Abre un dialogo con el Viewmodel y el itemapplication recibido
        public Guid CreateDialogAddEdit(
                IViewModelBase itemViewModelBase = null,
                ItemApplication itemApplication = null,
                IDataInitialize dataInitialize = null
            )
        {
            var editController = CreaDialogo(itemViewModelBase, itemApplication, dataInitialize);
            return editController != null && DialogProcess.ShowDialogAddEdit() ? ((ItemViewModelBase)editController.ItemModelView).ItemData.ItemId : Guid.Empty;
        }

        // Prepara el controlador y la forma de alta/edición con el item (uno nuevo si no hay)
        private IAddEditController CreaDialogo(IViewModelBase itemViewModelBase, ItemApplication itemApplication, IDataInitialize dataInitialize, bool editable = true)
        {
            var editController = GetChildController();
            var modelo = itemViewModelBase as ItemViewModelBase ?? GetItemViewModel() ?? new ItemViewModelBase();
            modelo.ItemData = itemApplication ?? modelo.ItemData ?? GetNewItem();
            if (itemViewModelBase == null)
                modelo.IsNew = modelo.ItemData.ItemId == Guid.Empty;
            modelo.Guid = modelo.ItemData.ItemId;
            editController.ItemModelView = modelo;
            DialogProcess = editController.View;
            if (!editController.LoadView(dataInitialize))
                return null;
            if (!editable)
                DialogProcess.LoadViewModel(modelo, false);
            return editController;
        }

        // La copia del item: sus campos, sin Guid, con la clave siguiente y sus detalles
        private ItemApplication Clona(ItemApplication item)
        {
            var copia = (ItemApplication)Activator.CreateInstance(item.GetType());
            copia.CopyProperties(item, false);
            copia.Clave = NextClave(GetMaxClave<ItemApplication>());
            CopyDetalles(copia, item);
            CopyParticularFields(item, copia);
            return copia;
        }

        // Abre la forma de alta/edición dentro de parent, registrada en sus FormulariosEnEdicion
        private Form CreaIncrustado(ICatalogoEditable parent, IGridView frmCatalogo, IViewModelBase itemViewModelBase, ItemApplication itemApplication, IDataInitialize dataInitialize)
        {
            var editController = CreaDialogo(itemViewModelBase, itemApplication, dataInitialize);
            if (editController == null)
                return null;
            DialogProcess.ShowNoModal(parent, frmCatalogo);
            return DialogProcess as Form;
        }

        //Provides a dialog with an itemviewmodel added
        public Guid ShowDialogAddEdit(
                    IViewModelBase itemViewModelBase = null,
                    ItemApplication itemApplication = null,
                    IDataInitialize dataInitialize = null
                )
        {
            return CreateDialogAddEdit(itemViewModelBase, itemApplication, dataInitialize);
        }
        #endregion Manejo de Dialogos Normales

        #region Manejo de dialogos incrustados
        public Form CreateDialogAddEditIncrustado(ICatalogoEditable parent, IGridView frmCatalogo,
            IViewModelBase itemViewModelBase = null,
            ItemApplication itemApplication = null,
            IDataInitialize dataInitialize = null
        )
        {
            return CreaIncrustado(parent, frmCatalogo, itemViewModelBase, itemApplication, dataInitialize);
        }

        public Form ClonarDialogAddEditIncrustado(ICatalogoEditable parent, IGridView frmCatalogo,
            IViewModelBase itemViewModelBase = null,
            ItemApplication itemApplication = null,
            IDataInitialize dataInitialize = null
        )
        {
            var item = itemApplication ?? GetItem(itemViewModelBase?.Guid ?? SelectedItem.ItemId);
            return CreaIncrustado(parent, frmCatalogo, null, Clona(item), dataInitialize);
        }
        #endregion Manejo de dialogos incrustados

        //Muestra y edita la informacion
        public void EditItem(IViewModelBase itemViewModel)
        {
            ItemViewModel = GetItemViewModel();
            itemViewModel.ToModel(ItemViewModel, GetItem(itemViewModel.Guid));
            itemViewModel.IsNew = false;
            if (ItemViewModel != null)
                DialogProcess.LoadViewModel(ItemViewModel, true);
        }

        //Muestra la informacion
        public void ShowItem(IViewModelBase itemViewModel)
        {
            ItemViewModel = GetItemViewModel();
            itemViewModel.ToModel(ItemViewModel, GetItem(itemViewModel.Guid));
            itemViewModel.IsNew = false;
            if (ItemViewModel != null)
                DialogProcess.LoadViewModel(ItemViewModel, false);
        }

        //Provides a dialog with an itemviewmodel
        public Form EditItemIncrustado(ICatalogoEditable parent, IGridView frmCatalogo, IViewModelBase itemViewModel, Parametro parametro)
        {
            if (!Modificable())
                return null;
            var item = GetItem(itemViewModel.Guid);
            // Un item que ya se edita no se abre dos veces
            var abierta = frmCatalogo.GetChildEditing(parent, item.Clave);
            if (abierta != null)
            {
                abierta.BringToFront();
                return abierta as Form;
            }
            return CreaIncrustado(parent, frmCatalogo, null, item, null);
        }

        public Form ClonarItemIncrustado(ICatalogoEditable parent, IGridView frmCatalogo, IViewModelBase itemViewModel)
        {
            return Clonable() ? ClonarDialogAddEditIncrustado(parent, frmCatalogo, itemViewModel) : null;
        }
        #endregion Manejo de View

        #region RepositoryItemApplication

        //Regresa el itemviewmodel de la clase generica: CatalogoViewModel
        public virtual ItemViewModelBase GetItemViewModel()
        {
            return new ItemViewModelBase();
        }

        public virtual void DameAyuda()
        {
        }

        public void Help()
        {
            DameAyuda();
        }

        //Obtiene el nombre del catalogo
        public virtual string GetCatalogoName()
        {
            return null;
        }

        #region Operaciones con Forms Locales

        //Despliega perfil
        public bool EditItem()
        {
            return SelectedItem != null && Modificable() && CreateDialogAddEdit(null, GetItem(SelectedItem.ItemId)) != Guid.Empty;
        }

        //Despliega Info
        public bool ShowItem(ItemApplication item)
        {
            if (item == null || CreaDialogo(null, GetItem(item.ItemId), null, false) == null)
                return false;
            DialogProcess.ShowDialogAddEdit();
            return true;
        }

        //Clona perfil
        public bool ClonarItem()
        {
            return SelectedItem != null && Clonable() && CreateDialogAddEdit(null, Clona(GetItem(SelectedItem.ItemId))) != Guid.Empty;
        }

        //Provides a dialog with an itemviewmodel added
        public Form ClonarItemIncrustado(ICatalogoEditable parent, IGridView frmCatalogo)
        {
            return SelectedItem == null ? null : ClonarItemIncrustado(parent, frmCatalogo, new CatalogoViewModelBase { Guid = SelectedItem.ItemId });
        }

        //Provides a dialog with an itemviewmodel
        public Form EditItemIncrustado(ICatalogoEditable parent, IGridView frmCatalogo, Parametro parametro)
        {
            return SelectedItem == null ? null : EditItemIncrustado(parent, frmCatalogo, new CatalogoViewModelBase { Guid = SelectedItem.ItemId }, parametro);
        }
        #endregion Operaciones con Forms

        #region Invocation of Forms
        public object InvokeProcess(string formName, string name, Type typeArg, object value)
        {
            return true;
        }
        #endregion

        #region Operaciones con Forms y Entities
        //Creates a dialog with any assembly type
        public bool CreateDialogAddEdit<T>(ItemApplication item = null) where T : IGridView, new()
        {
            return true;
        }

        //Creates a dialog with any assambly type
        public bool CreateDialogProcess<T, M, C>(Guid[] selectedGuids)
            where T : IAddEditItemView, new()
            where M : IViewModelBase, new()
            where C : IAddEditController, new()
        {
            return true;
        }
        #endregion Operaciones con Forms y Entities

        //Check
        public bool Any<T>() where T : ItemApplication, new()
        {
            return true;
        }

        #endregion Operaciones generales

        #region Principal CRUD y Operaciones Generales
        public bool EditItem<T>(ItemApplication item) where T : IGridView, new()
        {
            return true;
        }

        //Recalculates catalogs and updates the grid
        public virtual bool RecalculaCatalogo() => true;

        public void RecalculateAndRefresh()
        {
            if (RecalculaCatalogo())
                RefreshData();
        }

        public bool AddItem(IViewModelBase modelBase = null, ItemApplication itemApplication = null,
            IDataInitialize dataInitialize = null)
        {
            return Agregable() && CreateDialogAddEdit(modelBase, itemApplication, dataInitialize) != Guid.Empty;
        }

        public Form AddItemIncrustado(ICatalogoEditable parent, IGridView frmCatalogo, Parametro parametro,
            IViewModelBase modelBase = null, ItemApplication itemApplication = null, IDataInitialize dataInitialize = null)
        {
            return Agregable() ? CreateDialogAddEditIncrustado(parent, frmCatalogo, modelBase, itemApplication, dataInitialize) : null;
        }

        public Parametro GetParametro()
        {
            return GetParametro<Parametro>();
        }

        //Llamado antes de eliminar un item (virtual para que en la clase hija se pueda borrar)
        public virtual void BeforeDelete(ComprasContext comprasContext, ItemApplication itemApplication)
        {
        }

        //Delete
        public void Delete<T>(Guid guid, string include = "", string include2 = "") where T : ItemApplication, new()
        {
            // The Context property is replaced with a new context and disposed at the end of the
            // block. Any caller that still holds the previous context loses it once this method
            // returns.
            using (Context = CreateContext())
            {
                //Obtiene el item (No con detalle)
                ItemApplication itemApplication = GetItemById<T>(guid, include, include2);

                //Before Delete procesa los childs, debe ir dentro del contexto y hacer automaticamente el save
                BeforeDelete(Context, itemApplication);

                //Elimina el item
                Context.Set(itemApplication.GetType()).Remove(itemApplication);

                //Guarda el contexto
                Context.SaveChangesAndLog();
            }
        }

        public string GetMaxClave<T>() where T : ItemApplication, new()
        {
            using (Context = CreateContext())
                return GetMaxClaveString<T>();
        }

        public string GetNextClave<T>(string clave) where T : ItemApplication, new()
        {
            using (Context = CreateContext())
                return GetNextClaveString<T>(clave);
        }

        //Obtiene un Catálogo
        public T GetItem<T>(Guid guid, string include = "", string include2 = "") where T : ItemApplication, new()
        {
            using (Context = CreateContext())
                return GetItemById<T>(guid, include, include2);
        }

        //Obtiene un Catálogo
        public T GetItemByClave<T>(string clave, string include = "", string include2 = "") where T : ItemApplication, new()
        {
            using (Context = CreateContext())
                return GetByClave<T>(clave, include, include2);
        }

        //Obtiene un Catálogo
        public T GetItemById<T>(Guid guid, string include = "", string include2 = "") where T : ItemApplication, new()
        {
            //Regresa el item
            return GetById<T>(guid, include, include2);
        }

        //Obtiene un Catalogo
        public virtual IEnumerable<T> GetDatos<T>(Guid[] guids, string include) where T : ItemApplication, new()
        {
            using (Context = CreateContext())
            {
                IQueryable<T> query = Conjunto<T>();
                if (!string.IsNullOrEmpty(include))
                    query = query.Include(include);

                // A null or empty guid array does not filter by guid. It returns every active item
                // whose status is Alta. Callers that pass an empty array, such as GetDatos(), get
                // the whole catalogue.
                if (guids == null || guids.Length == 0)
                    return query
                            .Where(w => w.Active && w.StatusId == CatalogoStatuss.Alta.ToString())
                            .ToList();

                // Contains on a local array is translated by Entity Framework into an IN list.
                // Each guid becomes one parameter, so a very large array produces a very large
                // query.
                return query
                        .Where(w => guids.Contains(w.ItemId) && w.Active && w.StatusId == CatalogoStatuss.Alta.ToString())
                        .ToList();
            }
        }

        //Obtiene un Catalogo
        public virtual IEnumerable<T> GetClaveDescripcion<T>(string[] claves) where T : ItemApplication, new()
        {
            using (Context = CreateContext())
            {
                // With no claves this returns null rather than an empty list. The other overloads
                // return all active items in that case, so callers must handle null here.
                if (claves == null || claves.Length == 0)
                    return null;

                return Conjunto<T>()
                        .Where(w => claves.Contains(w.Clave) && w.Active && w.StatusId == CatalogoStatuss.Alta.ToString())
                        .ToList();
            }
        }

        //Obtiene un Catalogo
        public virtual IEnumerable<T> GetDatos<T>(string[] claves, string include) where T : ItemApplication, new()
        {
            using (Context = CreateContext())
            {
                IQueryable<T> query = Conjunto<T>();
                if (!string.IsNullOrEmpty(include))
                    query = query.Include(include);

                // Unlike GetClaveDescripcion, no claves means no filter: all active items with
                // status Alta are returned.
                if (claves == null || claves.Length == 0)
                    return query
                            .Where(w => w.Active && w.StatusId == CatalogoStatuss.Alta.ToString())
                            .ToList();

                return query
                    .Where(w => claves.Contains(w.Clave) && w.Active && w.StatusId == CatalogoStatuss.Alta.ToString())
                    .ToList();
            }
        }

        //Obtiene un Catalogo
        public virtual IEnumerable<T> GetDatos<T>(
            Expression<Func<T, bool>> predicate, 
            string include = "") where T : ItemApplication, new()
        {
            using (Context = CreateContext())
            {
                IQueryable<T> query = Conjunto<T>();
                if (!string.IsNullOrEmpty(include))
                    query = query.Include(include);

                // Only the predicate filters the rows. Active and status are not checked here, and
                // the results are ordered by DescriptionClave, not Clave.
                return query
                        .Where(predicate)
                        .OrderBy(o => o.Descripcion)
                        .ToList();
            }
        }

        //Get los datos detalle de un item
        public IEnumerable<ItemApplication> GetDetalle<T>(Guid guid) where T : ItemWithDetalle, new()
        {
            using (Context = CreateContext()) { 
                var item = GetById<T>(guid);
                // When no item has the given guid the result is null, not an empty sequence.
                if (item == null)
                    return null;

                return item.Detalles.ToList();
            }
        }

        //Obtiene el Item
        public ItemApplication GetItemWithDetalle<T>(Guid guid) where T : ItemApplication, new()
        {
            using (Context = CreateContext())
            {
                var item = GetById<T>(guid);
                // A null item, an item that has no Detalles (not an ItemWithDetalle) and an item
                // whose Detalle is empty are returned without attaching anything.
                if (!(item is ItemWithDetalle conDetalle) || !conDetalle.Detalles.Any())
                    return item;

                // Each detail row is attached to the same context that loaded the item, so the
                // rows and the item are tracked together while that context is open.
                foreach (var detalle in conDetalle.Detalles)
                    Context.Set(detalle.GetType()).Attach(detalle);

                return item;
            }
        }
        #endregion Principal CRUD y Operaciones Generales

        #region IDisposable Members

        public void Dispose()
        {
            // Context is set to null after disposal, so calling Dispose twice does nothing the
            // second time.
            if (Context != null)
            {
                Context.Dispose();
                Context = null;
            }
        }
        #endregion IDisposable Members
    }
}
