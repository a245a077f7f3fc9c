using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CapturaImagen;
using Microsoft.Win32;
using Xunit;

namespace CapturaImagen.Tests
{
    public class FrmCapturadorTests
    {
        const string RunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        const int WM_HOTKEY = 0x312;

        public FrmCapturadorTests()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RunKey))
                rk.DeleteValue("CapturadorImagen", false);
            string pictures = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(pictures);
            Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", pictures);
        }

        static string Capturas => Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Capturas";

        static T Campo<T>(FrmCapturador form, string name) =>
            (T)typeof(FrmCapturador).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        // Runs the action and closes the message box that it shows; returns that box's caption, or
        // null when none was shown.
        static string CerrarMensaje(Action action)
        {
            string caption = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                        if (!(open is FrmCapturador))
                        {
                            caption = open.Text;
                            open.Close();
                            return;
                        }
                };
                timer.Start();
                action();
            }
            return caption;
        }

        [Fact]
        public void Inicio_EscribeElEjecutableEnRun()
        {
            using (new FrmCapturador())
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RunKey))
                Assert.Equal(Application.ExecutablePath, rk.GetValue("CapturadorImagen"));
        }

        [Fact]
        public void TomarImagen_GuardaUnJpegYLoAvisa()
        {
            using (var form = new FrmCapturador())
            {
                string caption = CerrarMensaje(() => Campo<ToolStripMenuItem>(form, "tomarImagenToolStripMenuItem").PerformClick());

                Assert.Equal("Información", caption);
                byte[] imagen = File.ReadAllBytes(Capturas + "\\Imagen.jpg");
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { imagen[0], imagen[1] });
            }
        }

        [Fact]
        public void TomarImagen_SinCarpetaPosible_MuestraElError()
        {
            File.WriteAllText(Capturas, "");
            using (var form = new FrmCapturador())
            {
                string caption = CerrarMensaje(() => Campo<ToolStripMenuItem>(form, "tomarImagenToolStripMenuItem").PerformClick());

                Assert.Equal("", caption);
                Assert.False(File.Exists(Capturas + "\\Imagen.jpg"));
            }
        }

        [Fact]
        public void CtrlF12_CapturaSoloConElIdRegistrado()
        {
            using (var form = new FrmCapturador())
            {
                form.Show();
                short id = Campo<short>(form, "m_HotkeyID");
                MethodInfo wndProc = typeof(FrmCapturador).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

                object[] otro = { Message.Create(form.Handle, WM_HOTKEY, (IntPtr)(id + 1), IntPtr.Zero) };
                Assert.Null(CerrarMensaje(() => wndProc.Invoke(form, otro)));
                Assert.False(File.Exists(Capturas + "\\Imagen.jpg"));

                object[] registrado = { Message.Create(form.Handle, WM_HOTKEY, (IntPtr)id, IntPtr.Zero) };
                Assert.Equal("Información", CerrarMensaje(() => wndProc.Invoke(form, registrado)));
                Assert.True(File.Exists(Capturas + "\\Imagen.jpg"));
            }
        }

        [Fact]
        public void Cancelar_CierraYLiberaElFormulario()
        {
            var form = new FrmCapturador();
            form.Show();

            Campo<ToolStripMenuItem>(form, "cancelarToolStripMenuItem").PerformClick();

            Assert.True(form.IsDisposed);
        }
    }
}
