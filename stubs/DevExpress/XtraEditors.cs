// Stand-in for DevExpress XtraEditors and LookAndFeel (not served here): forms, user controls,
// panels, buttons, text editors, the message box and the error provider, written over
// System.Windows.Forms so they show and behave as plain WinForms controls.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat
    }

    /// <summary>The skin settings of a control; this stand-in draws every style the WinForms way.</summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Controls
{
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
    using System.Windows.Forms;

    /// <summary>Shows error icons beside controls, set by SetError or read from an IDataErrorInfo data source.</summary>
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider()
        {
        }

        public DXErrorProvider(ContainerControl parentControl) : base(parentControl)
        {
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
            return MessageBox.Show(text, caption, buttons);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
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
