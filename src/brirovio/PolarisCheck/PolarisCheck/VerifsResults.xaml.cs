/*
 * Displays check outcomes as icons in two list views. Checks common to all station types get one
 * row with a single icon; the others get one row with three icons, for Central, Caisse and Autre.
 * The three JPEG icons are decoded from embedded resources once in the constructor and shared by
 * every row. Each row is an anonymous object carrying the text under Critere and the icons under
 * the other properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace PolarisCheck
{
    /// <summary>
    /// Logique d'interaction pour VerifsResults.xaml
    /// </summary>
    public partial class VerifsResults : UserControl
    {
        private System.Windows.Media.ImageSource _SourceCheck;
        private System.Windows.Media.ImageSource _SourceCross;
        private System.Windows.Media.ImageSource _SourceWarn;

        public VerifsResults()
        {
            InitializeComponent();

            Assembly ass = Assembly.GetExecutingAssembly();

            using (var stream = ass.GetManifestResourceStream("PolarisCheck.check.jpg"))
            {
                // OnLoad decodes the image fully before the stream is disposed at the end of the
                // using block.
                System.Windows.Media.Imaging.JpegBitmapDecoder source = new System.Windows.Media.Imaging.JpegBitmapDecoder(stream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                _SourceCheck = source.Frames[0];
            }

            using (var stream = ass.GetManifestResourceStream("PolarisCheck.cross.jpg"))
            {
                System.Windows.Media.Imaging.JpegBitmapDecoder source = new System.Windows.Media.Imaging.JpegBitmapDecoder(stream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                _SourceCross = source.Frames[0];
            }

            using (var stream = ass.GetManifestResourceStream("PolarisCheck.warning.jpg"))
            {
                System.Windows.Media.Imaging.JpegBitmapDecoder source = new System.Windows.Media.Imaging.JpegBitmapDecoder(stream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                _SourceWarn = source.Frames[0];
            }
        }

        /// <summary>
        /// Adds one row to ListViewTypes with the text and one icon per station type.
        /// </summary>
        public void AddSpecifResult(string Texte, VerifErrorLevel CentralError, VerifErrorLevel CaisseError, VerifErrorLevel OtherError)
        {
            ListViewTypes.Items.Add(new { Critere = Texte, VerifCentral = _GetImageForError(CentralError), VerifCaisse = _GetImageForError(CaisseError), VerifAutre = _GetImageForError(OtherError) });
        }

        /// <summary>
        /// Maps OK to the check mark, Warn to the warning and Err to the cross image; any other
        /// value throws.
        /// </summary>
        private System.Windows.Media.ImageSource _GetImageForError(VerifErrorLevel Error)
        {
            switch (Error)
            {
                case VerifErrorLevel.OK:
                    return _SourceCheck;
                case VerifErrorLevel.Warn:
                    return _SourceWarn;
                case VerifErrorLevel.Err:
                    return _SourceCross;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Adds one row to ListViewCommon with the text and a single icon.
        /// </summary>
        public void AddCommonResult(string Texte, VerifErrorLevel Error)
        {
            ListViewCommon.Items.Add(new { Critere = Texte, VerifCommon = _GetImageForError(Error) });
        }
    }
}
