/*
 * Runs each job of the Parámetros catalog through the program's own forms and controller against a
 * new temporary database per test, which ConBaseTemporal prepares. The constructor seeds four
 * parameters: P-001 and P-002 are active, P-003 is inactive and P-004 has StatusId "Baja". Most
 * tests open a catalog form as an MDI child of one Principal. Test subclasses answer the forms'
 * questions with fixed values and record their messages, so no test waits for a person. Modal
 * forms are handled from Application.Idle handlers that find the modal AddEditForm, act on it,
 * close it and unhook themselves. Keys are filtered to the "P-" prefix so that only parameters
 * these tests create are compared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;
using Compras;
using Compras.Domain;
using Compras.Domain.Entities;
using Controllers.Catalogos;
using Xunit;

/// <summary>
/// Cada trabajo del catálogo de Parámetros como lo arma el programa: la ventana principal, la forma
/// del catálogo, su ParametroController y la forma de alta/edición.
/// </summary>
public class CatalogoTests : ConBaseTemporal
{
    /// <summary>La forma del catálogo con respuestas fijas a sus preguntas.</summary>
    private class Catalogo : CatalogoForm
    {
        public Catalogo(ParametroController controller) : base(controller, "Parámetros") { }
        /// <summary>
        /// This is the answer to every yes/no confirmation; BorrarPideConfirmacion sets it to false
        /// to check that a refused removal keeps the item.
        /// </summary>
        public bool Respuesta = true;
        public string Texto;
        public readonly List<string> Mensajes = new List<string>();
        public override bool ConfirmationYN(string s) => Respuesta;
        public override bool Message(string s) { Mensajes.Add(s); return true; }
        /// <summary>
        /// This always reports OK with Texto as the entered value; BuscarFiltrarYAgrupar uses it as
        /// the search text that ShowFind asks for.
        /// </summary>
        public override bool InputBox(string title, string promptText, ref string value) { value = Texto; return true; }
        /// <summary>
        /// The keys come in the grid's current row order, not sorted, so the Agrupa assertion can
        /// check the order that grouping produces.
        /// </summary>
        public List<string> Claves => Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => ((ItemApplication)r.DataBoundItem).Clave).Where(c => c.StartsWith("P-")).ToList();
    }

    private class ParametroEnUso : ParametroController
    {
        /// <summary>
        /// A non-null answer is expected to block RemoveItem and to be shown through Message, as
        /// BorrarPideConfirmacionYRespetaCanDelete asserts.
        /// </summary>
        public override string CanDelete(ItemApplication item) => "Está en uso";
    }

    /// <summary>Un parámetro con una regla del item entero, que no nombra campo.</summary>
    private class ParametroConRegla : Parametro, IValidatableObject
    {
        /// <summary>
        /// The single result names no member, so it is an error of the whole item rather than of a
        /// field.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            yield return new ValidationResult("El parámetro no aplica");
        }
    }

    private class Alta : AddEditForm
    {
        public readonly List<string> Mensajes = new List<string>();
        public override bool Message(string s) { Mensajes.Add(s); return true; }
    }

    /// <summary>
    /// There is one main window per test; Dispose releases it before the base class clears the
    /// SQLite pools and deletes the file.
    /// </summary>
    private readonly Principal principal = new Principal();

    /// <summary>
    /// Each parameter gets a new Guid as ItemId before it is saved, in its own context.
    /// </summary>
    private static void Agrega(params Parametro[] parametros)
    {
        using (var context = new ComprasContext())
        {
            foreach (var p in parametros)
                p.ItemId = Guid.NewGuid();
            context.Parametros.AddRange(parametros);
            context.SaveChanges();
        }
    }

    private static List<Parametro> Guardados()
    {
        // The result is ordered by key, so with the seed data index 0 is P-001 and index 1 is
        // P-002. Removing P-001 makes P-002 index 0.
        using (var context = new ComprasContext())
            return context.Parametros.Where(p => p.Clave.StartsWith("P-")).OrderBy(p => p.Clave).ToList();
    }

    private Catalogo Abre(ParametroController controller = null)
    {
        principal.Show();
        var forma = new Catalogo(controller ?? new ParametroController()) { MdiParent = principal };
        forma.Show();
        return forma;
    }

    public CatalogoTests()
    {
        // P-003 (inactive) and P-004 (status "Baja") are expected to be left out of the catalog's
        // Items(), because the menu test expects only P-001 and P-002 there.
        Agrega(new Parametro { Clave = "P-001", Descripcion = "Compras" }, new Parametro { Clave = "P-002", Descripcion = "Almacén" },
            new Parametro { Clave = "P-003", Descripcion = "Inactivo", Active = false }, new Parametro { Clave = "P-004", Descripcion = "Baja", StatusId = "Baja" });
    }

    public override void Dispose()
    {
        principal.Dispose();
        base.Dispose();
    }

    [Fact]
    public void ElMenuAbreElCatalogoConSusItemsActivosEnAlta()
    {
        var menu = principal.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Catálogos");
        principal.Show();
        // The first entry under "Catálogos" is expected to open the Parámetros catalog as the only
        // MDI child.
        menu.DropDownItems[0].PerformClick();
        var forma = principal.MdiChildren.OfType<CatalogoForm>().Single();
        Assert.Equal("Parámetros", forma.Text);
        // The keys are sorted here because this test does not depend on the order of Items().
        Assert.Equal(new[] { "P-001", "P-002" }, forma.Controller.Items().Select(i => i.Clave).Where(c => c.StartsWith("P-")).OrderBy(c => c));
    }

    [Fact]
    public void RefrescarMuestraLoQueSeAgregoEnLaBase()
    {
        var forma = Abre();
        // P-005 is written to the database after the form has loaded its data, so it shows in the
        // grid only through RefreshData.
        Agrega(new Parametro { Clave = "P-005" });
        forma.Controller.RefreshData();
        Assert.Contains("P-005", forma.Claves);
    }

    [Fact]
    public void BuscarFiltrarYAgrupar()
    {
        var forma = Abre();
        forma.Texto = "almacén";
        forma.Controller.ShowFind();
        // The lowercase text "almacén" is expected to find P-002 by its description "Almacén" and
        // to select that row.
        Assert.Equal("P-002", forma.GetSelectedClave());
        // Text typed in the toolbar box filters the grid: "compr" leaves only P-001 (Compras), and
        // clearing the box brings all rows back before grouping.
        forma.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripTextBox>().Single().Text = "compr";
        Assert.Equal(new[] { "P-001" }, forma.Claves);
        forma.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripTextBox>().Single().Text = "";
        var grid = forma.Controls.OfType<DataGridView>().Single();
        // The current cell in the Descripcion column picks the column Agrupa groups by. "Almacén"
        // sorts before "Compras", so P-002 comes before P-001.
        grid.CurrentCell = grid.Rows[0].Cells[nameof(Parametro.Descripcion)];
        forma.Controller.Agrupa();
        Assert.Equal(new[] { "P-002", "P-001" }, forma.Claves);
    }

    [Fact]
    public void AgregarAbreLaFormaEnEdicionYGuardaConBitacora()
    {
        var forma = Abre();
        // The embedded add form is expected to be registered in Principal.FormulariosEnEdicion
        // while it is open, and to be in edit mode.
        var alta = (AddEditForm)forma.Controller.AddItemIncrustado(principal, forma, null);
        Assert.Same(alta, principal.FormulariosEnEdicion.Values.Single());
        Assert.True(alta.ItemEnEdicion());
        var clave = "";
        // With an empty key the save must fail. P-001 must fail as a duplicate of a seeded key.
        // P-010 saves, shows in the grid and leaves a Bitacora entry of type Alta.
        Assert.False(alta.GuardaItem(ref clave));
        alta.Item.Clave = "P-001";
        Assert.False(alta.GuardaItem(ref clave));
        alta.Item.Clave = "P-010";
        Assert.True(alta.GuardaItem(ref clave));
        Assert.Contains("P-010", forma.Claves);
        using (var context = new ComprasContext())
            Assert.Equal(TipoOperacion.Alta, context.Bitacora.Single(b => b.DocumentoClave == "P-010").TipoOperacion);
        // Closing the add form is expected to remove it from FormulariosEnEdicion.
        alta.Close();
        Assert.Empty(principal.FormulariosEnEdicion);
    }

    [Fact]
    public void AltaItemAbreSuPropiaFormaYLeDejaLaSuyaAlQueLaLlama()
    {
        var forma = Abre();
        var edicion = (AddEditForm)forma.Controller.AddItemIncrustado(principal, forma, null);
        var controller = (Controllers.AddEditController)edicion.Controller;
        EventHandler captura = null;
        // AltaItem shows a modal AddEditForm and returns only after it closes. This Idle handler
        // runs inside that modal loop: it sets key P-011, saves and closes the form, and unhooks
        // itself first so it acts only once.
        captura = (s, e) =>
        {
            var alta = Application.OpenForms.OfType<AddEditForm>().FirstOrDefault(f => f.Modal);
            if (alta == null) return;
            Application.Idle -= captura;
            alta.Item.Clave = "P-011";
            var clave = "";
            alta.GuardaItem(ref clave);
            alta.Close();
        };
        Application.Idle += captura;
        Assert.Equal("P-011", controller.AltaItem<Parametro, AddEditForm, Controllers.AddEditController>().Clave);
        // After the modal add, the controller's View must point back at the embedded edit form it
        // had before.
        Assert.Same(edicion, controller.View);
    }

    [Fact]
    public void ValidaDatosMuestraElErrorDelItemQueNoNombraCampo()
    {
        using (var vista = new Alta())
        {
            var controller = new Controllers.AddEditController { View = vista };
            // The item-level error must come back as the one validation result and also reach the
            // view's Message.
            Assert.Single(controller.ValidaDatos(new ParametroConRegla { Clave = "P-010" }));
            Assert.Equal(new[] { "El parámetro no aplica" }, vista.Mensajes);
        }
    }

    [Fact]
    public void EditarGuardaElCambioDelItemSeleccionado()
    {
        var forma = Abre();
        // Guardados()[1] is P-002, whose row is selected before editing.
        forma.SetRowInGrid(Guardados()[1].ItemId);
        var edicion = (AddEditForm)forma.Controller.EditItemIncrustado(principal, forma, null);
        // A second edit request for the same row is expected to return the form already open, not
        // a new one.
        Assert.Same(edicion, forma.Controller.EditItemIncrustado(principal, forma, null));
        edicion.Item.Descripcion = "Bodega";
        var clave = "";
        Assert.True(edicion.GuardaItem(ref clave));
        Assert.Equal("Bodega", Guardados()[1].Descripcion);
    }

    [Fact]
    public void ClonarCopiaElItemConLaClaveSiguiente()
    {
        var forma = Abre();
        forma.SetRowInGrid(Guardados()[0].ItemId);
        var copia = (AddEditForm)forma.Controller.ClonarItemIncrustado(principal, forma);
        // The clone of P-001 is expected to get the key after the highest stored P- key, P-004,
        // which is P-005. It keeps the description "Compras".
        Assert.Equal("P-005", copia.Item.Clave);
        var clave = "";
        Assert.True(copia.GuardaItem(ref clave));
        Assert.Equal("Compras", Guardados().Single(p => p.Clave == "P-005").Descripcion);
    }

    [Fact]
    public void MostrarAbreElItemSoloParaConsulta()
    {
        var forma = Abre();
        AddEditForm mostrada = null;
        EventHandler cierra = null;
        cierra = (s, e) =>
        {
            mostrada = Application.OpenForms.OfType<AddEditForm>().FirstOrDefault(f => f.Modal);
            if (mostrada == null) return;
            Application.Idle -= cierra;
            mostrada.Close();
        };
        Application.Idle += cierra;
        forma.SetRowInGrid(Guardados()[1].ItemId);
        // ShowItem opens P-002 in a modal form that the Idle handler above captures and closes.
        // The disabled PropertyGrid then shows that the form was read-only.
        Assert.True(forma.Controller.ShowItem(forma.Controller.SelectedItem));
        Assert.Equal("P-002", mostrada.Item.Clave);
        Assert.False(mostrada.Controls.OfType<PropertyGrid>().Single().Enabled);
    }

    [Fact]
    public void BorrarPideConfirmacionYRespetaCanDelete()
    {
        var forma = Abre();
        forma.SetRowInGrid(Guardados()[0].ItemId);
        forma.Respuesta = false;
        // A "no" to the confirmation must leave the item in place, and RemoveItem must report
        // false.
        Assert.False(forma.Controller.RemoveItem());
        forma.Respuesta = true;
        Assert.True(forma.Controller.RemoveItem());
        Assert.DoesNotContain("P-001", forma.Claves);
        Assert.DoesNotContain(Guardados(), p => p.Clave == "P-001");

        var enUso = Abre(new ParametroEnUso());
        // P-001 is gone, so Guardados()[0] is now P-002, which ParametroEnUso refuses to remove.
        enUso.SetRowInGrid(Guardados()[0].ItemId);
        Assert.False(enUso.Controller.RemoveItem());
        Assert.Equal(new[] { "Está en uso" }, enUso.Mensajes);
        Assert.Contains(Guardados(), p => p.Clave == "P-002");
    }

    [Fact]
    public void NextClaveYNombresDelCatalogo()
    {
        var controller = new ParametroController();
        // The next key keeps the prefix and the three-digit width: P-004 gives P-005 and P-099
        // gives P-100.
        Assert.Equal("P-005", controller.NextClave("P-004"));
        Assert.Equal("P-100", controller.NextClave("P-099"));
        var nombres = controller.GetAllItemsNames();
        // All names come as one string wrapped in single quotes and separated by semicolons. All
        // four seeded keys are included, inactive ones too.
        Assert.Matches("^'.*'$", nombres);
        Assert.Equal(new[] { "P-001", "P-002", "P-003", "P-004" }, nombres.Trim('\'').Split(';').Where(n => n.StartsWith("P-")).OrderBy(n => n));
    }

    [Fact]
    public void GetItemWithDetalleRegresaElItemSinDetalles()
    {
        var guardado = Guardados()[0];
        Assert.Equal("P-001", new ParametroController().GetItemWithDetalle(guardado.ItemId).Clave);
    }

    [Fact]
    public void SpreadFormatDaFormatoAlValorEncontradoYNoFallaSinEl()
    {
        // The stub Workbook adds a sheet to the empty HSSF workbook, so ActiveWorksheet exists.
        // "Subtotal" matches no cell and must not throw, while "Total" is found in A1 and gets the
        // format.
        var controller = new ParametroController { workbook = new SpreadsheetGear.Workbook(new NPOI.HSSF.UserModel.HSSFWorkbook()) };
        controller.workbook.ActiveWorksheet.Cells[0, 0].Value = "Total";
        controller.SpreadFormat("Subtotal", "0.00");
        controller.SpreadFormat("Total", "0.00");
        Assert.Equal("0.00", controller.workbook.ActiveWorksheet.Cells[0, 0].NumberFormat);
    }
}
