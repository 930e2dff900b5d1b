/*
 * Drives the whole check. The window loads its icon from an embedded resource and shows a
 * SaisieInfos input control once the grid loads. When the input is validated or the OK button is
 * clicked, it replaces that control with a VerifsResults view. It then runs each RequirementCheck
 * in a fixed list against the entered NbDebitsMagDay and NbMags, either once for all station types
 * or once per TypePoste, and adds the resulting levels to the view.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Reflection;

namespace PolarisCheck
{
    public enum RequirementOperator
    {
        GreaterThan = 0,
        Equal = 1
    }

    public enum TypePoste
    {
        Central = 0,
        Caisse = 1,
        Autre = 2
    }

    public enum TypeVerif
    {
        CPU = 0,
        HDDSpace = 1,
        OS = 2,
        RAM = 3,
        NET = 4
    }

    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        SaisieInfos _Infos;
        List<RequirementCheck> _Checks;

        public MainWindow()
        {
            InitializeComponent();

            // The resource name is the default namespace followed by the file name, the form used
            // for embedded resources.
            Assembly ass = Assembly.GetExecutingAssembly();
            using (var stream = ass.GetManifestResourceStream("PolarisCheck.polaris.ico"))
            {
                // OnLoad reads the frames fully before the using block disposes the stream, so the
                // frame stays usable afterwards.
                IconBitmapDecoder source = new IconBitmapDecoder(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                this.Icon = source.Frames[0];
            }
        }

        /// <summary>
        /// The input control is built in code once the grid exists, and its Validated event is
        /// routed to the same path as the OK button.
        /// </summary>
        private void grid_Loaded(object sender, RoutedEventArgs e)
        {
            _Infos = new SaisieInfos();
            _Infos.Validated+=new EventHandler(InfosValidated);
            _Infos.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            _Infos.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            _Infos.Margin = new Thickness(1);
            grid.Children.Add(_Infos);
        }

        private void InfosValidated(object Sender, EventArgs e)
        {
            // Passes null event args; vButtonOk_Click does not read them.
            vButtonOk_Click(Sender, null);
        }

        private void vButtonOk_Click(object sender, RoutedEventArgs e)
        {
            int NbDebits = _Infos.NbDebitsMagDay;
            int NbMags = _Infos.NbMags;

            // Reste à vérifier par ailleurs
            if (NbDebits <= 0 && NbMags <= 0)
                return;

            // Runs only if at least one of the two counts is positive; if both are zero or
            // negative, the input stays on screen and nothing happens.
            CheckVerifs();
        }

        // Fabrication dynamique :)
        private void CheckVerifs()
        {
            // The check list is built on the first run and kept for later runs.
            if (_Checks == null)
                GetVerifs();

            // The counts are read before the grid is cleared and _Infos is set to null, since the
            // input control is gone after that.
            int NbMags = _Infos.NbMags;
            int NbDeb = _Infos.NbDebitsMagDay;

            grid.Children.Clear();
            _Infos = null;

            var results = new VerifsResults();
            grid.Children.Add(results);

            foreach (var checker in _Checks)
            {
                // A common check is evaluated once with Central as the type and fills one list;
                // the others run for each of the three types and fill the per-type list.
                if (checker.SameCheckForType())
                {
                    var Check = checker.Check(NbDeb, NbMags, TypePoste.Central);
                    results.AddCommonResult(checker.Description, Check);
                }
                else
                {
                    var CentralCheck = checker.Check(NbDeb, NbMags, TypePoste.Central);
                    var CaisseCheck = checker.Check(NbDeb, NbMags, TypePoste.Caisse);
                    var AutreCheck = checker.Check(NbDeb, NbMags, TypePoste.Autre);
                    results.AddSpecifResult(checker.Description, CentralCheck, CaisseCheck, AutreCheck);
                }
            }
        }

        private void GetVerifs()
        {
            // The order added here is the row order in the results view.
            _Checks = new List<RequirementCheck>();
            
            _Checks.Add(new Verif.CheckNET());
            _Checks.Add(new Verif.CheckHDDSpace());
            _Checks.Add(new Verif.CheckGPU());
            _Checks.Add(new Verif.CheckHDDSpeed());
            _Checks.Add(new Verif.CheckCPU());
            _Checks.Add(new Verif.CheckRAM());
        }
    }
}
