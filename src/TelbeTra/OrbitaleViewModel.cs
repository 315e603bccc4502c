using GalaSoft.MvvmLight;
using System.Windows.Media.Media3D;

namespace TelbeTra
{
    /// <summary>
    /// Modèle de vue d'OrbitaleView : le modèle 3D affiché ; chaque changement est diffusé (message
    /// PropertyChangedMessage&lt;ModelVisual3D&gt;) pour que la vue se redessine.
    /// </summary>
    public class OrbitaleViewModel : ViewModelBase
    {
        private ModelVisual3D model;

        public ModelVisual3D Model
        {
            get { return model; }
            set
            {
                ModelVisual3D ancien = model;
                model = value;
                RaisePropertyChanged("Model", ancien, value, true);
            }
        }
    }
}
