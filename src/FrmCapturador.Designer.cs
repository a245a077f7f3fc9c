namespace CapturaImagen
{
    partial class FrmCapturador
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCapturador));
            this.ntiNotificador = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tomarImagenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntiNotificador
            // 
            this.ntiNotificador.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ntiNotificador.ContextMenuStrip = this.cmsMenu;
            this.ntiNotificador.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiNotificador.Icon")));
            this.ntiNotificador.Text = "TomaImagen";
            this.ntiNotificador.Visible = true;
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tomarImagenToolStripMenuItem,
            this.cancelarToolStripMenuItem});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(142, 48);
            // 
            // tomarImagenToolStripMenuItem
            // 
            this.tomarImagenToolStripMenuItem.Name = "tomarImagenToolStripMenuItem";
            this.tomarImagenToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tomarImagenToolStripMenuItem.Text = "Tomar imagen";
            this.tomarImagenToolStripMenuItem.Click += new System.EventHandler(this.tomarImagenToolStripMenuItem_Click);
            // 
            // cancelarToolStripMenuItem
            // 
            this.cancelarToolStripMenuItem.Name = "cancelarToolStripMenuItem";
            this.cancelarToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.cancelarToolStripMenuItem.Text = "Cancelar";
            this.cancelarToolStripMenuItem.Click += new System.EventHandler(this.cerrarToolStripMenuItem_Click);
            // 
            // FrmCapturador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 155);
            this.Name = "FrmCapturador";
            this.Text = "Form1";
            this.Activated += new System.EventHandler(this.FrmCapturador_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCapturador_FormClosing);
            this.Load += new System.EventHandler(this.FrmCapturador_Load);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.NotifyIcon ntiNotificador;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tomarImagenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelarToolStripMenuItem;
    }
}
