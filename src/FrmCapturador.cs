using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CapturaImagen
{
    public partial class FrmCapturador : Form
    {
        short m_HotkeyID;

        public FrmCapturador()
        {
            InitializeComponent();
            // The Run entry is rewritten on every start with the current executable path, so a
            // moved executable is picked up at the next launch.
            RegistrarEnInicio(true);
        }

        private void FrmCapturador_Activated(object sender, EventArgs e)
        {
            // Hiding on every activation keeps the form out of sight, so only the tray icon
            // remains.
            this.Hide();
        }

        private void tomarImagenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CapturarPantalla();
        }

        private void CapturarPantalla()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures).ToString(new CultureInfo("es-VE"));
                using Image Finalmypic = CapturarImagen();

                path += "\\Capturas";

                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                // The file name is fixed, so each capture replaces the previous one.
                Finalmypic.Save(path + "\\Imagen.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                MessageBox.Show("Se ha capturado la imagen, esta se puede encontrar en el directorio de Mis Imagenes\\Capturas",
                    "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Ex)
            {
                // Failures in creating the folder or saving the file are shown to the user instead
                // of propagating out of the hotkey or menu handler.
                MessageBox.Show("La imagen no pudo ser guardado " + Ex.Message);
            }
        }

        private Image CapturarImagen()
        {
            // Only the primary screen is sized and copied, so other monitors are left out.
            Bitmap printscreen = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height,
                                             System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using Graphics graphics = Graphics.FromImage(printscreen);

            graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y,
                                           0, 0, Screen.PrimaryScreen.Bounds.Size, CopyPixelOperation.SourceCopy);
            return printscreen;
        }

        private void RegistrarEnInicio(bool EsCheckeado)
        {
            using RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (EsCheckeado)
            {
                rk.SetValue("CapturadorImagen", Application.ExecutablePath);
            }
            else
            {
                try
                {
                    // A value that is already missing is treated as removed.
                    rk.DeleteValue("CapturadorImagen");
                }
                catch
                {
                }
            }

        }

        private void cerrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case NativeMethods.WM_HOTKEY:
                    {
                        // WParam carries the id given to RegisterHotKey, and the cast to short
                        // matches the atom type. WM_HOTKEY messages with other ids are still
                        // consumed here and never reach the base handler.
                        if ((short)msg.WParam == m_HotkeyID)
                        {
                            this.CapturarPantalla();
                        }
                        return;
                    }
            }
            base.WndProc(ref msg);
        }

        private void FrmCapturador_Load(object sender, EventArgs e)
        {
            // The atom string joins the thread id as 8 hex digits with the form's full type name,
            // so each thread and form pair gets its own hotkey id.
            string atomName = Thread.CurrentThread.ManagedThreadId.ToString("X8") + this.GetType().FullName;
            this.m_HotkeyID = NativeMethods.GlobalAddAtom(atomName);
            // Registered in Load because the window handle exists by then, and WM_HOTKEY for
            // Ctrl+F12 is posted to this handle and handled in WndProc.
            NativeMethods.RegisterHotKey(this.Handle, m_HotkeyID,
                (int)(NativeMethods.ModifierKeys.MOD_CONTROL), (int)Keys.F12);

        }

        private void FrmCapturador_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregister first, while the atom still backs the hotkey id, then release the atom.
            NativeMethods.UnregisterHotKey(this.Handle, m_HotkeyID);
            NativeMethods.GlobalDeleteAtom(m_HotkeyID);
            ntiNotificador.Visible = false;
            Dispose();
        }
    }

    public static class NativeMethods
    {
        internal const int WM_HOTKEY = 0x312;
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        internal static extern bool RegisterHotKey(IntPtr hwnd, int id, int fsModifiers, int vk);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        internal static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true)]
        internal static extern short GlobalAddAtom(string lpString);

        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true)]
        internal static extern Int16 GlobalDeleteAtom(Int16 nAtom);

        /// <summary>
        /// Flags can be combined, for example MOD_CONTROL | MOD_SHIFT = 0x6.
        /// </summary>
        [Flags]
        internal enum ModifierKeys : int
        {
            MOD_ALT = 0x1,
            MOD_CONTROL = 0x2,
            MOD_SHIFT = 0x4,
            MOD_WIN = 0x8
        }
    }
}
