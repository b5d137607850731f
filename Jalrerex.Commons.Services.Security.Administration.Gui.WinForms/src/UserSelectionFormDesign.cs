/*
 * Provides a selection form for User entities keyed by long on top of EntitySelectionForm, with an
 * empty InitializeComponent and a component container released when the form is disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalrerex.Framework.Gui;
using Jalrerex.Commons.Services.Security.Domain;


namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms
{
    public class UserSelectionFormDesign : EntitySelectionForm<User, long>
    {
        private IContainer components;

        #region Disposing code

        public UserSelectionFormDesign()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit dispose and when it is
            // non-null, while base.Dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
        }
    }
}
