/*
 * Serves as the base controller for an add/edit form. It binds a view to an item view model and
 * validates the item with data annotations. It saves or updates the item through a fresh
 * ComprasContext per call and, when GeneraBitacora is on, writes a MovimientoBitacora audit row.
 * GuardaItem runs the save in a fixed order: BeforeSave, insert or update, audit, then AfterSave,
 * and derived controllers plug into the virtual hooks. The helpers in the repository region catch
 * database failures and append text to Errores instead of throwing, so callers check that shared
 * list. Detail rows are reached by reflection through a Detalles property of the edited item,
 * where grid actions find, number or remove them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Compras.Domain;
using Compras.Domain.Entities;

using System.Windows.Forms;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Compras.ServicioSerializar;
using Controllers.Interfaces;
using Controllers.Catalogos;

namespace Controllers
{
    public class AddEditController : IAddEditController, IDialogController
    {
        /// <summary>
        /// Name of the data file, built by ValidaPathFile from a new Guid, an underscore and the
        /// source name with a .xml extension; while it is set, later calls reuse it.
        /// </summary>
        public string FileDatos { get; set; }
        public string Respuesta { get; set; }
        /// <summary>
        /// Shared error messages filled by the repository, XML string and dialog helpers; only
        /// GuardaItem clears it, so other callers also see messages left by earlier calls.
        /// </summary>
        public List<string> Errores { get; set; }
        /// <summary>
        /// Starts empty in the constructor; GetCampos returns a new list and does not read this
        /// one.
        /// </summary>
        public List<string> Campos { get; set; }
        public IAddEditItemView View { get; set; }
        public FolioValues FolioValues ;
        public IFolioGenerator FolioGenerator { get; set; }

        /// <summary>
        /// Defaults to true in the constructor, so every successful GuardaItem also stores a
        /// MovimientoBitacora unless a caller turns it off.
        /// </summary>
        public bool GeneraBitacora { get; set; }
        public bool LoadView(IDataInitialize dataInitialize = null, bool isMdi = false)
        {
            // Returns false and does nothing when no view is attached; the controller is handed to
            // the view before SetData, which receives a Parametro read fresh from ParametrosApp on
            // each load.
            var ret = View != null;
            if (ret)
            {
                View.SetController(this);
                View.SetData(ItemModelView, isMdi, GetParametro(), dataInitialize);
            }
            return ret;
        }

        public CatalogoController ReferenceController { get; set; }
        /// <summary>
        /// Alias of View: reading or writing it reads or writes the same view.
        /// </summary>
        public IAddEditItemView ViewChild { get => View; set => View = value; }

        /// <summary>
        /// Item que se edita: el ItemData del modelo.
        /// </summary>
        public ItemApplication ItemEnEdicion => (ItemModelView as ItemViewModelBase)?.ItemData;

        /// <summary>
        /// Renglones de detalle (propiedad Detalles) del item en edición; vacío si no tiene.
        /// </summary>
        public System.Collections.IList Detalles =>
            ItemEnEdicion?.GetType().GetProperty("Detalles")?.GetValue(ItemEnEdicion) as System.Collections.IList ?? new List<ItemApplication>();

        /// <summary>
        /// Guarda el item: BeforeSave, alta (con Guid nuevo) o cambio, bitácora si GeneraBitacora
        /// y AfterSave. Regresa falso si quedaron Errores.
        /// </summary>
        public virtual bool GuardaItem(ItemApplication itemApplication, bool isNew)
        {
            // Clearing first means the Any checks below see only this save's messages.
            Errores.Clear();
            // BeforeSave runs before the Guid is assigned, so a hook can set ItemId itself and
            // keep it.
            BeforeSave(itemApplication);
            if (isNew)
            {
                // A new item keeps a preset ItemId; only Guid.Empty is replaced.
                if (itemApplication.ItemId == Guid.Empty)
                    itemApplication.ItemId = Guid.NewGuid();
                SaveItem(itemApplication);
            }
            else
                UpdateItem(itemApplication);
            // A failed insert or update returns here, before the audit row is written or AfterSave
            // runs.
            if (Errores.Any())
                return false;
            // The audit row records the item's runtime type name and Clave; if storing it fails,
            // its message lands in Errores, AfterSave still runs, and the final check returns
            // false.
            if (GeneraBitacora)
                salva(GetNewMovimientoBitacora(itemApplication, isNew ? TipoOperacion.Alta : TipoOperacion.Modificacion));
            AfterSave(itemApplication);
            return !Errores.Any();
        }

        public AddEditController()
        {
            this.GeneraBitacora = true;
            this.Campos = new List<string>();
            this.Errores = new List<string>();

        }

        public virtual void Help()
        {

        }

        public virtual List<string> GetCampos()
        {
            return new List<string>();

        }

        /// <summary>
        /// The base answer is always true, whatever the field and value.
        /// </summary>
        public virtual bool ExisteRelacion<T>(string field, object value) where T : ItemApplication
        {
            return true;
        }

        /// <summary>
        /// Picks where to write fileName inside dirDestino. An existing file that opens for reading
        /// gives the plain path, e.g. Out and a.xml give Out\a.xml. If opening throws, a path under
        /// Out\Copias with a new Guid and an underscore before the name is returned instead, and
        /// that Copias folder is not created here. A missing file causes dirDestino to be created
        /// if it is absent.
        /// </summary>
        public string GetFileDestino(string dirDestino, string fileName)
        {
            string fileDestino = dirDestino + "\\" + fileName;
            if (File.Exists(fileDestino))
            {
                try
                {
                    StreamReader sr = new StreamReader(fileDestino);
                    sr.Close();
                }
                catch (Exception e)
                {
                    fileDestino = dirDestino + "\\Copias\\" + System.Guid.NewGuid().ToString() + "_" + fileName;
                }
            }
            else
            {
                if (!Directory.Exists(dirDestino))
                {
                    Directory.CreateDirectory(dirDestino);
                }
            }
            return fileDestino;
        }

        /// <summary>
        /// Deserializes the whole file as T; any failure, such as a missing file or XML that does
        /// not match T, yields default(T) and adds nothing to Errores.
        /// </summary>
        public T ReadItemsFromXml<T>(string filename)
        {
            T t = default(T);
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                StreamReader r = new StreamReader(filename);
                t = (T)xmlSerializer.Deserialize(r);
                r.Close();
            }
            catch (Exception e)
            {
            }
            return t;
        }

        /// <summary>
        /// Fails the same way as ReadItemsFromXml, but reads through an XmlTextReader with DTDs
        /// prohibited and no resolver, so a document carrying a DTD fails to load and no external
        /// resource is fetched.
        /// </summary>
        public T GetItemsFromFile<T>(string fileName)
        {

            T t = default(T);
            try
            {

                XmlSerializer serializer = new XmlSerializer(typeof(T));
                FileStream fs = new FileStream(fileName, FileMode.Open);
                XmlTextReader reader = new XmlTextReader(fs);
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                t = (T)serializer.Deserialize(reader);
                reader.Close();

            }
            catch (Exception e)
            {
            }
            return t;

        }


        /// <summary>
        /// Serializes obj to UTF-8 bytes in memory, then copies them into a new stream at position
        /// 0 so the StreamReader returns the whole document as text. Serialization errors are not
        /// caught.
        /// </summary>
        public string SerializeObjectToString<T>(T obj)
        {
            string s;
            XmlSerializer ser = new XmlSerializer(typeof(T));

            MemoryStream ms = new MemoryStream();
            XmlTextWriter xw = new XmlTextWriter(ms, null);
            ser.Serialize(xw, obj);
            ms = (MemoryStream)xw.BaseStream;
            ms = new MemoryStream(ms.ToArray());

            ms.Position = 0;
            s = new StreamReader(ms).ReadToEnd();
            ms.Close();
            ms.Dispose();
            return s;
        }
        /// <summary>
        /// StreamWriter creates or overwrites fileName; serialization errors propagate to the
        /// caller.
        /// </summary>
        public void SetItemsToFile<T>(T obj, string fileName)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));

            TextWriter writer = new StreamWriter(fileName);
            ser.Serialize(writer, obj);
            writer.Close();

        }
        /// <summary>
        /// Parses the string into an XmlDocument with no resolver, then deserializes from its node
        /// tree. Malformed XML, or a shape that does not fit T, adds the exception message to
        /// Errores and returns default(T).
        /// </summary>
        public T GetItemsFromString<T>(string Xml)
        {
            T t = default(T);
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                XmlDocument ElementoXML = new XmlDocument();
                ElementoXML.XmlResolver = null;
                ElementoXML.LoadXml(Xml);
                XmlNodeReader reader = new XmlNodeReader(ElementoXML);
                t = (T)serializer.Deserialize(reader);
                return t;
            }
            catch (Exception e)
            {
                this.Errores.Add(" ErrorProceso: " + e.Message);
            }
            return t;
        }

        public List<ItemApplication> Documentos { get; set; }
        public Dictionary<string, string> FilesDictionary { get; set; }


        /// <summary>
        /// A new ParametrosApp is built on every call.
        /// </summary>
        public Parametro GetParametro()
        {
            return new ParametrosApp().GetParametro();
        }


        /// <summary>
        /// Writes consecutive IDs starting at 1 in enumeration order, e.g. three detail rows get 1,
        /// 2 and 3. The dynamic assignment fails at run time for a row type without a settable ID.
        /// </summary>
        public void Numera(IEnumerable<ItemApplication> Detalles)
        {
            int r = 1;
            foreach (var ItemsDetalle in Detalles)
            {
                ((dynamic)ItemsDetalle).ID = r;
                r += 1;
            }

        }

        /// <summary>
        /// Exceptions thrown while showing the view do not propagate; their message goes to
        /// Errores.
        /// </summary>
        public void ShowDialog()
        {
            try
            {

                this.View.ShowView();

            }
            catch (Exception e)
            {
                this.Errores.Add(" ErrorProceso: " + e.Message);
            }

        }
        /// <summary>
        /// Returns an empty string when path or fileName is empty. Otherwise, e.g. path Datos and
        /// fileName pedido.txt give Datos\&lt;new Guid&gt;_pedido.xml. Once FileDatos is set, later
        /// calls return that same file whatever name they pass.
        /// </summary>
        public string ValidaPathFile(string path, string fileName)
        {
            string ret = string.Empty;
            if (path.Length > 0 && fileName.Length > 0)
            {
                if (string.IsNullOrEmpty(this.FileDatos))
                {
                    // Cutting at the last dot drops only the final extension, e.g. a.b.txt keeps
                    // a.b; a name with no dot keeps all of its text.
                    int finc = fileName.LastIndexOf(".");
                    if (finc < 0)
                        finc = fileName.Length;
                    if ((this.FileDatos = System.Guid.NewGuid().ToString() + "_" + fileName.Substring(0, finc) + ".xml") == null)
                        throw new Exception("creando el archivo de datos");
                }
                ret = path + "\\" + this.FileDatos;

            }
            return ret;

        }
        public void SetRowInGridDetalle(string clave)
        {
            View.SetGuidOfSelectedItemInGrid(clave);
        }

        /// <summary>
        /// The base returns null, not an empty list.
        /// </summary>
        public virtual List<ItemApplication> Seed()
        {
            return null;
        }


        public IViewModelBase ItemModelView { get; set; }

        /// <summary>
        /// The base adds nothing and returns an empty string.
        /// </summary>
        public virtual string AddItemDetalle(ItemApplication itemApplication)
        {
            //NOTA: En todo control que se hereden, hacer el Override de este método y verificar
            //la clave repetida.
            return "";
        }

        /// <summary>
        /// Matches Clave exactly, case included, among the edited item's detail rows; returns null
        /// when none matches or no item is being edited.
        /// </summary>
        public virtual ItemApplication GetRowInGridDetalle(string clave)
        {
            return Detalles.OfType<ItemApplication>().FirstOrDefault(d => d.Clave == clave);

        }
        /// <summary>
        /// Removes every detail row whose ItemId equals guid or, when clave is not null, whose
        /// Clave equals clave. The matches are copied with ToList first because removing from the
        /// list while enumerating it would throw. Removal acts on the item's own Detalles list;
        /// when the item has no such list, the fallback list is discarded.
        /// </summary>
        private void DeleteItemFormDetalle(Guid guid, string clave)
        {
            var detalles = Detalles;
            foreach (var detalle in detalles.OfType<ItemApplication>().Where(d => d.ItemId == guid || clave != null && d.Clave == clave).ToList())
                detalles.Remove(detalle);
        }
        public void DeleteItemFormDetalle(string clave)
        {
            DeleteItemFormDetalle(Guid.Empty, clave);
        }
        public virtual void RemoveItemDetalle()
        {
            var clave = "";
            // The view returns the selected row's Guid and fills clave by reference, so the row is
            // removed if either one matches.
            var guid = View.GetGuidOfSelectedItemInGrid(ref clave);
            DeleteItemFormDetalle(guid, clave);
        }
        public virtual void RemoveItemDetalle(Guid guid)
        {
            // Passing null for clave limits the match to the Guid.
            DeleteItemFormDetalle(guid, null);
        }

        public virtual void RemoveItemDetalle(string clave)
        {
            DeleteItemFormDetalle(clave);
        }


        public virtual void BeforeSave(ItemApplication item)
        {

        }

        public virtual void AfterSave(ItemApplication item)
        {

        }

        /// <summary>
        /// Acts only when both a folio generator and an edited item exist; the folio is identified
        /// by the item's Clave.
        /// </summary>
        public void DeleteFolio()
        {
            if (FolioGenerator != null && ItemEnEdicion != null)
                FolioGenerator.DeleteFolio(ItemEnEdicion.Clave);
        }

        public virtual bool EditItems()
        {
            return true;
        }

        #region Repository pattern

        /// <summary>
        /// Only rows flagged Active are returned. On a database error the message is added to
        /// Errores and null, not an empty list, comes back.
        /// </summary>
        public List<T> GetAll<T>() where T : ItemApplication, new()
        {
            try
            {
                using (var comprasContext = new ComprasContext())
                {
                    return comprasContext.Set<T>().Where(x => x.Active).ToList();
                }
            }
            catch (Exception e)
            {
                this.Errores.Add(" ErrorProceso: " + e.Message);
                return null;
            }

        }

        /// <summary>
        /// Returns null when no row has the Guid or when the query fails; only the failure adds to
        /// Errores. Unlike GetAll, inactive rows are found too.
        /// </summary>
        public T GetItemById<T>(Guid guid) where T : ItemApplication, new()
        {
            try
            {
                using (var comprasContext = new ComprasContext())
                {

                    return comprasContext.Set<T>().Where(x => x.ItemId == guid).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                this.Errores.Add(" ErrorProceso: " + e.Message);
                return null;
            }

        }


        /// <summary>
        /// Set(item.GetType()) uses the runtime type, so a call with T as ItemApplication still
        /// adds to the derived entity's set. Each call uses its own context and commits at once.
        /// </summary>
        public void SaveItem<T>(T item) where T : ItemApplication, new()
        {
            try
            {
                using (var comprasContext = new ComprasContext())
                {
                    comprasContext.Set(item.GetType()).Add(item);
                    comprasContext.SaveChanges();
                }

            }
            catch (Exception e)
            {
                this.Errores.Add(" ErrorProceso: " + e.Message);
            }
        }

        /// <summary>
        /// Attaches the item as Modified, so every mapped column is written back for its key in a
        /// single SaveChanges.
        /// </summary>
        public void UpdateItem<T>(T item) where T : ItemApplication, new()
        {
            try
            {
                using (var comprasContext = new ComprasContext())
                {
                    comprasContext.Entry(item).State = System.Data.Entity.EntityState.Modified;
                    comprasContext.SaveChanges();
                }
            }
            catch (Exception e)
            {
                this.Errores.Add(" ErrorProceso: " + e.Message);
            }
        }


        /// <summary>
        /// Compares keys after trimming and upper-casing both sides, e.g. ' ab ' matches 'AB'.
        /// Single throws on zero or on several matches, so a missing key adds a message to Errores
        /// and returns null, just as a duplicate does. A non-blank incluir adds that relation to
        /// the query.
        /// </summary>
        public ItemApplication ExisteClave<T>(string clave, string incluir = "") where T : ItemApplication, new()
        {
            ItemApplication ret  = null;
            using (var comprasContext = new ComprasContext())
            {
                try
                {
                    if (incluir.Trim().Length > 0)
                    {
                        ret = comprasContext.Set<T>().Include(incluir).Single(x => x.Clave.Trim().ToUpper() == clave.Trim().ToUpper());
                    }
                    else
                    {
                        ret = comprasContext.Set<T>().Single(x => x.Clave.Trim().ToUpper() == clave.Trim().ToUpper());
                    }
                }
                catch (Exception e)
                {
                    this.Errores.Add("IDError: 451. generico " + e.Message);
                }
            }

            return ret;
        }
        #endregion

        #region Service
        /// <summary>
        /// The cast throws InvalidCastException if itemBitacora is not a MovimientoBitacora;
        /// storage errors reach Errores through SaveItem.
        /// </summary>
        public void salva(ItemApplication itemBitacora)
        {
            SaveItem<MovimientoBitacora>((MovimientoBitacora)itemBitacora);
        }

        /// <summary>
        /// The new key is the MovimientoBitacora row count plus one, padded to 4 digits: with 7 rows
        /// it gives "0008". Keys can repeat if rows are deleted, and numbers past 9999 grow beyond 4
        /// digits.
        /// </summary>
        internal static string GetNewMaxClave()
        {
            int r;
            using (var comprasContext = new ComprasContext())
            {
                // All MovimientoBitacora rows are loaded only to count them.
                var items = comprasContext.Set<MovimientoBitacora>().ToList();
                r = items.Count() + 1;
            }
            return r.ToString().PadLeft(4, '0');

        }

        /// <summary>
        /// Builds an unsaved audit row from a fresh Guid, the next key from GetNewMaxClave, the
        /// item's runtime type name and Clave, the operation, the user name from SeguridadSingleton
        /// and the local time.
        /// </summary>
        internal static MovimientoBitacora GetNewMovimientoBitacora(ItemApplication itemApplication, TipoOperacion tipoOperacion)
        {
            MovimientoBitacora movimientoBitacora = new MovimientoBitacora();
            movimientoBitacora.ItemId = System.Guid.NewGuid();
            movimientoBitacora.Clave = GetNewMaxClave();
            movimientoBitacora.Catalogo = itemApplication.GetType().Name;
            movimientoBitacora.DocumentoClave = itemApplication.Clave;
            movimientoBitacora.TipoOperacion = tipoOperacion;
            movimientoBitacora.UsuarioClave = Compras.Seguridad.SeguridadSingleton.GetInstance().Seguridad.UserName;
            movimientoBitacora.Fecha = System.DateTime.Now;
            return movimientoBitacora;
        }

        /// <summary>
        /// Recibe el Objeto Generico para grabarlo en el repositorio
        /// </summary>
        /// <param name="itemApplication">Debe heredar directamente a Document</param>
        /// 
        public virtual void SaveItem(ItemApplication itemApplication)
        {
            // Forwards with T as ItemApplication; the generic overload picks the set by runtime
            // type, and derived controllers can override this to save differently.
            SaveItem<ItemApplication>(itemApplication);

        }

        /// <summary>
        /// Forwards to the generic update, which writes the item back by its key.
        /// </summary>
        public virtual void UpdateItem(ItemApplication itemApplication)
        {
            UpdateItem<ItemApplication>(itemApplication);

        }

        public virtual ItemApplication ExisteClave(string clave, string incluir = "")
        {
            // Busca la clave entre los items del tipo del que se edita.
            if (ItemEnEdicion == null)
                return null;
            // FirstOrDefault returns the first row with the same trimmed, upper-cased key, or null
            // when there is none, and adds nothing to Errores, unlike the generic overload.
            using (var comprasContext = new ComprasContext())
                return CatalogoController.Conjunto(comprasContext, ItemEnEdicion.GetType())
                    .FirstOrDefault(x => x.Clave.Trim().ToUpper() == clave.Trim().ToUpper());
        }
        #endregion
        /// <summary>
        /// Opens a grid view F as a chooser. A new T controller loads the C rows that pass
        /// predicate, with incluir, and the dialog returns the chosen Guids; the matching loaded
        /// rows are returned. A null Guid list from the dialog gives null, and mensaje is passed to
        /// the dialog as clave by reference.
        /// </summary>
        public IEnumerable<C> SelectItem<C, F, T>(string incluir = "", string incluir2 = "", string[] agrupar = null, Expression<Func<C, bool>> predicate = null, string mensaje = "", bool varios = false)
            where C : ItemApplication, new()
            where F : IGridView, new()
            where T : ICatalogoController, new()
        {

            Form f = new F() as Form;
            if (f == null)
            {
                f = new F() as Form;
            }
            T controller = new T { View = f as IGridView };
            // Rows are loaded before the dialog opens, so only Guids among them can appear in the
            // result.
            var items = controller.GetAll<C>(incluir, agrupar, predicate);
            controller.View.Incluir = incluir;
            controller.View.Incluir2 = incluir2;
            var clave = mensaje;
            var guids = controller.View.ShowDialog(ref clave, agrupar, varios);
            return guids == null ? null : items.Where(x => guids.Contains(x.ItemId)).ToList();
        }


        /// <summary>
        /// Opens F in a new T controller on a blank C marked IsNew, with an empty file dictionary.
        /// The result is the view's Obj cast to C after the dialog closes, or default(C) when the
        /// view did not load or left Obj null.
        /// </summary>
        public C AltaItem<C, F, T>(string incluir = "", string incluir2 = "", string[] agrupar = null, Expression<Func<C, bool>> predicate = null)
            where C : ItemApplication, new()
            where F : IAddEditItemView, new()
            where T : IAddEditController, new()
        {
            C ret = default(C);
            Form f = new F() as Form;
            if (f == null)
            {

                f = new F() as Form;
            }

            T controller = new T { View = f as IAddEditItemView };
            controller.GetAll<C>(incluir, agrupar, predicate);
            controller.ItemModelView = new ItemViewModelBase { ItemData = new C(), IsNew = true };
            controller.FilesDictionary = new Dictionary<string, string>();
            var isOk = controller.LoadView();
            if (isOk)
            {
                controller.ShowDialog();
                if (controller.View.Obj != null)
                    ret = (C)controller.View.Obj;
            }
            return ret;
        }

        /// <summary>
        /// Collects failures for each property listed by GetTypeDatos, keyed by property name, plus
        /// object-level failures under the key itemApplication; an empty dictionary means the item
        /// passed.
        /// </summary>
        public virtual Dictionary<string, Collection<ValidationResult>> ValidaDatos(ItemApplication itemApplication)
        {
            Dictionary<String, Collection<ValidationResult>> Result = new Dictionary<string, Collection<ValidationResult>>();

            //la funcion  itemApplication.GetTypeDatos(); retorna un diccionario  Field = True/False  (True - Si se requiere capturar el Campo en el View) 

            var ctx = new ValidationContext(itemApplication);
            (itemApplication as IValidatableObject)?.Validate(ctx);

            try
            {

                foreach (var prop in itemApplication.GetTypeDatos()) //Retorna propiedades no ocultas o calculadas
                {
                    var resultados = new Collection<ValidationResult>();
                    var propCtx = new ValidationContext(itemApplication) { MemberName = prop.Key };
                    // Validates only the attributes on that one property, using its current value
                    // read through TypeDescriptor.
                    if (!Validator.TryValidateProperty(TypeDescriptor.GetProperties(itemApplication)[prop.Key].GetValue(itemApplication), propCtx, resultados))
                        Result[prop.Key] = resultados;
                }
                var res2 = new Collection<ValidationResult>();
                // Called without validateAllProperties, so at property level only Required
                // attributes are checked here, together with class-level attributes and
                // IValidatableObject.
                if (!Validator.TryValidateObject(itemApplication, ctx, res2))
                    Result["itemApplication"] = res2;


            }
            catch (Exception x)
            {
            }

            // If validation throws, the catch keeps whatever Result had gathered, and processing
            // continues here.
            IField campo;
            // Only the first failing entry's messages are pushed to the view. Each member name
            // must exist as a key in DictionaryFields, or a KeyNotFoundException is thrown. A
            // result with no member names is shown as a message of the view.
            foreach (ValidationResult err in Result.Values.FirstOrDefault() ?? new Collection<ValidationResult>())
            {
                string memberName = err.MemberNames.FirstOrDefault();
                if (memberName == null)
                    View.Message(err.ErrorMessage);
                else if (TypeDescriptor.GetProperties(itemApplication)[memberName].PropertyType.IsEnum)
                {
                    campo = (IField)((IControlView)this.View).DictionaryFields[memberName];
                    campo.SetField(err.ErrorMessage);
                }
                else
                {
                    campo = (IField)((IControlView)this.View).DictionaryFields[memberName];
                    campo.SetField(err.ErrorMessage);
                }
            }


            return Result;
        }

        /// <summary>
        /// Items de C que cumplen predicate (todos si es null), con la relación incluir.
        /// </summary>
        public List<C> GetAll<C>(string incluir, string[] agrupar, Expression<Func<C, bool>> predicate) where C : ItemApplication, new()
        {
            // Uses a new context per call; the list is materialised before the context is
            // disposed, and errors are not caught here.
            using (var comprasContext = new ComprasContext())
            {
                IQueryable<C> query = comprasContext.Set<C>();
                if (!string.IsNullOrEmpty(incluir))
                    query = query.Include(incluir);
                return (predicate == null ? query : query.Where(predicate)).ToList();
            }
        }

        /// <summary>
        /// The base sends nothing and returns an empty string.
        /// </summary>
        public string EnviaCorreo(List<string> files, string mail, string subject, string body, bool sendDirect, string mailCC = "", string mailBCC = "")
        {
            return string.Empty;
        }
    }
}
