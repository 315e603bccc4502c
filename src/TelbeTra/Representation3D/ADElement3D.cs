using HelixToolkit.Wpf;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace TelbeTra.Representation3D
{
    /// <summary>
    /// A generic class for 3D Element object
    /// </summary>
    public class ADElement3D : UIElement3D
    {
        // current source of the mouseEvents
        protected object source;
        // index in the model that Represent this renderer
        protected int indiceGraphique;
        
        /// <summary>
        /// Radius used when the mesh is built; changing it after construction does not rebuild the
        /// geometry.
        /// </summary>
        public double Rayon { get; set; }
        /// <summary>
        /// Material applied on construction and restored when the mouse leaves.
        /// </summary>
        public Material Couleur { get; set; }

        /// <summary>
        /// Default element3d : nothing is known
        /// </summary>
        public ADElement3D()
        {
            source = null;
            Couleur = Materials.Blue;
        }

        /// <summary>
        /// Element3d with a plain color
        /// </summary>
        public ADElement3D(Object src, int indice, double ray, Color clr)
        {
            // Keeps the owning model so mouse events can be routed back to it with this index.
            source = src;
            indiceGraphique = indice;
            Rayon = ray;
            
            Couleur = MaterialHelper.CreateMaterial(clr);
        }
        public ADElement3D(Object src, int indice, double ray, ImageBrush texture)
        {
            source = src;
            indiceGraphique = indice;
            Rayon = ray;
            
            // The texture is turned into a material with specular power 100 and full ambient
            // alpha, so textured elements look glossier than plain colored ones.
            Couleur = MaterialHelper.CreateMaterial(texture, 100, 255, true);
        }
    }
}
