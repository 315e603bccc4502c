/*
 * Draws an atom as a sphere mesh and reacts to the mouse. Hovering rebuilds it at 1.1 times its
 * radius with a rainbow material, and leaving rebuilds it at normal size with Couleur. Hover, left
 * press and right press are reported by graphic index to the source, when that source is a
 * Geometrie or a Cristal object. Because the hover handlers rebuild the mesh from Position and
 * Rayon, both must keep the constructor's values for the sphere to stay in place.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;
using System;
using System.Windows.Input;

namespace TelbeTra.Representation3D
{
    /// <summary>
    /// A sphere
    /// </summary>
    public class ADSphere : ADElement3D
    {
        public Point3D Position { get; set; }

        /// <summary>
        /// Position is (0,0,0) and Rayon is 0 at this point, so the sphere has zero radius; source
        /// is null, so mouse events only rebuild the mesh.
        /// </summary>
        public ADSphere()
        {
            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddSphere(Position, Rayon, 20, 10);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
        /// <summary>
        /// thetaDiv and phiDiv only shape the first mesh; the hover handlers rebuild with a fixed
        /// 20 and 10, so other values change the tessellation after the first hover.
        /// </summary>
        public ADSphere(Object src, int indiceGraphique, Point3D pos, double r, ImageBrush texture, int thetaDiv = 20, int phiDiv = 10) :
            base(src, indiceGraphique, r, texture)
        {
            Position = pos;

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddSphere(pos, r, thetaDiv, phiDiv);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
        public ADSphere(Object src, int indiceGraphique, Point3D pos, double r, Color clr, int thetaDiv = 20, int phiDiv = 10) :
            base(src, indiceGraphique, r, clr)
        {
            Position = pos;

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddSphere(pos, r, thetaDiv, phiDiv);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            // A source of any other type gets no callback, but the sphere is still highlighted.
            if ((source != null))
            {
                if (source is TelbeTra.Geometrie.Geometrie)
                    ((TelbeTra.Geometrie.Geometrie)source).atomOver(indiceGraphique, true);
                else if (source is TelbeTra.Cristal.Cristal)
                    ((TelbeTra.Cristal.Cristal)source).atomOver(indiceGraphique, true);
            }

            // The existing model object is reused and only its geometry and material are replaced.
            GeometryModel3D model = Visual3DModel as GeometryModel3D;
            var meshBuilder = new MeshBuilder();
            // With Rayon 0.5, the highlighted sphere has radius 0.55 around the same Position.
            meshBuilder.AddSphere(Position, 1.1*Rayon, 20, 10);
            model.Geometry = meshBuilder.ToMesh();
            model.Material = Materials.Rainbow;
            
            Visual3DModel = model;
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if ((source != null))
            {
                if (source is TelbeTra.Geometrie.Geometrie)
                    ((TelbeTra.Geometrie.Geometrie)source).atomOver(indiceGraphique, false);
                else if (source is TelbeTra.Cristal.Cristal)
                    ((TelbeTra.Cristal.Cristal)source).atomOver(indiceGraphique, false);
            }

            GeometryModel3D model = Visual3DModel as GeometryModel3D;
            var meshBuilder = new MeshBuilder();
            // Restores the radius Rayon and the construction material Couleur, undoing the hover
            // highlight.
            meshBuilder.AddSphere(Position, Rayon, 20, 10);
            model.Geometry = meshBuilder.ToMesh();
            model.Material = Couleur;
            Visual3DModel = model;
        }
        /// <summary>
        /// Unlike ADLiaison, the press is forwarded for any index, negative ones included.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (source != null)
            {
                if (source is TelbeTra.Geometrie.Geometrie)
                    ((TelbeTra.Geometrie.Geometrie)source).atomCLicked(indiceGraphique);
                else if (source is TelbeTra.Cristal.Cristal)
                    ((TelbeTra.Cristal.Cristal)source).atomCLicked(indiceGraphique);
            }
        }
        /// <summary>
        /// Adds no behaviour beyond the base handler.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
        }
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
            if (source != null)
            {
                if (source is TelbeTra.Geometrie.Geometrie)
                    ((TelbeTra.Geometrie.Geometrie)source).atomRightClicked(indiceGraphique);
                else if (source is TelbeTra.Cristal.Cristal)
                    ((TelbeTra.Cristal.Cristal)source).atomRightClicked(indiceGraphique);
            }
        }
    }
}
