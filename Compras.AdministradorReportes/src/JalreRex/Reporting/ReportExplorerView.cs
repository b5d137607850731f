/*
 * The form builds its toolbar and tree in the constructor but shows nothing until a derived class
 * calls Init, which creates the presenter through CreatePresenter and fills the tree. Every node's
 * Tag holds a full path to a folder or a file, and the presenter reads the chosen file back
 * through ArchivoEnfocado. Refreshing and changing folder rebuild the whole tree, and any
 * selection change rechecks the Ejecutar button. Errors thrown while running a report go to a
 * message box instead of propagating.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Ventana del explorador de reportes: el árbol de la carpeta de reportes con sus archivos, y
    /// los botones para cambiar de carpeta, actualizar y ejecutar el reporte enfocado, que solo se
    /// habilita cuando CanExecuteReports lo permite.
    /// </summary>
    public abstract class ReportExplorerView : XtraForm
    {
        /// <summary>
        /// HideSelection false keeps the focused report highlighted while the toolbar has focus.
        /// </summary>
        private readonly TreeView arbol = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        /// <summary>
        /// Starts disabled because nothing can be selected before Init fills the tree.
        /// </summary>
        private readonly ToolStripButton ejecutar = new ToolStripButton("Ejecutar") { Enabled = false };

        protected ReportExplorerView()
        {
            Text = "Reportes";
            Width = 520;
            Height = 560;
            var barra = new ToolStrip();
            barra.Items.Add("Carpeta...", null, (sender, e) => EligeCarpeta());
            barra.Items.Add("Actualizar", null, (sender, e) => LlenaArbol());
            barra.Items.Add(ejecutar);
            ejecutar.Click += (sender, e) => Ejecuta();
            arbol.AfterSelect += (sender, e) => RevisaEnabledButtons();
            // Selects the clicked node first so ArchivoEnfocado points at it; Ejecuta then ignores
            // folder nodes.
            arbol.NodeMouseDoubleClick += (sender, e) =>
            {
                arbol.SelectedNode = e.Node;
                Ejecuta();
            };
            Controls.Add(arbol);
            // The toolbar is added last so it docks first, at the top, and the fill-docked tree
            // takes the remaining space.
            Controls.Add(barra);
        }

        /// <summary>
        /// Null until Init runs; RevisaEnabledButtons checks this before using it.
        /// </summary>
        protected ReportExplorerPresenter Presenter { get; private set; }

        /// <summary>El archivo de reporte del nodo enfocado, o null si el nodo es una carpeta.</summary>
        public string ArchivoEnfocado
        {
            get
            {
                // Root and subfolder Tags are folder paths; File.Exists filters them out, along
                // with files deleted since the last refresh.
                var ruta = arbol.SelectedNode?.Tag as string;
                return ruta != null && File.Exists(ruta) ? ruta : null;
            }
        }

        /// <summary>Se puede ejecutar cuando hay un archivo de reporte enfocado.</summary>
        protected virtual bool CanExecuteReports => ArchivoEnfocado != null;

        protected abstract ReportExplorerPresenter CreatePresenter(ReportExplorerView view, string pathExploracionInicial, string extFiles);

        /// <summary>Empieza a explorar la carpeta dada, listando los archivos con la extensión dada.</summary>
        protected void Init(string path, string ext)
        {
            // Creating the presenter can copy the program's bundled reports into an empty folder,
            // so the tree filled next already lists them.
            Presenter = CreatePresenter(this, path, ext);
            LlenaArbol();
        }

        protected void RevisaEnabledButtons()
        {
            ejecutar.Enabled = Presenter != null && CanExecuteReports;
        }

        private void LlenaArbol()
        {
            arbol.SelectedNode = null;
            arbol.Nodes.Clear();
            // The root node shows the full path, while child nodes show only names.
            var raiz = arbol.Nodes.Add(Presenter.CurrentSearchPath);
            raiz.Tag = Presenter.CurrentSearchPath;
            Agrega(raiz, Presenter.CurrentSearchPath);
            raiz.ExpandAll();
            // After a rebuild nothing is selected, so Ejecutar stays disabled until a file is
            // picked.
            RevisaEnabledButtons();
        }

        /// <summary>
        /// Recurses once per folder level, adding subfolders before files; both lists come sorted
        /// from the presenter.
        /// </summary>
        private void Agrega(TreeNode nodo, string carpeta)
        {
            foreach (var subcarpeta in Presenter.Carpetas(carpeta))
            {
                var hijo = nodo.Nodes.Add(Path.GetFileName(subcarpeta));
                hijo.Tag = subcarpeta;
                Agrega(hijo, subcarpeta);
            }

            foreach (var archivo in Presenter.Archivos(carpeta))
            {
                // The label drops the extension, but the Tag keeps the full path used to run the
                // report.
                nodo.Nodes.Add(Path.GetFileNameWithoutExtension(archivo)).Tag = archivo;
            }
        }

        private void EligeCarpeta()
        {
            using (var dialogo = new FolderBrowserDialog { SelectedPath = Presenter.CurrentSearchPath })
            {
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                {
                    // The presenter saves the chosen folder as the starting folder before the tree
                    // is refilled; Cancel changes nothing.
                    Presenter.CambiaCarpeta(dialogo.SelectedPath);
                    LlenaArbol();
                }
            }
        }

        private void Ejecuta()
        {
            // Also covers double-clicks on folder nodes and on files that no longer exist.
            if (!CanExecuteReports)
            {
                return;
            }

            try
            {
                Presenter.EjecutaReporte();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the explorer stays open.
                XtraMessageBox.Show(ex.Message, "Reportes", MessageBoxButtons.OK);
            }
        }
    }
}
