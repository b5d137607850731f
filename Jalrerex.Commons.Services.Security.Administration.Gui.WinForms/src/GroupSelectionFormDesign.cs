/*
 * Provides a selection form for UsersGroup entities keyed by Guid on top of EntitySelectionForm,
 * with an empty InitializeComponent and a component container released when the form is disposed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;


namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms
{
    public class GroupSelectionFormDesign : EntitySelectionForm<UsersGroup, Guid>
    {
        private IContainer components;

        #region Disposing code

        public GroupSelectionFormDesign()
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
