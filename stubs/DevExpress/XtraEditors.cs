// Stand-in for DevExpress XtraEditors and LookAndFeel (not served here): forms, user controls,
// panels, buttons, text editors, the message box and the error provider, written over
// System.Windows.Forms so they show and behave as plain WinForms controls.
namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// Only two of the styles are offered here; the DevExpress enum has more, such as Style3D,
    /// Office2003 and Skin.
    /// </summary>
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat
    }

    /// <summary>The skin settings of a control; this stand-in draws every style the WinForms way.</summary>
    public class UserLookAndFeel
    {
        /// <summary>
        /// Style and UseDefaultLookAndFeel are stored but never read in this stub, whereas
        /// DevExpress paints the control by them.
        /// </summary>
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only two border kinds exist here; the DevExpress enum also has Simple, Flat, HotFlat,
    /// UltraFlat, Style3D and Office2003.
    /// </summary>
    public enum BorderStyles
    {
        Default,
        NoBorder
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>The editor settings of a TextEdit, applied to its text box.</summary>
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextBox textBox;

        internal RepositoryItemTextEdit(TextBox textBox)
        {
            this.textBox = textBox;
        }

        public bool UseSystemPasswordChar
        {
            get { return textBox.UseSystemPasswordChar; }
            set { textBox.UseSystemPasswordChar = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Shows error icons beside controls: set by SetError, or read from the IDataErrorInfo current
    /// item of DataSource for each control under ContainerControl bound to it, again each time the
    /// current item changes or raises PropertyChanged.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
        private object dataSource;
        private ContainerControl containerControl;
        private BindingManagerBase manager;
        private INotifyPropertyChanged currentItem;

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(ContainerControl parentControl) : base(parentControl)
        {
            containerControl = parentControl;
        }

        public new ContainerControl ContainerControl
        {
            get { return containerControl; }
            set
            {
                containerControl = value;
                base.ContainerControl = value;
                Bind();
            }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Bind();
            }
        }

        private void Bind()
        {
            if (manager != null)
            {
                manager.CurrentChanged -= OnCurrentChanged;
                manager.CurrentItemChanged -= OnCurrentChanged;
                manager = null;
            }

            if (dataSource == null || containerControl == null)
            {
                return;
            }

            manager = dataSource is ICurrencyManagerProvider provider
                ? provider.CurrencyManager
                : containerControl.BindingContext[dataSource];
            manager.CurrentChanged += OnCurrentChanged;
            manager.CurrentItemChanged += OnCurrentChanged;
            OnCurrentChanged(this, EventArgs.Empty);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            var item = manager.Count > 0 ? manager.Current : null;
            if (!ReferenceEquals(item, currentItem))
            {
                if (currentItem != null)
                {
                    currentItem.PropertyChanged -= OnItemPropertyChanged;
                }

                currentItem = item as INotifyPropertyChanged;
                if (currentItem != null)
                {
                    currentItem.PropertyChanged += OnItemPropertyChanged;
                }
            }

            // Only IDataErrorInfo is read here, so every error shows with the one standard icon;
            // the DevExpress provider also reads IDXDataErrorInfo, whose errors carry a type such
            // as warning or information.
            ShowErrors(containerControl, item as IDataErrorInfo);
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ShowErrors(containerControl, sender as IDataErrorInfo);
        }

        private void ShowErrors(Control parent, IDataErrorInfo item)
        {
            foreach (Control control in parent.Controls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    if (ReferenceEquals(binding.DataSource, dataSource))
                    {
                        SetError(control, item == null ? string.Empty : item[binding.BindingMemberInfo.BindingField] ?? string.Empty);
                    }
                }

                ShowErrors(control, item);
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            // The standard Windows message box is shown; DevExpress draws its own box in the
            // application's skin.
            return MessageBox.Show(text, caption, buttons);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            // A fixed single line stands for every border except NoBorder; DevExpress draws the
            // border from the current skin and the chosen BorderStyles value.
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// These settings are kept but not applied; the panel always paints as a plain WinForms
        /// panel.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public enum ImageLocation
    {
        Default,
        MiddleLeft
    }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
            }
        }
    }

    /// <summary>An editor whose value is read and written through EditValue.</summary>
    public abstract class BaseEdit : Control
    {
        public abstract object EditValue { get; set; }
    }

    /// <summary>A one-line text editor over a TextBox; EditValue is null until a value is set or typed.</summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBox textBox = new TextBox();
        private object editValue;
        private bool settingValue;

        public TextEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += (sender, e) =>
            {
                if (!settingValue)
                {
                    editValue = textBox.Text;
                }

                OnTextChanged(e);
            };
            Controls.Add(textBox);
            Properties = new RepositoryItemTextEdit(textBox);
        }

        public RepositoryItemTextEdit Properties { get; }

        public override object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                settingValue = true;
                try
                {
                    textBox.Text = value == null ? string.Empty : value.ToString();
                }
                finally
                {
                    settingValue = false;
                }
            }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { EditValue = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            textBox.Focus();
        }
    }
}
