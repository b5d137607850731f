// Stand-in for DevExpress XtraEditors (not served here): the check box, date and lookup editors
// (CheckEdit, DateEdit, LookUpEdit with its RepositoryItemLookUpEdit settings and LookUpColumnInfo
// columns), written over System.Windows.Forms. EditValue is the editor's value, as in BaseEdit.
namespace DevExpress.XtraEditors.Controls
{
    using System.Collections.ObjectModel;

    /// <summary>A column the lookup list shows: the row's field, its width and caption.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            FieldName = fieldName;
            Width = width;
            Caption = caption;
        }

        public string FieldName { get; set; }
        public int Width { get; set; }
        public string Caption { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using System;
    using DevExpress.XtraEditors.Controls;

    /// <summary>The settings of a LookUpEdit; a change of the data source refills its list.</summary>
    public class RepositoryItemLookUpEdit
    {
        private object dataSource;

        internal event EventHandler DataSourceChanged;

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Repository;

    /// <summary>A check box whose EditValue is its Checked state.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            Height = 20;
            checkBox.CheckedChanged += (sender, e) => CheckedChanged?.Invoke(this, e);
            Controls.Add(checkBox);
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public override object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool && (bool)value; }
        }

        public override string Text
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; }
        }
    }

    /// <summary>A date editor over a DateTimePicker; EditValue is the picked DateTime.</summary>
    public class DateEdit : BaseEdit
    {
        private readonly DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };

        public DateEdit()
        {
            Height = 20;
            Controls.Add(picker);
        }

        public override object EditValue
        {
            get { return picker.Value; }
            set
            {
                if (value is DateTime)
                {
                    picker.Value = (DateTime)value;
                }
            }
        }
    }

    /// <summary>
    /// A drop-down list of the rows of Properties.DataSource, each shown by its columns; EditValue is
    /// the ValueMember of the chosen row, null while none is chosen.
    /// </summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox comboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private object[] filas = new object[0];
        private int elegida = -1;

        public LookUpEdit()
        {
            Height = 21;
            Properties = new RepositoryItemLookUpEdit();
            Properties.DataSourceChanged += (sender, e) => LlenaLista();
            comboBox.SelectionChangeCommitted += (sender, e) => elegida = comboBox.SelectedIndex;
            Controls.Add(comboBox);
        }

        public RepositoryItemLookUpEdit Properties { get; }

        public override object EditValue
        {
            get { return elegida < 0 ? null : Campo(filas[elegida], Properties.ValueMember); }
            set { comboBox.SelectedIndex = elegida = Array.FindIndex(filas, f => Equals(Campo(f, Properties.ValueMember), value)); }
        }

        private void LlenaLista()
        {
            var valor = EditValue;
            filas = (Properties.DataSource as IEnumerable)?.Cast<object>().ToArray() ?? new object[0];
            comboBox.Items.Clear();
            foreach (var fila in filas)
            {
                var columnas = Properties.Columns.Select(c => Convert.ToString(Campo(fila, c.FieldName)));
                comboBox.Items.Add(Properties.Columns.Count > 0 ? string.Join(" - ", columnas) : Convert.ToString(Campo(fila, Properties.DisplayMember)));
            }

            EditValue = valor;
        }

        private static object Campo(object fila, string nombre)
        {
            if (string.IsNullOrEmpty(nombre))
            {
                return fila;
            }

            return TypeDescriptor.GetProperties(fila).Find(nombre, true)?.GetValue(fila);
        }
    }
}
