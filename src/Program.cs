using System;
using System.Windows.Forms;

namespace CapturaImagen
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmCapturador());
        }
    }
}
