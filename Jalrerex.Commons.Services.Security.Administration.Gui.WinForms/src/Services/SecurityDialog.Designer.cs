namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Services
{
    partial class SecurityDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraNavBar.NavBarControl nbSeguridad;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem nbiUsuarios;
        private DevExpress.XtraNavBar.NavBarItem nbiGrupos;
        private DevExpress.XtraNavBar.NavBarItem nbiOperaciones;
        private DevExpress.XtraNavBar.NavBarItem nbiPermisos;
        private DevExpress.XtraEditors.PanelControl pnlVista;
        private DevExpress.XtraEditors.PanelControl pnlPrincipal;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
        private DevExpress.XtraEditors.SimpleButton btnAyuda;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.PanelControl pnlTop;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityDialog));
            this.pnlPrincipal = new DevExpress.XtraEditors.PanelControl();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.pnlVista = new DevExpress.XtraEditors.PanelControl();
            this.nbSeguridad = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiUsuarios = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiGrupos = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiOperaciones = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiPermisos = new DevExpress.XtraNavBar.NavBarItem();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAyuda = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPrincipal)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlVista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbSeguridad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlPrincipal.Controls.Add(this.pnlTop);
            this.pnlPrincipal.Controls.Add(this.pnlBottom);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(794, 495);
            this.pnlPrincipal.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.pnlVista);
            this.pnlTop.Controls.Add(this.nbSeguridad);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pnlTop.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(794, 458);
            this.pnlTop.TabIndex = 9;
            // 
            // pnlVista
            // 
            this.pnlVista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVista.Location = new System.Drawing.Point(134, 0);
            this.pnlVista.Name = "pnlVista";
            this.pnlVista.Size = new System.Drawing.Size(660, 458);
            this.pnlVista.TabIndex = 2;
            // 
            // nbSeguridad
            // 
            this.nbSeguridad.ActiveGroup = this.navBarGroup1;
            this.nbSeguridad.AllowSelectedLink = true;
            this.nbSeguridad.Dock = System.Windows.Forms.DockStyle.Left;
            this.nbSeguridad.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
            this.nbSeguridad.HideGroupCaptions = true;
            this.nbSeguridad.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nbiUsuarios,
            this.nbiGrupos,
            this.nbiOperaciones,
            this.nbiPermisos});
            this.nbSeguridad.Location = new System.Drawing.Point(0, 0);
            this.nbSeguridad.Name = "nbSeguridad";
            this.nbSeguridad.OptionsNavPane.ExpandedWidth = 140;
            this.nbSeguridad.OptionsNavPane.ShowExpandButton = false;
            this.nbSeguridad.Size = new System.Drawing.Size(134, 458);
            this.nbSeguridad.TabIndex = 1;
            this.nbSeguridad.Text = "Vistas";
            this.nbSeguridad.View = new DevExpress.XtraNavBar.ViewInfo.Office1ViewInfoRegistrator();
            this.nbSeguridad.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbSeguridad_LinkClicked);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Vistas";
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiUsuarios),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiGrupos),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiOperaciones),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiPermisos)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // nbiUsuarios
            // 
            this.nbiUsuarios.Caption = "Usuarios";
            this.nbiUsuarios.LargeImage = ((System.Drawing.Image)(resources.GetObject("nbiUsuarios.LargeImage")));
            this.nbiUsuarios.Name = "nbiUsuarios";
            // 
            // nbiGrupos
            // 
            this.nbiGrupos.Caption = "Grupos";
            this.nbiGrupos.LargeImage = ((System.Drawing.Image)(resources.GetObject("nbiGrupos.LargeImage")));
            this.nbiGrupos.Name = "nbiGrupos";
            // 
            // nbiOperaciones
            // 
            this.nbiOperaciones.Caption = "Operaciones";
            this.nbiOperaciones.LargeImage = ((System.Drawing.Image)(resources.GetObject("nbiOperaciones.LargeImage")));
            this.nbiOperaciones.Name = "nbiOperaciones";
            // 
            // nbiPermisos
            // 
            this.nbiPermisos.Caption = "Permisos";
            this.nbiPermisos.LargeImage = ((System.Drawing.Image)(resources.GetObject("nbiPermisos.LargeImage")));
            this.nbiPermisos.Name = "nbiPermisos";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnCerrar);
            this.pnlBottom.Controls.Add(this.btnAyuda);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 458);
            this.pnlBottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pnlBottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(794, 37);
            this.pnlBottom.TabIndex = 8;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Location = new System.Drawing.Point(685, 9);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(75, 22);
            this.btnCerrar.TabIndex = 5;
            this.btnCerrar.Text = "&Cerrar";
            // 
            // btnAyuda
            // 
            this.btnAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAyuda.Image = global::Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Properties.Resources.ayuda;
            this.btnAyuda.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAyuda.Location = new System.Drawing.Point(765, 9);
            this.btnAyuda.Name = "btnAyuda";
            this.btnAyuda.Size = new System.Drawing.Size(22, 22);
            this.btnAyuda.TabIndex = 6;
            this.btnAyuda.Visible = false;
            // 
            // SecurityDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(794, 495);
            this.Controls.Add(this.pnlPrincipal);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "SecurityDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Administración de usuarios y permisos";
            ((System.ComponentModel.ISupportInitialize)(this.pnlPrincipal)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlVista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbSeguridad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
