/*
 * Builds a periodic table page that shows each element as a clickable button in a 2D grid and, on
 * demand, as labelled boxes in a HelixToolkit 3D viewport. MvvmLight messages carry the chosen
 * display mode as a string and the 2D/3D switch as a bool. affiche recolours the buttons and
 * records the mode in affichage, and affiche3D swaps which grid is visible. colorie3D rebuilds the
 * 3D scene from affichage only when it differs from affichage3D, so the scene is built on first
 * show and again only after a mode change. Clicking a button opens a modal dialog for that
 * element's atomic number.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using JalteNex;
using Classification;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using System.Windows.Media.Media3D;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Resources;
using HelixToolkit.Wpf;

namespace ChimPackPro.View
{
    /// <summary>
    /// Logique d'interaction pour PageClassification.xaml
    /// </summary>
    public partial class PageClassification : PageBase
    {
        /// <summary>
        /// Les differentes affichages disponibles
        /// </summary>
        private enum AFFICHAGE { noninitialise, standard, bloc, etat, electronegativite, rayon}
        /// <summary>
        /// L'affichage actuel en 2D, et en 3D
        /// </summary>
        private AFFICHAGE affichage,affichage3D;
        /// <summary>
        /// Les couleurs par defaut associees a chaque etat : solide, liquide, gaz, radioactif
        /// </summary>


        private System.Windows.Media.Color colorSolide = Colors.BlanchedAlmond, colorLiquide=Colors.Aquamarine, colorGaz = Colors.PaleGreen, colorRadioactif = Colors.Orange;


        /// <summary>
        /// L'ensemble des elements de la classification
        /// </summary>
        private ElementButton[] btn;
        /// <summary>
        /// Nombre d'elements
        /// </summary>
        private int nbBox = 54;
        
        /// <summary>
        /// Brush par defaut
        /// </summary>
        private Brush brushDefaut;
        /// <summary>
        /// Viewport pour affichage 3D
        /// </summary>
        private HelixViewport3D classification3D;
        /// <summary>
        /// Le modele associe avec notre 3D principal
        /// </summary>
        private ModelVisual3D model;

        /// <summary>
        /// Booleen associe avec l'affichage 3D
        /// </summary>
        private bool flag3D;
        /// <summary>
        /// Constructeur de la page
        /// </summary>
        public PageClassification()
            : base("Classification périodique", true, false)
        {
            // InitializeComponent must run first because grid2D and grid3D, which the next two
            // calls fill, come from the XAML.
            InitializeComponent();
            
            prepareClassification();
            prepareClassification3D();

            // The page starts on the 2D table, and since visible is false no 3D model is built
            // yet.
            affiche3D(false);
            
            // Registration comes last so that a message can only arrive once the buttons, the
            // viewport and the default mode exist. Any PropertyChangedMessage<string> sent through
            // the default messenger is read as a mode name, and any PropertyChangedMessage<bool>
            // as the 3D switch.
            Messenger.Default.Register<PropertyChangedMessage<string>>(this, affichageClassificationStringChanged);
            Messenger.Default.Register<PropertyChangedMessage<bool>>(this, affichage3DChanged);

        }

        #region affichage
        /// <summary>
        /// Fonction qui gére le changement d'affichage.
        /// </summary>
        private void affichageClassificationStringChanged(PropertyChangedMessage<string> parametre)
        {
            // Only NewValue is used, so an unrecognised string leaves the current mode as it is.
            affiche(parametre.NewValue);
        }
        /// <summary>
        /// Fonction qui gère l'affichage de la 3D
        /// </summary>
        private void affichage3DChanged(PropertyChangedMessage<bool> parametre)
        {
            affiche3D(parametre.NewValue);
        }

        /// <summary>
        /// Prépare la classification
        /// </summary>
        private void prepareClassification()
        {
            btn = new ElementButton[ClassificationUtil.NB_ELEMENT];
            int I, Z;
            string symbole;
            int col = 0, ligne = 0;
            
            ClassificationUtil.BLOC bloc = default(ClassificationUtil.BLOC);
            for (I = 0; I < ClassificationUtil.NB_ELEMENT; I++)
            {
                Z = I + 1;
                btn[I] = new ElementButton(Z);
                symbole = ClassificationDB.SymbolByZ(Z);
                btn[I].Name = "btn_" + I.ToString();
                btn[I].Content = symbole;
                btn[I].Click += btn_Click;
                btn[I].Margin = new Thickness(2);
                btn[I].VerticalAlignment = VerticalAlignment.Stretch;
                btn[I].HorizontalAlignment = HorizontalAlignment.Stretch;
                
                // ClassificationUtil.position supplies the grid row, column and block, which are
                // stored on the button and used to place it in grid2D.
                ClassificationUtil.position(Z, out ligne, out col, out bloc);
                btn[I].Ligne = ligne;
                btn[I].Colonne = col;
                btn[I].Bloc = bloc;
                
                Grid.SetColumn(btn[I], col);
                Grid.SetRow(btn[I], ligne);
                grid2D.Children.Add(btn[I]);

                // Keeps the first button's untouched background as the brush that colorDefaut
                // restores after any colouring mode.
                brushDefaut = btn[0].Background;

                affichage = AFFICHAGE.standard;
            }
        }

        /// <summary>
        /// Prépare la 3D
        /// </summary>
        private void prepareClassification3D()
        {
            // The viewport is built in code and added to grid3D, and model is the single container
            // that colorie3D empties and refills.
            classification3D = new HelixViewport3D();
            classification3D.ShowFrameRate = false;
            classification3D.InfiniteSpin = false;
            classification3D.IsHeadLightEnabled = true;
            classification3D.CameraRotationMode = CameraRotationMode.Trackball;
            classification3D.IsHitTestVisible = true;      
            classification3D.ShowViewCube = true;
            classification3D.HorizontalAlignment = HorizontalAlignment.Stretch;
            classification3D.VerticalAlignment = VerticalAlignment.Stretch;
            // Rotation is bound to a plain left click and uses trackball rotation.
            classification3D.RotateGesture = new MouseGesture(MouseAction.LeftClick);
            classification3D.ViewCubeTopText = "click";
            model = new ModelVisual3D();
            classification3D.Children.Add(model);
            grid3D.Children.Add(classification3D);
            
            // affiche never sets noninitialise, so the first colorie3D call always finds a
            // difference and builds the scene.
            affichage3D = AFFICHAGE.noninitialise;
        }

        #region affichage3D

        /// <summary>
        /// Colorie la 3D
        /// </summary>
        private void colorie3D()
        {
            // If the scene already shows the current mode, nothing is rebuilt.
            if (affichage != affichage3D)
            {
                model.Children.Clear();
                // min and max stay at 1.0 for the modes that use no gradient, and only
                // electronegativity and radius read their real range.
                double min = 1.0, max = 1.0;
                switch (affichage)
                {
                    case AFFICHAGE.electronegativite:
                        ClassificationDB.min_max_Electronegativite(out min, out max);
                        break;
                    case AFFICHAGE.rayon:
                        ClassificationDB.min_max_Rayon(out min, out max);
                        break;
                }

                int ligne = 0, colonne = 0;
                ClassificationUtil.BLOC bloc = default(ClassificationUtil.BLOC);
                // Boxes are built for Z from 1 to nbBox, not for every button of the 2D grid.
                for (int Z = 1; Z <= nbBox; Z++)
                {
                    
                    ClassificationUtil.position(Z, out ligne, out colonne, out bloc);
                    double hauteur = 1;
                    
                    

                    // Gray remains only if affichage matches none of the cases below.
                    Color c = Colors.Gray;

                    switch (affichage)
                    {
                        case AFFICHAGE.standard:
                            c = Colors.BlanchedAlmond;
                            hauteur = 1;
                            break;
                        case AFFICHAGE.bloc:
                            c = colorByBloc(Z);
                            hauteur = 1;
                            break;
                        case AFFICHAGE.etat:
                            c=colorByEtat(Z);
                            hauteur = 1;
                            break;
                        case AFFICHAGE.electronegativite:
                            // Height is twice the electronegativity, so a value of 2.0 gives 4.
                            // The colour comes from the same value, passed with the min to max
                            // range and colorMin and colorMax.
                            hauteur = 2 * ClassificationDB.Electronegativite(Z);
                            c = Util.gradient(ClassificationDB.Electronegativite(Z), min, max, colorMin, colorMax);
                            break;
                        case AFFICHAGE.rayon:
                            // Height is 20 × (radius − 0.04), so a radius of 0.1 gives 1.2.
                            hauteur =20*(ClassificationDB.RayonByZ(Z)-0.04);
                            c = Util.gradient(ClassificationDB.RayonByZ(Z), min, max, colorMin, colorMax);
                            break;
                    }

                    // Column and row map to the first two coordinates, with the row inverted so
                    // that lower row numbers sit higher: column 0, row 0 passes −10 and 2.5.
                    ElementBox bx = new ElementBox(Z, colonne-10, 2.5 - ligne, 0, 0.9, 0.9, hauteur, c);
                    model.Children.Add(bx);

                    // The label is centred half a unit right of and above the box position, for
                    // example x = −9.5 and y = 3 for column 0, row 0. It sits at z = hauteur, with
                    // its text running along x and its up direction along y.
                    String symbole = ClassificationDB.SymbolByZ(Z);

                    //on ajoute le nom de l'élément
                    ModelVisual3D v = CreateTextLabel3D(symbole, new SolidColorBrush(Colors.Black), true, 0.25, new Point3D(colonne-9.5, 3-ligne, hauteur), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));
                    model.Children.Add(v);


                }
                // Recording the built mode turns later calls with the same mode into no-ops.
                affichage3D = affichage;

            }
        }
        #endregion
        /// <summary>
        /// Click d'un element
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            ElementButton newbtn = sender as ElementButton;
            string name = (string)newbtn.Content;
            DlogElement d = new DlogElement(newbtn.Z);
            // ShowDialog blocks until the dialog for this element's Z is closed.
            d.ShowDialog();

            


        }
        #endregion
        #region publique

        /// <summary>
        /// Affiche la 3D
        /// </summary>
        /// <param name="visible">Vrai : 3D, Faux : 2D</param>
        public void affiche3D(bool visible)
        {
            // Hidden, rather than Collapsed, keeps the layout space of both grids, and exactly one
            // of the two is visible.
            grid2D.Visibility = visible ? Visibility.Hidden : Visibility.Visible;
            grid3D.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            if (visible)
            {
                // The scene is built only when shown, and colorie3D skips the work if the mode has
                // not changed since the last build.
                colorie3D();
            }
            // flag3D tells affiche whether the 3D scene must follow a mode change right away.
            flag3D = visible;
        }

        /// <summary>
        /// Fonction principale, prend une entrée string pour specifier le type d'affichage souhaité
        /// L'affichage 2D et 3D sont fonction de la même entrée
        /// </summary>
        /// <param name="newAffichage">Affichage souhaité: "Standard", "Bloc", "Etat", "Electronégativité","Rayon"</param>
        public void affiche(string newAffichage)
        {
            // Strings must match exactly, accent included. Any other value changes no colours and
            // keeps affichage.
            switch (newAffichage)
            {
                case "Standard":
                    colorDefaut();
                    break;
                case "Bloc":
                    colorieByBloc();
                    break;
                case "Etat":
                    colorieByEtat();
                    break;
                case "Electronégativité":
                    colorieByElectronegativite();
                    break;
                case "Rayon":
                    colorieByRayon();
                    break;
            }

            //on actualise la 3D
            if (flag3D)
            {
                // While the 2D grid is shown, the 3D rebuild waits until affiche3D(true).
                colorie3D();
            }
        }


        #endregion


        #region color

        /// <summary>
        /// Colore les boutons avec couleurs par defaut
        /// </summary>
        private void colorDefaut()
        {
            foreach (ElementButton b in btn)
            {
                // Restores the brush captured from btn[0] at construction.
                b.Background = brushDefaut;
                b.Message("Standard");
            }
            // The recorded mode is what colorie3D compares with affichage3D, and every colouring
            // method below sets it the same way.
            affichage = AFFICHAGE.standard;
        }
        /// <summary>
        /// Colorie selon l'etat standard
        /// </summary>
        private void colorieByEtat()
        {
            
            foreach (ElementButton n in btn)
            {
                // Each button gets its own new SolidColorBrush built from its state colour.
                n.Background = new SolidColorBrush(colorByEtat(n.Z));
                n.Message("Etat");
            }
            affichage = AFFICHAGE.etat;
        }
        /// <summary>
        /// Colorie les boutons en fonction de leur bloc
        /// </summary>
        private void colorieByBloc()
        {
            
            foreach (ElementButton n in btn)//en fonction de la position
            {
                n.Background = new SolidColorBrush(colorByBloc(n.Z));
                n.Message("Bloc");
            }
            affichage = AFFICHAGE.bloc;
        }
        /// <summary>
        /// Colorie les boutons en fonction de leur electronégativité
        /// </summary>
        private void colorieByElectronegativite()
        {
            double min, max;
            // The range is read once and shared by every button, so each colour is relative to the
            // lowest and highest values in the table.
            ClassificationDB.min_max_Electronegativite(out min, out max);
            foreach (ElementButton n in btn)
            {
                n.Background = new SolidColorBrush(Util.gradient(ClassificationDB.Electronegativite(n.Z), min, max, colorMin, colorMax));
                n.Message("Electronégativité");
            }
            affichage = AFFICHAGE.electronegativite;
        }
        /// <summary>
        /// Colorie les boutons en fonction du rayon atomique
        /// </summary>
        private void colorieByRayon()
        {
            double min, max;
            // Follows the same scheme as electronegativity, using the radius range and RayonByZ.
            ClassificationDB.min_max_Rayon(out min, out max);

            foreach (ElementButton n in btn)
            {
                n.Background = new SolidColorBrush(Util.gradient(ClassificationDB.RayonByZ(n.Z),min, max, colorMin, colorMax));
                n.Message("Rayon");
            }
            affichage = AFFICHAGE.rayon;
        }

        private Color colorByEtat(int Z)
        {
            // Gray is returned for any state not listed below.
            Color c = Colors.Gray;
            switch (ClassificationDB.EtatByZ(Z))
            {
                case ElementDB.ETAT.solide:
                    c = colorSolide;
                    break;
                case ElementDB.ETAT.liquide:
                    c = colorLiquide;
                    break;
                case ElementDB.ETAT.gaz:
                    c = colorGaz;
                    break;
                case ElementDB.ETAT.radioactif:
                    c = colorRadioactif;
                    break;

            }
            return c;
        }
        /// <summary>
        /// Renvoi la couleur d'affichage pour le Numero atomique Z 
        /// </summary>
        private Color colorByBloc(int Z)
        {
            // Both the 2D buttons and the 3D boxes get their block colour through this one call to
            // ClassificationUtil.
            return ClassificationUtil.ColorByBloc(Z);
        }
        /// <summary>
        /// These two colours are passed as the end colours to every Util.gradient call, in both
        /// views.
        /// </summary>
        private Color colorMin = Colors.Blue, colorMax = Colors.Red;

        /// <summary>
        /// Wraps the label geometry in a ModelVisual3D so it can be added to model.
        /// </summary>
        private ModelVisual3D CreateTextLabel3D(String text, System.Windows.Media.Brush textColor, bool bDoubleSided, double height, Point3D center, Vector3D over, Vector3D up)
        {
            ModelVisual3D visual = new ModelVisual3D();
            visual.Content = CreateTextLabelModel3D(text, textColor, bDoubleSided, height, center, over, up);
            return visual;
        }
        private GeometryModel3D CreateTextLabelModel3D(String text, System.Windows.Media.Brush textColor, bool bDoubleSided, double height, Point3D center, Vector3D over, Vector3D up)
        {
            // A TextBlock draws the text, and through a VisualBrush it becomes the texture of the
            // material.
            TextBlock txtBlock = new TextBlock(new Run(text));
            txtBlock.Foreground = textColor;
            txtBlock.FontFamily = new FontFamily("Verdana");

            DiffuseMaterial txtMaterial = new DiffuseMaterial();
            txtMaterial.Brush = new VisualBrush(txtBlock);

            // Determinamos las esquinas
            double width = text.Length * height;
            // The quad is centred on center, and its width is text.Length × height. For example,
            // "Na" at height 0.25 is 0.5 wide and gives p0 = center − 0.25·over − 0.125·up. p0 and
            // p1 are the bottom and top of the left edge, p2 and p3 those of the right edge.
            Point3D p0 = center - width / 2 * over - height / 2 * up;
            Point3D p1 = p0 + up * height * 1;
            Point3D p2 = p0 + over * width;
            Point3D p3 = p0 + up * height * 1 + over * width;

            Point3DCollection labelPositions = new Point3DCollection()
                    {
                        p0,
                        p1,
                        p2,
                        p3
                    };
            // For the back face, the same four corners are added again as vertices 4 to 7 so they
            // can carry their own texture coordinates.
            if (bDoubleSided)
            {
                labelPositions.Add(p0);
                labelPositions.Add(p1);
                labelPositions.Add(p2);
                labelPositions.Add(p3);
            }
            MeshGeometry3D labelMesh = new MeshGeometry3D()
            {
                Positions = labelPositions,
            };
            // Triángulos del frontal
            labelMesh.TriangleIndices.Add(0);
            // The triangles (0,3,1) and (0,2,3) wind counterclockwise when seen from the side that
            // over × up points to, which is +z for the label call above.
            labelMesh.TriangleIndices.Add(3);
            labelMesh.TriangleIndices.Add(1);

            labelMesh.TriangleIndices.Add(0);
            labelMesh.TriangleIndices.Add(2);
            labelMesh.TriangleIndices.Add(3);

            if (bDoubleSided)
            {
                // The reversed winding makes these triangles face the opposite way, so the label
                // can also be seen from behind.
                labelMesh.TriangleIndices.Add(4);
                labelMesh.TriangleIndices.Add(5);
                labelMesh.TriangleIndices.Add(7);

                labelMesh.TriangleIndices.Add(4);
                labelMesh.TriangleIndices.Add(7);
                labelMesh.TriangleIndices.Add(6);
            }
            //coordenads textura
            labelMesh.TextureCoordinates.Add(new System.Windows.Point(0, 1));
            // The coordinates follow the vertex order p0, p1, p2, p3. The bottom corners take v =
            // 1 because texture v runs downward.
            labelMesh.TextureCoordinates.Add(new System.Windows.Point(0, 0));
            labelMesh.TextureCoordinates.Add(new System.Windows.Point(1, 1));
            labelMesh.TextureCoordinates.Add(new System.Windows.Point(1, 0));
            if (bDoubleSided)
            {
                // The back vertices swap u, with p0 taking u = 1 and p2 taking u = 0, so text seen
                // from behind is not mirrored.
                labelMesh.TextureCoordinates.Add(new System.Windows.Point(1, 1));
                labelMesh.TextureCoordinates.Add(new System.Windows.Point(1, 0));
                labelMesh.TextureCoordinates.Add(new System.Windows.Point(0, 1));
                labelMesh.TextureCoordinates.Add(new System.Windows.Point(0, 0));
            }

            return new GeometryModel3D(labelMesh, txtMaterial);
        }

        #endregion
    }
}
