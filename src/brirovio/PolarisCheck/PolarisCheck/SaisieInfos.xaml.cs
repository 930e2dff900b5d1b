/*
 * User control that reads two integers from text boxes and raises Validated when Enter is pressed
 * in a box wired to TextBox_KeyDown.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace PolarisCheck
{
    /// <summary>
    /// Logique d'interaction pour SaisieInfos.xaml
    /// </summary>
    public partial class SaisieInfos : UserControl
    {
        public event EventHandler Validated;

        public SaisieInfos()
        {
            InitializeComponent();
        }

        public int NbDebitsMagDay
        {
            get { return _GetNombre(TextBoxNbDebits); }
        }

        public int NbMags
        {
            get { return _GetNombre(TextBoxNbMags); }
        }

        // Une saisie qui n'est pas un nombre entier vaut 0
        private static int _GetNombre(TextBox Saisie)
        {
            int Nombre;
            // Surrounding whitespace and a leading minus sign are accepted, so negative counts can
            // come through.
            int.TryParse(Saisie.Text, out Nombre);
            return Nombre;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed, and Enter then
            // does nothing.
            if (e.Key == Key.Enter && Validated != null)
                Validated(this, EventArgs.Empty);
        }
    }
}
