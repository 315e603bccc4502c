namespace EvroZa
{ // GrapheViewModel

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Simulation;
using System.Resources;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using JalteNex;

/// <summary>
/// Base view model for a chart; derived classes override the virtual hooks (Defaut, initialise,
/// miseAJour, grandeur, adapte, the mouse and context-menu handlers), and this class itself tests
/// for GrapheRMNViewModel in several places to reverse the X bounds and to route points through its
/// SupprimeListe.
/// </summary>
public class GrapheViewModel : ViewModelBase
{

    /// <summary>
    /// Length in pixels of the tick marks drawn outside the plot edges; it also spaces the labels,
    /// which sit LONGTICK + 1 pixels beyond the edge, and is added with 2 more pixels into the
    /// margins returned by DrawGridLinesAndLabels.
    /// </summary>
    protected const double LONGTICK = 5;
    /// <summary>
    /// Target distance in pixels between neighbouring grid lines on X (X member) and on Y (Y
    /// member); dividing it by a scale gives a spacing in data units, e.g. 50 pixels at 25 pixels
    /// per unit is 2 units.
    /// </summary>
    protected System.Windows.Point optimalGridLineSpacing = new System.Windows.Point(50, 50);
    /// <summary>
    /// Candidate increments handed with base 10 to
    /// ChartUtilities.ClosestValueInListTimesBaseToInteger when choosing the X grid spacing; the
    /// second constructor sets it to 1, 2 and 5.
    /// </summary>
    protected double[] optimalIncrementX;
    /// <summary>
    /// Grid line and label colours used in colour mode; when GrapheNB is true
    /// DrawGridLinesAndLabels uses gray lines and black labels instead.
    /// </summary>
    protected readonly Color gridLineColor = Colors.Silver;
    protected readonly Color gridLineLabelColor = Colors.Black;
    protected bool flagShowTitre;
    protected string titre;
    protected string labelX;
    protected string labelY;
    protected string labelYY;
    /// <summary>
    /// YY axis mode: ECHO makes the YY axis reuse the Y bounds, scale and grid indices and copy the
    /// Y label and quantity, NONTRACE skips the YY ticks entirely, and TRACE or ECHO marks the axis
    /// visible in GrapheInfo.
    /// </summary>
    protected GRANDEUR_AXE_YY typeAxeYY;
    /// <summary>
    /// X axis mode read by DrawGridLinesAndLabels: NORMAL draws vertical grid lines with value
    /// labels, ONLYGRIDUNITE draws the lines without labels, and any other value draws neither.
    /// </summary>
    protected global::Simulation.GRANDEUR_AXE_X typeAxeX;
    protected EchelleParam echelleX;
    protected EchelleParam echelleY;
    protected EchelleParam echelleYY;
    protected global::Simulation.GRANDEUR grandeurX;
    protected global::Simulation.GRANDEUR grandeurY;
    protected global::Simulation.GRANDEUR grandeurYY;
    protected bool flagShowY;

    protected bool flipHoriz;

    /// <summary>
    /// Curves plotted against the left Y axis; PlotRectangleY derives its automatic bounds from
    /// them, and the hot point tool evaluates the first one through Extrapole.
    /// </summary>
    public List<CourbeParam> CourbesY { get; set; }
    /// <summary>
    /// Curves plotted against the YY axis; Ajouter puts here every curve whose axis is not AXE.Y,
    /// and PlotRectangleYY reads them.
    /// </summary>
    public List<CourbeParam> CourbesYY { get; set; }
    protected bool flagShowLegende;
    protected bool flagShowImage;
    protected ImageSource image;
    /// <summary>
    /// Count used by the ruler tool to size its scale; when zero or negative the ruler keeps a
    /// scale of 1 and Constructions.setEchelleRegle is not called.
    /// </summary>
    public int NbHEnTout { get; set; }
    /// <summary>
    /// Value handed to each new OutilMassif and Couplage created by the mouse handler.
    /// </summary>
    public double Frequence { get; set; }

    /// <summary>
    /// Key compared with the Identifier of every incoming GrapheMessage and stamped on every
    /// outgoing message; it is also compared with the literals "SpectreIR", "RMNGraphe" and
    /// "EditeurDiagrammeBinaire" to switch labels, tool options and menu entries.
    /// </summary>
    public string GrapheIdentifier { get; private set; }

    /// <summary>
    /// Editable constructions that the tools create, hit-test and drag; ExecuteModificationOutils
    /// and ExecuteValidationOutils move content between this set and HardConstructions.
    /// </summary>
    private Constructions constructions;
    public Constructions Constructions { get { return constructions; } set { constructions = value; } }
    /// <summary>
    /// Second construction set, read by level selection (SelectLevel, hitLevel) and filled or
    /// emptied by the two Execute...Outils methods.
    /// </summary>
    private Constructions hardConstructions;
    public Constructions HardConstructions { get { return hardConstructions; } set { hardConstructions = value; } }

    /// <summary>
    /// When true, the data-to-pixel mapping places the Y maximum at the bottom edge instead of the
    /// top, for Y, YY and the horizontal grid lines alike.
    /// </summary>
    protected bool flipYAxis;
    /// <summary>
    /// Pixels per data unit on each axis, recomputed by DrawGridLinesAndLabels; each stays 0 when
    /// its axis minimum and maximum coincide.
    /// </summary>
    protected double scaleX;
    protected double scaleY;
    protected double scaleYY;
    /// <summary>
    /// Plot area in pixels, taken from gridCalque's ActualWidth and ActualHeight at the last grid
    /// draw; the pixel mapping flips Y against its Height.
    /// </summary>
    protected Size size;

    /// <summary>
    /// Effective bounds of the Y plot after locks: X members hold the X minimum and maximum, Y
    /// members the Y minimum and maximum.
    /// </summary>
    public Point ptMinY;
    public Point ptMaxY;
    /// <summary>
    /// Effective bounds of the YY plot; with ECHO they equal the unlocked Y bounds passed to
    /// DrawGridLinesAndLabels.
    /// </summary>
    protected Point ptMinYY;
    protected Point ptMaxYY;

    /// <summary>
    /// Axis locks applied in DrawGridLinesAndLabels; a locked axis takes its minimum from the
    /// lock's X member and its maximum from its Y member, e.g. XLock = (0, 10) pins X to 0..10
    /// whatever bounds are passed in.
    /// </summary>
    public bool XLocked;
    public bool YLocked;
    public Point XLock;
    public Point YLock;

    /// <summary>
    /// Active tool and the current edit state: grapheAction holds the action, the index of the
    /// construction being hovered or edited (-1 for none) and the index of its control point;
    /// oldIndice is the last hit index seen while hovering.
    /// </summary>
    protected TOOL tool;
    protected GrapheAction grapheAction;
    protected int oldIndice;

    public StringCollection ParametresAxeY { get; protected set; }
    public StringCollection ParametresAxeYY { get; protected set; }
    public Boolean NegateAxeY { get; set; }

    protected bool flagShowEnonce;
    protected string enonceExercice;
    protected string reponseExercice;

    protected bool grapheNB;
    protected bool blocSimulation;

    /// <summary>
    /// Builds a chart with default content; the collections and Constructions must exist before
    /// resetGrapheAction and Tool run, because both call Constructions.setAction.
    /// </summary>
    public GrapheViewModel(string identifier)
    {
        GrapheIdentifier = identifier;
        echelleX = new EchelleParam();
        echelleY = new EchelleParam();
        echelleYY = new EchelleParam();
        CourbesY = new List<CourbeParam>();
        CourbesYY = new List<CourbeParam>();
        constructions = new Constructions();
        hardConstructions = new Constructions();
        ParametresAxeY = new StringCollection();
        ParametresAxeYY = new StringCollection();

        // Starts with no action and no construction index, so the first click of any tool creates
        // a new construction.
        resetGrapheAction();
        // The Tool setter only acts when the value differs from the current field, so this may
        // leave grapheAction as resetGrapheAction set it.
        Tool = TOOL.AUCUN;

        // receptionner les message en provenance du que lautre GrapheViewModel
        Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, new Action<GenericMessage<GrapheMessage>>(traiteGrapheMessage));

        FlagShowEnonce = false;
        FlagShowImage = false;
        grapheNB = false;
        NegateAxeY = false;
        typeAxeX = GRANDEUR_AXE_X.NORMAL;

        // Defaut is virtual, so a derived override runs here before the derived constructor's own
        // body; it pushes the current field values through the notifying setters, which also sends
        // the title and label messages.
        Defaut();
    }

    /// <summary>
    /// Builds a chart with a given title, axis labels and scales; the YY scale is optional and a
    /// default EchelleParam is created when echYY is null.
    /// </summary>
    public GrapheViewModel(string identifier, string titre, string labelX, EchelleParam echX, string labelY, EchelleParam echY,
        GRANDEUR_AXE_YY typeAxeYY = GRANDEUR_AXE_YY.NONTRACE, string labelYY = "", EchelleParam echYY = null)
    {
        GrapheIdentifier = identifier;
        // Each axis gets a new EchelleParam built from the argument rather than the argument
        // object itself.
        echelleX = new EchelleParam(echX);
        echelleY = new EchelleParam(echY);
        if (echYY == null)
        {
            echelleYY = new EchelleParam();
        }
        else
        {
            echelleYY = new EchelleParam(echYY);
        }
        CourbesY = new List<CourbeParam>();
        CourbesYY = new List<CourbeParam>();
        constructions = new Constructions();
        hardConstructions = new Constructions();
        ParametresAxeY = new StringCollection();
        ParametresAxeYY = new StringCollection();

        resetGrapheAction();
        // Same ordering as the other constructor: the action reset and the tool assignment need
        // constructions to exist already.
        Tool = TOOL.AUCUN;

        // receptionner les message en provenance du que lautre GrapheViewModel
        Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, new Action<GenericMessage<GrapheMessage>>(traiteGrapheMessage));

        FlagShowEnonce = false;
        grapheNB = false;

        // Set before Titre because an empty or null title makes the Titre setter turn
        // FlagShowTitre off; a non-empty title never turns it back on.
        FlagShowTitre = true;
        Titre = titre;
        LabelX = labelX;
        FlagShowY = true;
        LabelY = labelY;
        // With ECHO the setter copies LabelY into LabelYY, so it must follow the LabelY
        // assignment; an explicit non-empty labelYY then overrides the echoed label.
        GrandeurAxeYY = typeAxeYY;
        if (!String.IsNullOrEmpty(labelYY))
        {
            LabelYY = labelYY;
        }
        // The quantities are written to the fields directly, so no change notification is raised
        // for them here.
        grandeurX = global::Simulation.GRANDEUR.ABSORBANCE;
        grandeurY = global::Simulation.GRANDEUR.ABSORBANCE;
        grandeurYY = global::Simulation.GRANDEUR.ABSORBANCE;
        FlagShowLegende = false;
        FlagShowImage = false;
        // Increments offered for the X grid spacing, scaled by powers of 10 inside the chart
        // helper.
        optimalIncrementX = new double[] { 1, 2, 5 };

        NegateAxeY = false;
        typeAxeX = GRANDEUR_AXE_X.NORMAL;
        XLocked = false;
        YLocked = false;
    }

    /// <summary>
    /// Clears both curve lists and resets the X axis mode and Y negation, then asks the derived
    /// class to redraw with andUpdateDefaut set; the constructions are left untouched.
    /// </summary>
    public virtual void Effacer()
    {
        NegateAxeY = false;
        typeAxeX = GRANDEUR_AXE_X.NORMAL;
        CourbesY.Clear();
        CourbesYY.Clear();
        // The base miseAJour is empty, so the redraw happens only in a derived override.
        miseAJour(true, false);
    }

    /// <summary>
    /// Curves go to CourbesY only for AXE.Y; every other axis value sends them to CourbesYY.
    /// Nothing redraws here; callers trigger miseAJour.
    /// </summary>
    public void Ajouter(CourbeParam courbe, AXE surAxe = AXE.Y)
    {
        if (surAxe == AXE.Y)
        {
            CourbesY.Add(courbe);
        }
        else
        {
            CourbesYY.Add(courbe);
        }
    }

    /// <summary>
    /// Re-applies the stored field values through the public setters so bindings and messages
    /// reflect them; FlagShowTitre, FlagShowY and GrandeurAxeYY compare with their fields and stay
    /// silent when unchanged, whereas the title and label setters always notify and send a message.
    /// </summary>
    public virtual void Defaut()
    {
        FlagShowTitre = flagShowTitre;
        Titre = titre;
        LabelX = labelX;
        FlagShowY = flagShowY;
        LabelY = labelY;
        LabelYY = labelYY;
        GrandeurAxeYY = typeAxeYY;
        typeAxeX = GRANDEUR_AXE_X.NORMAL;
        NegateAxeY = false;
        XLocked = false;
        YLocked = false;
    }

    /// <summary>
    /// Handler for GrapheMessage broadcasts; the title, label, enonce and invalidateTool messages
    /// that this class itself sends also arrive here and fall to the default case.
    /// </summary>
    protected virtual void traiteGrapheMessage(GenericMessage<GrapheMessage> parametre)
    {
        // The default Messenger delivers each message to every registered chart, so the identifier
        // filter keeps one chart from reacting to another's commands.
        if (parametre.Content.Identifier != GrapheIdentifier)
        {
            return;
        }

        switch (parametre.Content.Cible)
        {
            case GRAPHE_CIBLE.tool:
                // The cast requires the sender to put a TOOL in Info; any other type throws
                // InvalidCastException. Going through the Tool setter also resets the action and
                // raises the notifications.
                Tool = (TOOL)parametre.Content.Info;
                break;
            case GRAPHE_CIBLE.affichageLegende:
                // Info must be a boxed bool here, and for the NB case below.
                FlagShowLegende = (bool)parametre.Content.Info;
                break;
            // Requires this instance to be a GrapheRMNViewModel, since the cast with as gives null
            // for any other type; the cut list is emptied first and rebuilt only from the current
            // scissor constructions.
            case GRAPHE_CIBLE.updateCiseau:
                {
                    (this as GrapheRMNViewModel).SupprimeListe.Effacer();
                    foreach (Ciseau ciseau in this.Constructions.Ciseaus)
                    {
                        (this as GrapheRMNViewModel).SupprimeListe.Add(ciseau.Domaine(), Math.Max(ptMinY.X, ptMaxY.X), Math.Min(ptMinY.X, ptMaxY.X));
                    }
                    // Once turned into cut-list entries the scissor constructions are dropped, so
                    // they are not applied twice.
                    this.Constructions.Ciseaus.Clear();
                }
                break;
            case GRAPHE_CIBLE.selectLevel:
                // Message carries the level as text; int.Parse throws FormatException when it is
                // not an integer.
                HardConstructions.SelectLevel(int.Parse(parametre.Content.Message));
                break;
            case GRAPHE_CIBLE.NB:
                GrapheNB = (bool)parametre.Content.Info;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Inverse of FlagShowImage for bindings; the setter ignores the value it is given and only
    /// raises the change notification.
    /// </summary>
    public bool FlagHideImage
    {
        get
        {
            return !FlagShowImage;
        }
        set
        {
            // Raised whenever FlagShowImage changes, so a view bound to either flag refreshes.
            RaisePropertyChanged("FlagHideImage");
        }
    }

    public bool FlagShowImage
    {
        get { return flagShowImage; }
        set
        {
            flagShowImage = value;
            // Assigning FlagHideImage is only a way to raise its notification; its getter already
            // derives the value from flagShowImage.
            FlagHideImage = !value;
            RaisePropertyChanged("FlagShowImage");
        }
    }

    public ImageSource Image
    {
        get { return image; }
        set
        {
            image = value;
            RaisePropertyChanged("Image");
        }
    }

    /// <summary>
    /// Sets the default title, labels, quantities and 0..10 scales and clears the curves by writing
    /// the backing fields, so no notification or message is sent; Defaut can push these values
    /// through the setters afterwards.
    /// </summary>
    protected virtual void initialise()
    {
        flagShowTitre = true;
        titre = "Graphe non défini";
        labelX = "x";
        labelY = "y";
        labelYY = "yy";
        grandeurX = global::Simulation.GRANDEUR.ABSORBANCE;
        grandeurY = global::Simulation.GRANDEUR.ABSORBANCE;
        grandeurYY = global::Simulation.GRANDEUR.ABSORBANCE;
        flagShowY = true;
        typeAxeYY = GRANDEUR_AXE_YY.NONTRACE;
        // Every axis starts on a 0 to 10 range through EchelleParam.Initialise.
        echelleX.Initialise(0, 10);
        echelleY.Initialise(0, 10);
        echelleYY.Initialise(0, 10);
        flagShowLegende = false;
        CourbesY.Clear();
        CourbesYY.Clear();

    }

    /// <summary>
    /// Redraw hook, empty in this class: Effacer calls it with (true, false), FlagShowY with
    /// (false, false) and GrapheNB with (false, true).
    /// </summary>
    protected virtual void miseAJour(bool andUpdateDefaut, bool forNB)
    {
    }

    /// <summary>
    /// Colour mode switch for the chart; DrawGridLinesAndLabels reads it for the grid brushes and
    /// PrepareContextMenu for the toggle entry's text.
    /// </summary>
    public bool GrapheNB
    {
        get
        {
            return grapheNB;
        }
        set
        {
            // No equality check, so every assignment, even of the same value, notifies and
            // redraws.
            grapheNB = value;

            RaisePropertyChanged("GrapheNB");
            // Broadcast form of RaisePropertyChanged: the property changed message also goes out
            // on the Messenger with old value "" and new value "NB", so listeners outside the
            // binding can react.
            RaisePropertyChanged<String>("Simulation", "", "NB", true);
            // forNB = true lets the derived redraw know the call comes from a colour mode change.
            miseAJour(false, true);
        }
    }

    public bool FlagShowEnonce
    {
        get { return flagShowEnonce; }
        set
        {
            flagShowEnonce = value;
            RaisePropertyChanged("FlagShowEnonce");
        }
    }

    /// <summary>
    /// Exercise statement text; the enonce flag follows it, visible whenever the text is non-empty
    /// and hidden when it is null or empty.
    /// </summary>
    public string EnonceExercice
    {
        get { return enonceExercice; }
        set
        {
            enonceExercice = value;
            if (String.IsNullOrEmpty(enonceExercice))
            {
                FlagShowEnonce = false;
            }
            else
            {
                FlagShowEnonce = true;
            }
            RaisePropertyChanged("EnonceExercice");
            // envoi du message mais avec des propriétés c'est dégueux
            // mais fonctionne bien à la différence du NotificationObject
            // qui ne marc he pas on ne sait pas pourquoi ... Sauf à avoir
            // le même type de structures coté client coté lib !!!
            GrapheMessage msg = new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.enonce,
                Message = value,
                Info = "",
                Identifier = GrapheIdentifier
            };
            // Sent with an empty Info; ReponseExercice sends the same Cible with the answer in
            // Info, which is how the two messages differ.
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(msg));
        }
    }

    /// <summary>
    /// Exercise answer text; a null or empty value is stored silently with no notification and no
    /// message.
    /// </summary>
    public string ReponseExercice
    {
        get { return reponseExercice; }
        set
        {
            reponseExercice = value;
            if (!String.IsNullOrEmpty(value))
            {
                RaisePropertyChanged("ReponseExercice");
                // envoi du message mais avec des propriétés c'est dégueux
                // mais fonctionne bien à la différence du NotificationObject
                // qui ne marc he pas on ne sait pas pourquoi ... Sauf à avoir
                // le même type de structures coté client coté lib !!!
                GrapheMessage msg = new GrapheMessage()
                {
                    Cible = GRAPHE_CIBLE.enonce,
                    Message = EnonceExercice,
                    Info = value,
                    Identifier = GrapheIdentifier
                };
                Messenger.Default.Send(new GenericMessage<GrapheMessage>(msg));
            }
        }
    }

    /// <summary>
    /// Raises the notification only on an actual change.
    /// </summary>
    public bool FlagShowTitre
    {
        get { return flagShowTitre; }
        set
        {
            if (flagShowTitre != value)
            {
                flagShowTitre = value;
                RaisePropertyChanged("FlagShowTitre");
            }
        }
    }

    /// <summary>
    /// Setting the title also broadcasts it as a titre GrapheMessage under this chart's identifier.
    /// </summary>
    public string Titre
    {
        get { return titre; }
        set
        {
            titre = value;
            // An empty or null title hides the title, but a non-empty one leaves FlagShowTitre as
            // it was; callers that want it shown set the flag separately.
            if (String.IsNullOrEmpty(titre))
            {
                FlagShowTitre = false;
            }
            RaisePropertyChanged("Titre");
            // envoi du message mais avec des propriétés c'est dégueux
            // mais fonctionne bien à la différence du NotificationObject
            // qui ne marc he pas on ne sait pas pourquoi ... Sauf à avoir
            // le même type de structures coté client coté lib !!!
            GrapheMessage msg = new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.titre,
                Message = titre,
                Identifier = GrapheIdentifier
            };
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(msg));
        }
    }

    /// <summary>
    /// Always notifies and broadcasts a labelX message, even when the value is unchanged.
    /// </summary>
    public string LabelX
    {
        get { return labelX; }
        set
        {
            labelX = value;
            RaisePropertyChanged("LabelX");
            // envoi du message mais avec des propriétés c'est dégueux
            // mais fonctionne bien à la différence du NotificationObject
            // qui ne marc he pas on ne sait pas pourquoi ... Sauf à avoir
            // le même type de structures coté client coté lib !!!
            GrapheMessage msg = new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.labelX,
                Message = labelX,
                Identifier = GrapheIdentifier
            };
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(msg));
        }
    }

    /// <summary>
    /// Always notifies and broadcasts a labelY message; GrandeurAxeYY copies this value into
    /// LabelYY when switching to ECHO.
    /// </summary>
    public string LabelY
    {
        get { return labelY; }
        set
        {
            labelY = value;
            RaisePropertyChanged("LabelY");
            // envoi du message mais avec des propriétés c'est dégueux
            // mais fonctionne bien à la différence du NotificationObject
            // qui ne marc he pas on ne sait pas pourquoi ... Sauf à avoir
            // le même type de structures coté client coté lib !!!
            GrapheMessage msg = new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.labelY,
                Message = labelY,
                Identifier = GrapheIdentifier
            };
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(msg));
        }
    }

    /// <summary>
    /// Only a real change notifies and triggers miseAJour(false, false), so the derived view can
    /// redraw with or without the Y axis.
    /// </summary>
    public bool FlagShowY
    {
        get { return flagShowY; }
        set
        {
            if (flagShowY != value)
            {
                flagShowY = value;
                RaisePropertyChanged("FlagShowY");
                miseAJour(false, false);
            }
        }
    }

    /// <summary>
    /// Always notifies and broadcasts a labelYY message, including when set from GrandeurAxeYY for
    /// ECHO.
    /// </summary>
    public string LabelYY
    {
        get { return labelYY; }
        set
        {
            labelYY = value;
            RaisePropertyChanged("LabelYY");
            // envoi du message mais avec des propriétés c'est dégueux
            // mais fonctionne bien à la différence du NotificationObject
            // qui ne marc he pas on ne sait pas pourquoi ... Sauf à avoir
            // le même type de structures coté client coté lib !!!
            GrapheMessage msg = new GrapheMessage()
            {
                Cible = GRAPHE_CIBLE.labelYY,
                Message = labelYY,
                Identifier = GrapheIdentifier
            };
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(msg));
        }
    }

    /// <summary>
    /// Switching to ECHO copies the current Y label and Y quantity onto YY, so the mirrored axis
    /// reads the same; leaving ECHO does not restore the previous YY label.
    /// </summary>
    public GRANDEUR_AXE_YY GrandeurAxeYY
    {
        get
        {
            return typeAxeYY;
        }
        set
        {
            if (typeAxeYY != value)
            {
                typeAxeYY = value;
                if (typeAxeYY == GRANDEUR_AXE_YY.ECHO)
                {
                    LabelYY = LabelY;
                    GrandeurYY = GrandeurY;
                }
                RaisePropertyChanged("GrandeurAxeYY");
            }
        }
    }

    /// <summary>
    /// The three quantity properties notify only when the value changes; the constructors and
    /// initialise write the fields directly instead.
    /// </summary>
    public global::Simulation.GRANDEUR GrandeurX
    {
        get
        {
            return grandeurX;
        }
        set
        {
            if (grandeurX != value)
            {
                grandeurX = value;
                RaisePropertyChanged("GrandeurX");
            }
        }
    }

    public global::Simulation.GRANDEUR GrandeurY
    {
        get
        {
            return grandeurY;
        }
        set
        {
            if (grandeurY != value)
            {
                grandeurY = value;
                RaisePropertyChanged("GrandeurY");
            }
        }
    }

    public global::Simulation.GRANDEUR GrandeurYY
    {
        get
        {
            return grandeurYY;
        }
        set
        {
            if (grandeurYY != value)
            {
                grandeurYY = value;
                RaisePropertyChanged("GrandeurYY");
            }
        }
    }

    /// <summary>
    /// The scale setters notify only when != reports a change; editing Min or Max on the current
    /// object, as RecupereGrapheInfo does, raises nothing.
    /// </summary>
    public EchelleParam EchelleX
    {
        get
        {
            return echelleX;
        }
        set
        {
            if (echelleX != value)
            {
                echelleX = value;
                RaisePropertyChanged("EchelleX");
            }
        }
    }

    public EchelleParam EchelleY
    {
        get
        {
            return echelleY;
        }
        set
        {
            if (echelleY != value)
            {
                echelleY = value;
                RaisePropertyChanged("EchelleY");
            }
        }
    }

    public EchelleParam EchelleYY
    {
        get
        {
            return echelleYY;
        }
        set
        {
            if (echelleYY != value)
            {
                echelleYY = value;
                RaisePropertyChanged("EchelleYY");
            }
        }
    }

    public bool FlagShowLegende
    {
        get
        {
            return flagShowLegende;
        }
        set
        {
            if (flagShowLegende != value)
            {
                flagShowLegende = value;
                RaisePropertyChanged("FlagShowLegende");
            }
        }
    }

    /// <summary>
    /// Plot bounds for the Y curves: ChartUtilities.GetPlotRectangle supplies automatic bounds with
    /// a 0.01 factor, and each axis whose Echelle is IMPOSE replaces them with its Min and Max.
    /// </summary>
    public Rect PlotRectangleY
    {
        get
        {
            Rect rect = JalteNex.ChartUtilities.GetPlotRectangle(CourbesY, 0.01f);
            // Example: curves spanning X 2..8 with EchelleX IMPOSE at 0..10 give left 0 and right
            // 10, while the Y sides still come from the curves unless EchelleY is IMPOSE too.
            double left = EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.Min : rect.Left;
            double right = EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.Max : rect.Right;
            double bottom = EchelleY.Echelle == ECHELLE.IMPOSE ? EchelleY.Min : rect.Bottom;
            double top = EchelleY.Echelle == ECHELLE.IMPOSE ? EchelleY.Max : rect.Top;
            // Rect built from two points is the smallest rectangle containing both, so it is valid
            // whichever corner holds the smaller values.
            rect = new Rect(new Point(left, bottom), new Point(right, top));
            return rect;
        }
    }

    /// <summary>
    /// Same as PlotRectangleY but from CourbesYY and EchelleYY; the X sides follow the same
    /// EchelleX rule, so both plots share their horizontal range when it is imposed.
    /// </summary>
    public Rect PlotRectangleYY
    {
        get
        {
            Rect rect = JalteNex.ChartUtilities.GetPlotRectangle(CourbesYY, 0.01f);
            double left = EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.Min : rect.Left;
            double right = EchelleX.Echelle == ECHELLE.IMPOSE ? EchelleX.Max : rect.Right;
            double bottom = EchelleYY.Echelle == ECHELLE.IMPOSE ? EchelleYY.Min : rect.Bottom;
            double top = EchelleYY.Echelle == ECHELLE.IMPOSE ? EchelleYY.Max : rect.Top;
            rect = new Rect(new Point(left, bottom), new Point(right, top));
            return rect;
        }
    }

    /// <summary>
    /// Maps a quantity name to GRANDEUR; the base returns ABSORBANCE for every input, derived
    /// classes supply a real mapping.
    /// </summary>
    protected virtual global::Simulation.GRANDEUR grandeur(string grandeurStr)
    {
        return global::Simulation.GRANDEUR.ABSORBANCE;
    }

    /// <summary>
    /// Converts a data point on the Y axis into gridCalque pixels using the bounds, scales and size
    /// stored by the last DrawGridLinesAndLabels call.
    /// </summary>
    protected virtual System.Windows.Point PointFromValueOnY(double x, double y)
    {
        double newX = (x - ptMinY.X) * scaleX;
        // Unflipped: with height 300 and Y from 0 to 10 (scaleY = 30), y = 5 gives (0 - 5) * 30 +
        // 300 = 150, y = 0 gives 300 (bottom) and y = 10 gives 0 (top). Flipped: (y - 10) * 30 +
        // 300 places 10 at 300 and 0 at 0.
        double newY = flipYAxis ? (y - ptMaxY.Y) * scaleY + size.Height : (-y + ptMinY.Y) * scaleY + size.Height;
        return new System.Windows.Point(newX, newY);
    }

    /// <summary>
    /// YY counterpart of PointFromValueOnY: X still uses scaleX with the YY minimum X, and Y uses
    /// the YY bounds and scaleYY, which equal the Y ones under ECHO.
    /// </summary>
    protected virtual System.Windows.Point PointFromValueOnYY(double x, double y)
    {
        double newX = (x - ptMinYY.X) * scaleX;
        double newY = flipYAxis ? (y - ptMaxYY.Y) * scaleYY + size.Height : (-y + ptMinYY.Y) * scaleYY + size.Height;
        return new System.Windows.Point(newX, newY);
    }

    public System.Windows.Point GetPoint(AXE axe, System.Windows.Point value)
    {
        return GetPoint(axe, value.X, value.Y);
    }

    /// <summary>
    /// AXE.Y selects the Y mapping and every other axis value the YY mapping; derived classes can
    /// override the whole conversion.
    /// </summary>
    public virtual System.Windows.Point GetPoint(AXE axe, double x, double y)
    {
        return axe == AXE.Y ? PointFromValueOnY(x, y) : PointFromValueOnYY(x, y);
    }

    /// <summary>
    /// Pixel point at the bottom of the Y range for data value x, in the unflipped case on the
    /// lower edge of the plot.
    /// </summary>
    public System.Windows.Point GetVerticalBasOfValeur(double x)
    {
        return GetPoint(AXE.Y, x, ptMinY.Y);
    }

    /// <summary>
    /// Pixel point at the top of the Y range for data value x.
    /// </summary>
    public System.Windows.Point GetVerticalHautOfValeur(double x)
    {
        return GetPoint(AXE.Y, x, ptMaxY.Y);
    }

    /// <summary>
    /// Pixel point on the left edge of the plot for data value y.
    /// </summary>
    public System.Windows.Point GetHorizontalGaucheOfValeur(double y)
    {
        return GetPoint(AXE.Y, ptMinY.X, y);
    }

    /// <summary>
    /// Pixel point on the right edge of the plot for data value y.
    /// </summary>
    public System.Windows.Point GetHorizontalDroiteOfValeur(double y)
    {
        return GetPoint(AXE.Y, ptMaxY.X, y);
    }

    /// <summary>
    /// Builds a new collection by passing each point through the virtual single-point adapte, so
    /// overriding only that overload changes both.
    /// </summary>
    protected virtual PointCollection adapte(PointCollection pts)
    {
        PointCollection pColl = new PointCollection();

        foreach (Point pt in pts)
        {
            pColl.Add(adapte(pt));
        }

        return pColl;
    }

    /// <summary>
    /// Identity in this class: it returns a new point with the same coordinates; derived classes
    /// can transform points here.
    /// </summary>
    protected virtual Point adapte(Point pt)
    {
        return new System.Windows.Point(pt.X, pt.Y);
    }

    /// <summary>
    /// Stores the effective bounds, size and scales, clears gridCalque, then draws vertical X grid
    /// lines, horizontal Y grid lines and YY ticks with their labels; it returns the margins needed
    /// by the labels and writes the right-hand YY margin to offsetYY.
    /// </summary>
    public virtual System.Windows.Size DrawGridLinesAndLabels(Canvas backgroundCalque, Canvas backCalque, Canvas gridCalque,
        Point minXY, Point maxXY, Point minXYY, Point maxXYY, ref double offsetYY, bool zoomEnCours)
    {
        // Locks win over the passed bounds axis by axis: XLock gives (min X, max X) and YLock
        // gives (min Y, max Y), so with YLock = (0, 100) the Y range stays 0..100 whatever minXY
        // and maxXY say.
        ptMinY = new Point(XLocked ? XLock.X : minXY.X, YLocked ? YLock.X : minXY.Y);
        ptMaxY = new Point(XLocked ? XLock.Y : maxXY.X, YLocked ? YLock.Y : maxXY.Y);
        // Under ECHO the YY bounds copy the passed Y bounds, not the locked ones; otherwise they
        // come from the YY arguments.
        ptMinYY = GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(minXY.X, minXY.Y) : new Point(minXYY.X, minXYY.Y);
        ptMaxYY = GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO ? new Point(maxXY.X, maxXY.Y) : new Point(maxXYY.X, maxXYY.Y);

        Size returnSize = new Size();
        // Reset so a caller reading it after a chart without YY axis gets 0.
        offsetYY = 0;

        // ActualWidth and ActualHeight are only meaningful once the canvas has been laid out;
        // before that both are 0 and every scale stays 0.
        this.size = new Size(gridCalque.ActualWidth, gridCalque.ActualHeight);
        // Removes every previous label and path so repeated calls don't stack grid lines.
        gridCalque.Children.Clear();

        System.Windows.Media.Brush lineBrush = GrapheNB ? System.Windows.Media.Brushes.Gray : new System.Windows.Media.SolidColorBrush(gridLineColor);
        System.Windows.Media.Brush labelBrush = GrapheNB ? System.Windows.Media.Brushes.Black : new System.Windows.Media.SolidColorBrush(gridLineLabelColor);

        scaleX = 0;
        scaleY = 0;
        scaleYY = 0;
        // Pixels per unit, e.g. a 500-pixel-wide canvas showing X from 0 to 10 gives scaleX = 50;
        // when the minimum and maximum are equal the scale is left at 0.
        if (ptMaxY.X != ptMinY.X)
        {
            scaleX = size.Width / (ptMaxY.X - ptMinY.X);
        }
        if (ptMaxY.Y != ptMinY.Y)
        {
            scaleY = size.Height / (ptMaxY.Y - ptMinY.Y);
        }
        if (ptMaxYY.Y != ptMinYY.Y)
        {
            // Under ECHO the YY scale is the Y scale, otherwise it is computed from the YY range
            // in the same way.
            scaleYY = (GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO) ? scaleY : size.Height / (ptMaxYY.Y - ptMinYY.Y);
        }

        // Target spacing in data units: 50 pixels at scaleX = 50 is 1 unit, at scaleX = 25 it is 2
        // units.
        double gridInvalueSpacingX = optimalGridLineSpacing.X / scaleX;
        // The list-based pick from optimalIncrementX is kept only when it is 2 or more; smaller
        // results are replaced by ChartUtilities.Closest_1_2_5_Pow10 of the target spacing.
        double gridValueSpacingX = ChartUtilities.ClosestValueInListTimesBaseToInteger(gridInvalueSpacingX, optimalIncrementX, 10);
        if (gridValueSpacingX < 2)
        {
            gridValueSpacingX = ChartUtilities.Closest_1_2_5_Pow10(gridInvalueSpacingX);
        }
        // Y spacing always comes from Closest_1_2_5_Pow10 of the 50-pixel target expressed in Y
        // units.
        double gridInvalueSpacingY = optimalGridLineSpacing.Y / scaleY;
        double inversgridValueSpacingY = ChartUtilities.Closest_1_2_5_Pow10(gridInvalueSpacingY);
        // Under ECHO the YY spacing, and below the YY indices, are taken from Y so both axes tick
        // at the same values.
        double gridInvalueSpacingYY = (GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO) ? gridInvalueSpacingY : optimalGridLineSpacing.Y / scaleYY;
        double gridValueSpacingYY = (GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO) ? inversgridValueSpacingY : ChartUtilities.Closest_1_2_5_Pow10(gridInvalueSpacingYY);

        // Only multiples of the spacing inside the bounds get lines: from the ceiling of min /
        // spacing to the floor of max / spacing. With X from -3.5 to 7.2 and spacing 2, iMinX =
        // ceil(-1.75) = -1 and iMaxX = floor(3.6) = 3, giving lines at -2, 0, 2, 4 and 6.
        int iMinX = (int)Math.Ceiling(ptMinY.X / gridValueSpacingX);
        int iMaxX = (int)Math.Floor(ptMaxY.X / gridValueSpacingX);
        // Same rule for Y; when the maximum is below the first multiple above the minimum, iMinY
        // exceeds iMaxY and the loop below draws nothing.
        int iMinY = (int)Math.Ceiling(ptMinY.Y / inversgridValueSpacingY);
        int iMaxY = (int)Math.Floor(ptMaxY.Y / inversgridValueSpacingY);
        int iMinYY = (GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO) ?
            iMinY : (int)Math.Ceiling(ptMinYY.Y / gridValueSpacingYY);
        int iMaxYY = (GrandeurAxeYY == GRANDEUR_AXE_YY.ECHO) ?
            iMaxY : (int)Math.Floor(ptMaxYY.Y / gridValueSpacingYY);

        // tester la hauteur max des texts en X
        double maxHeight = 0;

        // recherche de la valeur des pixels sur l'axe des X

        PathFigure pathFigure = new PathFigure();
        // Vertical grid lines are drawn only for the NORMAL and ONLYGRIDUNITE X axis types.
        // Labels are added below them only for NORMAL; the other types get neither lines nor
        // labels here.
        if (typeAxeX == global::Simulation.GRANDEUR_AXE_X.NORMAL || typeAxeX == global::Simulation.GRANDEUR_AXE_X.ONLYGRIDUNITE)
        {
            // Each grid value contributes an invisible move and a stroked line to one shared
            // PathFigure, drawn at the end as a single Path.
            for (int ix = iMinX; ix <= iMaxX; ix++)
            {
                double gridValueX = ix * gridValueSpacingX;
                // Same X formula as PointFromValueOnY, so grid lines and plotted points line up.
                double newX = (gridValueX - ptMinY.X) * scaleX;
                // The line starts LONGTICK pixels below the bottom edge, forming the tick, and
                // runs up to the top edge at 0.
                Point pt1 = new Point(newX, size.Height + LONGTICK);
                Point pt2 = new Point(newX, 0);
                // A LineSegment created with isStroked false moves the pen without drawing, which
                // keeps separate grid lines from being joined into one zigzag.
                pathFigure.Segments.Add(new LineSegment(pt1, false));
                pathFigure.Segments.Add(new LineSegment(pt2, true));

                // Add labels on each axis
                if (typeAxeX == global::Simulation.GRANDEUR_AXE_X.NORMAL)
                {
                    TextBlock gridLineLabel = new TextBlock();
                    // The label shows the raw product ix * spacing through ToString with the
                    // current culture.
                    gridLineLabel.Text = gridValueX.ToString();
                    gridLineLabel.Foreground = labelBrush;
                    // Measuring against the plot size fills DesiredSize, which is needed to centre
                    // the label; e.g. a 20-pixel-wide label at newX = 100 gets Left = 90.
                    gridLineLabel.Measure(size);
                    gridLineLabel.SetValue(Canvas.LeftProperty, newX - (gridLineLabel.DesiredSize.Width * 0.5));
                    gridLineLabel.SetValue(Canvas.TopProperty, size.Height + LONGTICK + 1);
                    gridCalque.Children.Add(gridLineLabel);
                    // Tallest X label so far, used for the bottom margin.
                    maxHeight = Math.Max(maxHeight, gridLineLabel.DesiredSize.Height);
                }
            }
        }
        // Bottom margin: tallest label plus LONGTICK plus 2, e.g. 16 + 5 + 2 = 23; with no labels
        // drawn it is 7.
        returnSize.Height = maxHeight + LONGTICK + 2;

        // recherche de la valeur des pixels sur l'axe des Y
        double maxWidth = 0;

        // Horizontal grid lines for the Y axis, each labelled; they are drawn for every X axis
        // mode.
        for (int iy = iMinY; iy <= iMaxY; iy++)
        {
            double gridValueY = iy * inversgridValueSpacingY;
            // Same Y formula as PointFromValueOnY: unflipped, a value equal to the Y minimum lands
            // at size.Height and one equal to the maximum lands at 0.
            double newY = flipYAxis ? (gridValueY - ptMaxY.Y) * scaleY + size.Height : (-gridValueY + ptMinY.Y) * scaleY + size.Height;
            // Runs from LONGTICK pixels left of the plot, forming the tick, across the full width.
            Point pt1 = new Point(-LONGTICK, newY);
            Point pt2 = new Point(size.Width, newY);
            pathFigure.Segments.Add(new LineSegment(pt1, false));
            pathFigure.Segments.Add(new LineSegment(pt2, true));

            // Add labels on each axis
            TextBlock gridLineLabel = new TextBlock();
            gridLineLabel.Text = gridValueY.ToString();
            // A LayoutTransform, unlike a RenderTransform, takes part in measurement, so
            // DesiredSize describes the rotated box used for placement.
            gridLineLabel.LayoutTransform = new RotateTransform(-90);
            gridLineLabel.Measure(size);

            // The label's right edge ends one pixel left of the tick's outer end.
            gridLineLabel.SetValue(Canvas.LeftProperty, -LONGTICK - gridLineLabel.DesiredSize.Width - 1);
            // Centred vertically on the grid line.
            gridLineLabel.SetValue(Canvas.TopProperty, newY - (gridLineLabel.DesiredSize.Height * 0.5));

            gridCalque.Children.Add(gridLineLabel);
            // Left margin candidate, taken from the DesiredSize.Height of the rotated labels.
            maxWidth = Math.Max(maxWidth, gridLineLabel.DesiredSize.Height);
        }
        // Left margin: largest label extent plus 2 plus LONGTICK, e.g. 30 + 2 + 5 = 37.
        returnSize.Width = maxWidth + 2 + LONGTICK;

        // The YY axis gets ticks and labels unless its mode is NONTRACE.
        if (GrandeurAxeYY != GRANDEUR_AXE_YY.NONTRACE)
        {
            // recherche de la valeur des pixels sur l'axe des YY
            for (int iyy = iMinYY; iyy <= iMaxYY; iyy++)
            {
                double gridValueYY = iyy * gridValueSpacingYY;
                double newYY = flipYAxis ? (gridValueYY - ptMaxYY.Y) * scaleYY + size.Height : (-gridValueYY + ptMinYY.Y) * scaleYY + size.Height;
                // YY gets only a LONGTICK-long tick outside the right edge, not a line across the
                // plot, so it doesn't clutter the Y grid.
                Point pt1 = new Point(size.Width + LONGTICK, newYY);
                Point pt2 = new Point(size.Width, newYY);
                pathFigure.Segments.Add(new LineSegment(pt1, false));
                pathFigure.Segments.Add(new LineSegment(pt2, true));

                // Add labels on each axis
                TextBlock gridLineLabel = new TextBlock();
                gridLineLabel.Text = gridValueYY.ToString();

                // Rotated the opposite way from the Y labels so it reads from the right side.
                gridLineLabel.LayoutTransform = new RotateTransform(90);
                gridLineLabel.Measure(size);

                // Starts one pixel past the outer end of the tick.
                gridLineLabel.SetValue(Canvas.LeftProperty, size.Width + LONGTICK + 1);
                gridLineLabel.SetValue(Canvas.TopProperty, newYY - (gridLineLabel.DesiredSize.Height * 0.5));

                gridCalque.Children.Add(gridLineLabel);
                // maxWidth is not reset before this loop, so the YY margin covers the widest Y
                // label as well as the YY ones.
                maxWidth = Math.Max(maxWidth, gridLineLabel.DesiredSize.Height);
            }
            // Right margin reserved for the YY ticks and labels; it stays 0 with NONTRACE.
            offsetYY = maxWidth + LONGTICK + 2;
        }

        Path path = new Path();
        path.Stroke = lineBrush;
        PathGeometry geometry = new PathGeometry(new PathFigure[] { pathFigure });
        // The geometry gets the inverse of gridCalque's RenderTransform, cancelling whatever
        // transform the canvas carries so the lines land at the pixel positions computed from its
        // actual size; the labels get no such compensation.
        geometry.Transform = (Transform)gridCalque.RenderTransform.Inverse;
        path.Data = geometry;
        gridCalque.Children.Add(path);
        // Width is the left margin for Y labels and Height the bottom margin for X labels; the YY
        // margin goes out through offsetYY.
        return returnSize;
    }

    /// <summary>
    /// Hands HardConstructions to Constructions.Add, clears the current action, runs the given
    /// message through Constructions.execute, and only then empties HardConstructions, so the
    /// content is passed on before the source is cleared.
    /// </summary>
    public void ExecuteModificationOutils(MESSAGE_CONSTRUCTION msg = MESSAGE_CONSTRUCTION.aucun)
    {
        Constructions.Add(HardConstructions);
        Constructions.setAction(ACTION.aucune);
        Constructions.execute(msg, null);
        HardConstructions.effacer();
    }

    /// <summary>
    /// Reverse of ExecuteModificationOutils: Constructions are passed to HardConstructions.Add, the
    /// hard set executes the message with no action, and the editable set is cleared last.
    /// </summary>
    public void ExecuteValidationOutils(MESSAGE_CONSTRUCTION msg = MESSAGE_CONSTRUCTION.aucun)
    {
        HardConstructions.Add(Constructions);
        HardConstructions.setAction(ACTION.aucune);
        HardConstructions.execute(msg, null);
        Constructions.effacer();
    }

    /// <summary>
    /// Changing the tool resets grapheAction to the tool's idle action with no construction index,
    /// so a half-built construction stops being edited; AUCUN and ZOOM both map to no action.
    /// </summary>
    public TOOL Tool
    {
        get { return tool; }
        set
        {
            if (tool != value)
            {
                TOOL oldTool = tool;

                tool = value;

                // A tool with no case below keeps the previous grapheAction, which is then pushed
                // to Constructions unchanged.
                switch (tool)
                {
                    case TOOL.AUCUN:
                    case TOOL.ZOOM:
                        resetGrapheAction();
                        break;
                    case TOOL.HOTPOINT:
                        resetGrapheAction(ACTION.hotPoint);
                        break;
                    case TOOL.RAPPEL:
                        resetGrapheAction(ACTION.rappel);
                        break;
                    case TOOL.RAPPELVERTICAL:
                        resetGrapheAction(ACTION.rappelVert);
                        break;
                    case TOOL.RAPPELHORIZONTAL:
                        resetGrapheAction(ACTION.rappelHoriz);
                        break;
                    case TOOL.LABEL:
                        resetGrapheAction(ACTION.label);
                        break;
                    case TOOL.DROITE:
                        resetGrapheAction(ACTION.droite);
                        break;
                    case TOOL.EQUATIONDROITE:
                        resetGrapheAction(ACTION.equationDroite);
                        break;
                    case TOOL.PENTE:
                        resetGrapheAction(ACTION.pente);
                        break;
                    case TOOL.TANGENTES:
                        resetGrapheAction(ACTION.tangentes);
                        break;
                    case TOOL.REGLE:
                        resetGrapheAction(ACTION.regle);
                        break;
                    case TOOL.MASSIF:
                        resetGrapheAction(ACTION.massif);
                        break;
                    case TOOL.DROITEHORIZ:
                        resetGrapheAction(ACTION.droiteHoriz);
                        break;
                    case TOOL.DROITEVERT:
                        resetGrapheAction(ACTION.droiteVert);
                        break;
                    case TOOL.CURVE:
                        resetGrapheAction(ACTION.curve);
                        break;
                    case TOOL.SEGMENTS:
                        resetGrapheAction(ACTION.segments);
                        break;
                    case TOOL.MOMENTS:
                        resetGrapheAction(ACTION.moments);
                        break;
                    case TOOL.ANALYSETHERMIQUE:
                        resetGrapheAction(ACTION.analyseThermique);
                        break;
                    case TOOL.COUPLAGE:
                        resetGrapheAction(ACTION.couplage);
                        break;
                    case TOOL.CISEAU:
                        resetGrapheAction(ACTION.ciseau);
                        break;
                    case TOOL.LEVEL:
                        resetGrapheAction(ACTION.level);
                        break;
                    default:
                        break;
                }
                // Re-applies the action to Constructions after the switch, which also covers the
                // default case where resetGrapheAction was not called.
                Constructions.setAction(grapheAction.action);
                RaisePropertyChanged("Tool");
                // signal pour le viewmodel pour modifier le tool des hotpoints 
                RaisePropertyChanged<TOOL>("Tool", oldTool, tool, true);
            }
        }
    }

    /// <summary>
    /// Sets the action, clears the construction index to -1 and the control index to 0, and tells
    /// Constructions the action; oldIndice is not touched, so hover handlers update the index only
    /// when a new hit differs from the last one seen.
    /// </summary>
    public void resetGrapheAction(ACTION act = ACTION.aucune)
    {
        grapheAction.action = act;
        grapheAction.indice = -1;
        grapheAction.indiceControle = 0;
        Constructions.setAction(act);
    }

    /// <summary>
    /// Left-button press for the active tool: valeur is the data-space point (hit tests convert it
    /// through GetPoint), digits accompanies the recall tools, nbClick lets a double click finish a
    /// curve or polyline. Always returns true.
    /// </summary>
    public virtual bool ProcessMouseLeftButtonDown(System.Windows.Point valeur, System.Windows.Point digits, int nbClick, object info)
    {
        bool mouseCaptured = true;

        switch (tool)
        {
            case TOOL.HOTPOINT:
                // The hot point needs no index; the drag itself happens in ProcessMouseMove under
                // hotPoint_modif.
                grapheAction.action = ACTION.hotPoint_modif;
                break;
            case TOOL.RAPPELVERTICAL:
                // ajout d'un rappel vertical
                if (grapheAction.indice < 0)
                {
                    // No recall under the cursor, so a new vertical recall is appended and becomes
                    // the edited one at index Count - 1; otherwise the hovered one found by the
                    // move handler is edited.
                    Constructions.RappelsVert.Add(new VerticalRappel(valeur, digits));
                    grapheAction.action = ACTION.rappelVert_modif;
                    grapheAction.indice = Constructions.RappelsVert.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.rappelVert_modif;
                }
                break;
            case TOOL.RAPPELHORIZONTAL:
                // ajout d'un rappel horizontal
                if (grapheAction.indice < 0)
                {
                    Constructions.RappelsHoriz.Add(new HorizontalRappel(valeur, digits));
                    grapheAction.action = ACTION.rappelHoriz_modif;
                    grapheAction.indice = Constructions.RappelsHoriz.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.rappelHoriz_modif;
                }
                break;
            case TOOL.RAPPEL:
                // ajout d'un rappel
                if (grapheAction.indice < 0)
                {
                    // The two true arguments go to the Rappel constructor as given; as with the
                    // other recalls, the new one is appended and tracked by its index.
                    Constructions.Rappels.Add(new Rappel(valeur, digits, true, true));
                    grapheAction.action = ACTION.rappel_modif;
                    grapheAction.indice = Constructions.Rappels.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.rappel_modif;
                }
                break;
            case TOOL.LABEL:
                // ajout d'un label
                if (grapheAction.indice < 0)
                {
                    // A new label starts in label_vide so that button release can request its
                    // text; clicking an existing label only moves it.
                    Constructions.Labels.Add(new Label(GrapheIdentifier, valeur));
                    grapheAction.indice = Constructions.Labels.Count - 1;
                    grapheAction.action = ACTION.label_vide;
                }
                else
                {
                    grapheAction.action = ACTION.label_modif;
                }
                break;
            // A new slope starts at its first step; ProcessMouseMove adds its second point and
            // ProcessMouseLeftButtonUp removes it if it is still at step 1.
            case TOOL.PENTE:
                if (grapheAction.indice < 0)
                {
                    Constructions.Pentes.Add(new Pente(valeur));
                    grapheAction.action = ACTION.pente_modif;
                    grapheAction.indice = Constructions.Pentes.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.pente_modif;
                }
                break;
            case TOOL.LEVEL:
                // grapheAction.indice here is the level found by hitLevel during the last move;
                // the result of SelectLevel decides whether that index or -1 is sent as selectOM.
                if (HardConstructions.SelectLevel(grapheAction.indice))
                {
                    Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                    {
                        Target = GRAPHE_TARGET.selectOM,
                        Info = grapheAction.indice,
                        Identifier = GrapheIdentifier
                    }));


                }
                else
                {
                    Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                    {
                        Target = GRAPHE_TARGET.selectOM,
                        Info = -1,
                        Identifier = GrapheIdentifier
                    }));
                }
                break;
            case TOOL.TANGENTES:
                // Tangents are built over several presses: the first creates one, later presses
                // add a point while it is incomplete, and once complete a press only starts
                // dragging a control point.
                if (grapheAction.indice < 0)
                {
                    Constructions.Tangentes.Add(new Tangente(valeur));
                    grapheAction.action = ACTION.tangentes_modif;
                    grapheAction.indice = Constructions.Tangentes.Count - 1;
                }
                else if (!Constructions.Tangentes[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.Tangentes[grapheAction.indice].add(valeur);
                    grapheAction.action = ACTION.tangentes_modif;
                }
                else
                {
                    grapheAction.action = ACTION.tangentes_modif;
                }
                break;
            case TOOL.DROITE:
                // A new line follows the same create, drag and release cycle as the slope tool.
                if (grapheAction.indice < 0)
                {
                    Constructions.Droites.Add(new Droite(valeur));
                    grapheAction.action = ACTION.droite_modif;
                    grapheAction.indice = Constructions.Droites.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.droite_modif;
                }
                break;
            case TOOL.EQUATIONDROITE:
                if (grapheAction.indice < 0)
                {
                    Constructions.EquationDroites.Add(new EquationDroite(valeur));
                    grapheAction.action = ACTION.equationDroite_modif;
                    grapheAction.indice = Constructions.EquationDroites.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.equationDroite_modif;
                }
                break;
            // pour les tools graduations ; on force l'axe sur lequel elles sont tracées
            case TOOL.DROITEHORIZ:
                if (grapheAction.indice < 0)
                {
                    // The two flags are always opposite: the first is true for every chart except
                    // "EditeurDiagrammeBinaire", the second only for it.
                    Constructions.DroitesHoriz.Add(new DroiteHoriz(valeur, GrapheIdentifier != "EditeurDiagrammeBinaire", GrapheIdentifier == "EditeurDiagrammeBinaire"));
                    grapheAction.action = ACTION.droiteHoriz_modif;
                    grapheAction.indice = Constructions.DroitesHoriz.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.droiteHoriz_modif;
                }
                break;
            case TOOL.DROITEVERT:
                if (grapheAction.indice < 0)
                {
                    Constructions.DroitesVert.Add(new DroiteVert(valeur, GrapheIdentifier != "EditeurDiagrammeBinaire", GrapheIdentifier == "EditeurDiagrammeBinaire"));
                    grapheAction.action = ACTION.droiteVert_modif;
                    grapheAction.indice = Constructions.DroitesVert.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.droiteVert_modif;
                }
                break;
            case TOOL.CURVE:
                // pour faire rapide on double clik on complete la construction
                if (nbClick > 1 && grapheAction.indice >= 0)
                {
                    Constructions.Curves[grapheAction.indice].CompleteConstruction(valeur);
                    resetGrapheAction(ACTION.curve);
                }
                else if (grapheAction.indice < 0)
                {
                    // curve_add has no case in ProcessMouseLeftButtonUp, so action and index
                    // persist between presses and each later single press appends a point while
                    // the curve is incomplete.
                    Constructions.Curves.Add(new Curve(valeur, GrapheIdentifier == "EditeurDiagrammeBinaire", 0, 1));
                    grapheAction.action = ACTION.curve_add;
                    grapheAction.indice = Constructions.Curves.Count - 1;
                }
                else if (!Constructions.Curves[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.Curves[grapheAction.indice].add(valeur);
                }
                else
                {
                    // Pressing on a completed curve switches to dragging its hovered control
                    // point.
                    grapheAction.action = ACTION.curve_modif;
                }
                break;
            case TOOL.SEGMENTS:
                // pour faire rapide on double clik on complete la construction
                if (nbClick > 1 && grapheAction.indice >= 0)
                {
                    Constructions.Segmentss[grapheAction.indice].CompleteConstruction(valeur);
                    resetGrapheAction(ACTION.segments);
                }
                else if (grapheAction.indice < 0)
                {
                    Constructions.Segmentss.Add(new Segments(valeur));
                    grapheAction.action = ACTION.segments_add;
                    grapheAction.indice = Constructions.Segmentss.Count - 1;
                }
                else if (!Constructions.Segmentss[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.Segmentss[grapheAction.indice].add(valeur);
                }
                else
                {
                    grapheAction.action = ACTION.segments_modif;
                }
                break;
            case TOOL.MOMENTS:
                if (grapheAction.indice < 0)
                {
                    // A new moment is announced at once as selectedMoment with the clicked point
                    // in Info and its index as text in Message.
                    Constructions.Moments.Add(new Moment(valeur, "Initialisation", true));
                    grapheAction.action = ACTION.moments_modif;
                    grapheAction.indice = Constructions.Moments.Count - 1;

                    Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                    {
                        Identifier = GrapheIdentifier,
                        Target = GRAPHE_TARGET.selectedMoment,
                        Info = valeur,
                        Message = grapheAction.indice.ToString()
                    }));
                }
                else
                {
                    grapheAction.action = ACTION.moments_modif;
                }
                break;
            case TOOL.ANALYSETHERMIQUE:
                if (grapheAction.indice < 0)
                {
                    Constructions.AnalysesThermiques.Add(new AnalyseThermique(valeur));
                    grapheAction.action = ACTION.analyseThermique_modif;
                    grapheAction.indice = Constructions.AnalysesThermiques.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.analyseThermique_modif;
                }
                break;
            case TOOL.REGLE:
                if (grapheAction.indice < 0)
                {
                    // Ruler scale: the pixel distance between the YY minimum and maximum divided
                    // by 1.2 times NbHEnTout. With a 300-pixel plot and NbHEnTout = 5 the scale is
                    // 300 / 6 = 50; with NbHEnTout of 0 or less it stays 1.
                    double echelle = 1;
                    if (NbHEnTout > 0)
                    {
                        Point pointMaxYY = PointFromValueOnYY(0, ptMaxYY.Y);
                        Point pointMinYY = PointFromValueOnYY(0, ptMinYY.Y);
                        echelle = Math.Abs(pointMaxYY.Y - pointMinYY.Y) / (1.2 * NbHEnTout);
                        Constructions.setEchelleRegle(echelle);
                    }
                    Constructions.Regles.Add(new Regle(valeur, echelle));
                    grapheAction.indice = Constructions.Regles.Count - 1;
                    grapheAction.action = ACTION.regle_modif;
                }
                else
                {
                    grapheAction.action = ACTION.regle_modif;
                }
                break;
            case TOOL.MASSIF:
                if (grapheAction.indice < 0)
                {
                    // A new block starts in massif_vide so that release sends a "new"
                    // OutilMassifInfo message; pressing an existing block edits it and release
                    // sends "modif".
                    Constructions.OutilMassifs.Add(new OutilMassif(false, valeur, Frequence, 1));
                    grapheAction.action = ACTION.massif_vide;
                    grapheAction.indice = Constructions.OutilMassifs.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.massif_modif;
                }
                break;
            case TOOL.COUPLAGE:
                // Couplings are built over several presses like tangents; ProcessMouseLeftButtonUp
                // finalises one when it reaches step 4.
                if (grapheAction.indice < 0)
                {
                    Constructions.Couplages.Add(new Couplage(valeur, Frequence));
                    grapheAction.action = ACTION.couplage_modif;
                    grapheAction.indice = Constructions.Couplages.Count - 1;
                }
                else if (!Constructions.Couplages[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.Couplages[grapheAction.indice].add(valeur);
                    grapheAction.action = ACTION.couplage_modif;
                }
                else
                {
                    grapheAction.action = ACTION.couplage_modif;
                }
                break;
            case TOOL.CISEAU:
                if (grapheAction.indice < 0)
                {
                    // A new scissor follows the create, drag and release cycle of the slope and
                    // line tools.
                    Constructions.Ciseaus.Add(new Ciseau(valeur));
                    grapheAction.action = ACTION.ciseau_modif;
                    grapheAction.indice = Constructions.Ciseaus.Count - 1;
                }
                else
                {
                    grapheAction.action = ACTION.ciseau_modif;
                }
                break;
            default:
                break;
        }

        // The press is always reported as captured, whatever the tool.
        return mouseCaptured;
    }

    /// <summary>
    /// Button release: ends drags, advances construction steps, sends the follow-up messages for
    /// labels and blocks, and in most cases returns to the tool's idle action with index -1. Always
    /// returns true.
    /// </summary>
    public virtual bool ProcessMouseLeftButtonUp()
    {
        bool captured = true;

        switch (grapheAction.action)
        {
            case ACTION.hotPoint_modif:
                resetGrapheAction(ACTION.hotPoint);
                break;
            case ACTION.droiteHoriz_modif:
                // A horizontal graduation line still being built moves to its next step on each
                // release, and the index is cleared either way.
                if (!Constructions.DroitesHoriz[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.DroitesHoriz[grapheAction.indice].incrementeEtape();
                }
                resetGrapheAction(ACTION.droiteHoriz);
                break;
            case ACTION.droiteVert_modif:
                if (!Constructions.DroitesVert[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.DroitesVert[grapheAction.indice].incrementeEtape();
                }
                resetGrapheAction(ACTION.droiteVert);
                break;
            case ACTION.rappelVert:
            case ACTION.rappelVert_modif:
                resetGrapheAction(ACTION.rappelVert);
                break;
            case ACTION.rappelHoriz:
            case ACTION.rappelHoriz_modif:
                resetGrapheAction(ACTION.rappelHoriz);
                break;
            case ACTION.rappel:
            case ACTION.rappel_modif:
                resetGrapheAction(ACTION.rappel);
                break;
            case ACTION.label_vide:
                // The label index is read before resetGrapheAction clears it to -1; the message
                // then asks for the new label's text with "?" as placeholder.
                LabelInfo labelInfo = new LabelInfo() { Indice = grapheAction.indice, Message = "?", Identifier = GrapheIdentifier };
                resetGrapheAction(ACTION.label);
                Messenger.Default.Send(new GenericMessage<LabelInfo>(this, labelInfo));
                break;
            case ACTION.label:
            case ACTION.label_modif:
                resetGrapheAction(ACTION.label);
                break;
            case ACTION.pente_modif:
                // The slope may have been removed during the drag when add failed, so the index is
                // checked against Count before use. One still at step 1 on release is removed, one
                // at step 2 advances.
                if (grapheAction.indice < Constructions.Pentes.Count)
                {
                    if (Constructions.Pentes[grapheAction.indice].Etape == 1)
                    {
                        Constructions.Pentes.RemoveAt(grapheAction.indice);
                    }
                    else if (Constructions.Pentes[grapheAction.indice].Etape == 2)
                    {
                        Constructions.Pentes[grapheAction.indice].incrementeEtape();
                    }
                }
                resetGrapheAction(ACTION.pente);
                break;
            case ACTION.tangentes_modif:
                // The index is kept while the tangents are incomplete, so the next press takes the
                // add-point branch; only at step 3 does release advance the step and end the edit.
                grapheAction.action = ACTION.tangentes;
                if (Constructions.Tangentes[grapheAction.indice].Etape == 3)
                {
                    Constructions.Tangentes[grapheAction.indice].incrementeEtape();
                    resetGrapheAction(ACTION.tangentes);
                }
                break;
            case ACTION.droite_modif:
                if (grapheAction.indice < Constructions.Droites.Count)
                {
                    if (Constructions.Droites[grapheAction.indice].Etape == 1)
                    {
                        Constructions.Droites.RemoveAt(grapheAction.indice);
                    }
                    else if (Constructions.Droites[grapheAction.indice].Etape == 2)
                    {
                        Constructions.Droites[grapheAction.indice].incrementeEtape();
                    }
                }
                resetGrapheAction(ACTION.droite);
                break;
            case ACTION.equationDroite_modif:
                // Same rules as for lines: bounds check, removal at step 1, advance at step 2.
                if (grapheAction.indice < Constructions.EquationDroites.Count)
                {
                    if (Constructions.EquationDroites[grapheAction.indice].Etape == 1)
                    {
                        Constructions.EquationDroites.RemoveAt(grapheAction.indice);
                    }
                    else if (Constructions.EquationDroites[grapheAction.indice].Etape == 2)
                    {
                        Constructions.EquationDroites[grapheAction.indice].incrementeEtape();
                    }
                }
                resetGrapheAction(ACTION.equationDroite);
                break;
            case ACTION.curve_modif:
                // The index is kept, so the hovered curve stays selected for the context menu and
                // the next press.
                grapheAction.action = ACTION.curve;
                break;
            case ACTION.segments_modif:
                grapheAction.action = ACTION.segments;
                break;
            case ACTION.moments:
            case ACTION.moments_modif:
                resetGrapheAction(ACTION.moments);
                break;
            case ACTION.analyseThermique:
            case ACTION.analyseThermique_modif:
                resetGrapheAction(ACTION.analyseThermique);
                break;
            case ACTION.regle:
            case ACTION.regle_modif:
                // With a live index, an incomplete ruler advances a step; the edit then returns to
                // the idle ruler action.
                if (grapheAction.indice < 0)
                {
                    Constructions.Regles.RemoveAt(Constructions.Regles.Count - 1);
                }
                else if (!Constructions.Regles[grapheAction.indice].ConstructionComplete)
                {
                    Constructions.Regles[grapheAction.indice].incrementeEtape();
                }
                resetGrapheAction(ACTION.regle);
                break;
            case ACTION.massif_vide:
                // Tells listeners a block was just created at this index, so they can open its
                // settings; the index is read before the reset.
                Messenger.Default.Send(new GenericMessage<OutilMassifInfo>(this, "new",
                    new OutilMassifInfo() { Indice = grapheAction.indice }));
                resetGrapheAction(ACTION.massif);
                break;
            case ACTION.massif_modif:
                // Sends "modif" with the block's index and the block itself for editing.
                Messenger.Default.Send(new GenericMessage<OutilMassifInfo>(this, "modif",
                    new OutilMassifInfo(grapheAction.indice, Constructions.OutilMassifs[grapheAction.indice])));
                resetGrapheAction(ACTION.massif);
                break;
            case ACTION.couplage_modif:
                // A coupling keeps its index until it reaches step 4; it is then finalised and the
                // edit ends, otherwise later presses keep building it.
                grapheAction.action = ACTION.couplage;
                if (grapheAction.indice < Constructions.Couplages.Count)
                {
                    if (grapheAction.indice < 0)
                    {
                        Constructions.Couplages.RemoveAt(Constructions.Couplages.Count - 1);
                    }
                    else
                    {
                        if (!Constructions.Couplages[grapheAction.indice].ConstructionComplete)
                        {
                            Constructions.Couplages[grapheAction.indice].incrementeEtape();
                        }
                        if (Constructions.Couplages[grapheAction.indice].Etape == 4)
                        {
                            Constructions.Couplages[grapheAction.indice].Finalise();
                            resetGrapheAction(ACTION.couplage);
                        }
                    }
                }
                break;
            case ACTION.ciseau_modif:
                // Same rules as for slopes and lines, applied to the scissor list.
                if (grapheAction.indice < Constructions.Ciseaus.Count)
                {
                    if (Constructions.Ciseaus[grapheAction.indice].Etape == 1)
                    {
                        Constructions.Ciseaus.RemoveAt(grapheAction.indice);
                    }
                    else if (Constructions.Ciseaus[grapheAction.indice].Etape == 2)
                    {
                        Constructions.Ciseaus[grapheAction.indice].incrementeEtape();
                    }
                }
                resetGrapheAction(ACTION.ciseau);
                break;
            default:
                break;
        }
        return captured;
    }

    /// <summary>
    /// Mouse move: idle actions hit-test the constructions in pixel space to find what lies under
    /// the cursor; *_modif and *_add actions drag or extend the construction at
    /// grapheAction.indice. Always returns true.
    /// </summary>
    public virtual bool ProcessMouseMove(Point valeur, object info)
    {
        bool captured = true;

        Point value = valeur;
        // On an RMN chart with an active cut list, the point is converted through SupprimeListe;
        // the converted value is only used for the RMNGraphe vertical recall label.
        if (this is GrapheRMNViewModel && (this as GrapheRMNViewModel).SupprimeListe.Actif)
        {
            value = (this as GrapheRMNViewModel).SupprimeListe.Convert(valeur);
        }

        switch (grapheAction.action)
        {
            case ACTION.hotPoint_modif:
                {
                    // The point starts as the pixel position; when at least one Y curve exists it
                    // becomes (x, value of the first curve at x), which is also broadcast as a
                    // Point message before the hot point is updated.
                    System.Windows.Point point = GetPoint(AXE.Y, valeur);
                    if (CourbesY.Count() > 0)
                    {
                        double x = valeur.X;
                        double y = CourbesY[0].Extrapole(x);
                        point = new Point(x, y);

                        Messenger.Default.Send(new GenericMessage<System.Windows.Point>(point));
                    }
                    Constructions.UpdateHotPoint(point);
                }
                break;
            case ACTION.rappelVert:
                // in order to change the cursor (drag hand)
                {
                    // Hover updates the index only when the hit differs from oldIndice, so the
                    // press that follows edits what is under the cursor.
                    int indice = Constructions.hitRappelVert(this, GetPoint(AXE.Y, valeur));
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.rappelVert_modif:
                // The recall label depends on the chart: "SpectreIR" shows
                // SpectrumUtil.GrapheIRToSigma of x with no decimals, "RMNGraphe" shows the
                // negated converted x with two decimals (x = -7.26 gives "7.26"), other charts
                // pass no label.
                if (GrapheIdentifier == "SpectreIR")
                {
                    Constructions.RappelsVert[grapheAction.indice].modifier(valeur,
                        SpectrumUtil.GrapheIRToSigma(valeur.X).ToString("0"));
                }
                else
                    if (GrapheIdentifier == "RMNGraphe")
                {
                    Constructions.RappelsVert[grapheAction.indice].modifier(valeur,((-value.X).ToString("0.00")));
                }
                else
                {
                    Constructions.RappelsVert[grapheAction.indice].modifier(valeur);
                }
                break;
            case ACTION.rappelHoriz:
                // in order to change the cursor (drag hand)
                {
                    int indice = Constructions.hitRappelHoriz(this, GetPoint(AXE.Y, valeur));
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.rappelHoriz_modif:
                // Dragging a recall simply passes each cursor point to the edited recall.
                Constructions.RappelsHoriz[grapheAction.indice].modifier(valeur);
                break;
            case ACTION.rappel:
                // in order to change the cursor (drag hand)
                {
                    int indice = Constructions.hitRappel(this, GetPoint(AXE.Y, valeur));
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.rappel_modif:
                Constructions.Rappels[grapheAction.indice].modifier(valeur);
                break;
            case ACTION.moments:
                {
                    int indice = Constructions.hitMoments(this, GetPoint(AXE.Y, valeur));
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.moments_modif:
                // Each drag step updates the moment with the "Modification" tag and re-announces
                // it as selectedMoment with its index as text.
                Constructions.Moments[grapheAction.indice].modifier(valeur, "Modification");
                // prévien ModelIR
                Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                {
                    Identifier = GrapheIdentifier,
                    Target = GRAPHE_TARGET.selectedMoment,
                    Info = valeur,
                    Message = grapheAction.indice.ToString()
                }));


                break;
            case ACTION.analyseThermique:
                {
                    int indice = Constructions.hitAnalysesThermiques(this, GetPoint(AXE.Y, valeur));
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.analyseThermique_modif:
                Constructions.AnalysesThermiques[grapheAction.indice].modifier(valeur);
                // The thermal analysis drag sends only the X coordinate, with the index as text.
                Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                {
                    Target = GRAPHE_TARGET.selectedAnalyseThermique,
                    Identifier = GrapheIdentifier,
                    Info = valeur.X,
                    Message = grapheAction.indice.ToString()
                }));
                break;
            case ACTION.label:
                {
                    int controlIndice;
                    // Label hit tests also return which part of the label was hit, kept in
                    // indiceControle for the drag.
                    int indice = Constructions.hitLabel(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.label_vide:
            case ACTION.label_modif:
                // The label gets both the data point and its pixel position for the hit part.
                Constructions.Labels[grapheAction.indice].modifier(grapheAction.indiceControle, valeur, GetPoint(AXE.Y, valeur));
                break;
            case ACTION.pente:
                {
                    int controlIndice;
                    int indice = Constructions.hitPente(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.pente_modif:
                // The bounds check covers a slope removed earlier in this drag. Step 1 adds the
                // second point and drops the slope if add refuses it, step 2 moves point 1, later
                // steps move the hovered control point.
                if (grapheAction.indice < Constructions.Pentes.Count)
                {
                    Pente pente = Constructions.Pentes[grapheAction.indice];
                    if (pente.Etape == 1)
                    {
                        if (!pente.add(valeur))
                        {
                            Constructions.Pentes.Remove(pente);
                        }
                    }
                    else if (pente.Etape == 2)
                    {
                        pente.modifier(1, valeur);
                    }
                    else
                    {
                        pente.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.level:
                {
                    // Levels are hit-tested in HardConstructions, and the index is stored on every
                    // move, with no oldIndice check.
                    int indice = HardConstructions.hitLevel(this, GetPoint(AXE.Y, valeur));
                    grapheAction.indice = indice;
                }
                break;
            case ACTION.tangentes:
                {
                    int controlIndice;
                    int indice = Constructions.hitTangentes(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.tangentes_modif:
                // Step 1 adds a point, steps 2 and 3 move control points 1 and 2, and only a
                // complete tangent lets the hovered control point move.
                if (grapheAction.indice < Constructions.Tangentes.Count)
                {
                    Tangente tangente = Constructions.Tangentes[grapheAction.indice];
                    if (tangente.Etape == 1)
                    {
                        tangente.add(valeur);
                    }
                    else if (tangente.Etape == 2)
                    {
                        tangente.modifier(1, valeur);
                    }
                    else if (tangente.Etape == 3)
                    {
                        tangente.modifier(2, valeur);
                    }
                    else if (tangente.ConstructionComplete)
                    {
                        tangente.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.droite:
                {
                    int controlIndice;
                    int indice = Constructions.hitDroite(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.droite_modif:
                // Same step rules as the slope drag, on the line list.
                if (grapheAction.indice < Constructions.Droites.Count)
                {
                    Droite droite = Constructions.Droites[grapheAction.indice];
                    if (droite.Etape == 1)
                    {
                        if (!droite.add(valeur))
                        {
                            Constructions.Droites.Remove(droite);
                        }
                    }
                    else if (droite.Etape == 2)
                    {
                        droite.modifier(1, valeur);
                    }
                    else
                    {
                        droite.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.equationDroite:
                {
                    int controlIndice;
                    int indice = Constructions.hitEquationDroite(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.equationDroite_modif:
                // Same step rules as the slope drag, on the line-equation list.
                if (grapheAction.indice < Constructions.EquationDroites.Count)
                {
                    EquationDroite equationDroite = Constructions.EquationDroites[grapheAction.indice];
                    if (equationDroite.Etape == 1)
                    {
                        if (!equationDroite.add(valeur))
                        {
                            Constructions.EquationDroites.Remove(equationDroite);
                        }
                    }
                    else if (equationDroite.Etape == 2)
                    {
                        equationDroite.modifier(1, valeur);
                    }
                    else
                    {
                        equationDroite.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.curve:
                {
                    int controlIndice;
                    int indice = Constructions.hitCurve(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.curve_add:
            case ACTION.curve_modif:
                if (grapheAction.indice < Constructions.Curves.Count)
                {
                    Curve curve = Constructions.Curves[grapheAction.indice];
                    // While being added, the curve receives the cursor through encours; once
                    // complete, curve_modif moves the hovered control point. An incomplete curve
                    // in curve_modif ignores the move.
                    if (grapheAction.action == ACTION.curve_add)
                    {
                        curve.encours(valeur);
                    }
                    else if (curve.ConstructionComplete)
                    {
                        curve.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.segments:
                {
                    int controlIndice;
                    int indice = Constructions.hitSegments(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.segments_add:
            case ACTION.segments_modif:
                if (grapheAction.indice < Constructions.Segmentss.Count)
                {
                    Segments segments = Constructions.Segmentss[grapheAction.indice];
                    // Same split as for curves: encours while adding, control-point move once
                    // complete.
                    if (grapheAction.action == ACTION.segments_add)
                    {
                        segments.encours(valeur);
                    }
                    else if (segments.ConstructionComplete)
                    {
                        segments.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.droiteHoriz:
                {
                    int controlIndice;
                    int indice = Constructions.hitDroiteHoriz(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.droiteHoriz_modif:
                {
                    // No bounds check here: the index must still point at an existing horizontal
                    // graduation line. Step 1 adds, step 2 moves point 1, later steps move the
                    // hovered control point.
                    DroiteHoriz droiteHoriz = Constructions.DroitesHoriz[grapheAction.indice];
                    if (droiteHoriz.Etape == 1)
                    {
                        droiteHoriz.add(valeur);
                    }
                    else if (droiteHoriz.Etape == 2)
                    {
                        droiteHoriz.modifier(1, valeur);
                    }
                    else
                    {
                        droiteHoriz.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.droiteVert:
                {
                    int controlIndice;
                    int indice = Constructions.hitDroiteVert(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.droiteVert_modif:
                {
                    // Same step rules as the horizontal graduation line, on DroitesVert.
                    DroiteVert droiteVert = Constructions.DroitesVert[grapheAction.indice];
                    if (droiteVert.Etape == 1)
                    {
                        droiteVert.add(valeur);
                    }
                    else if (droiteVert.Etape == 2)
                    {
                        droiteVert.modifier(1, valeur);
                    }
                    else
                    {
                        droiteVert.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.regle:
                {
                    int controlIndice;
                    int indice = Constructions.hitRegle(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.regle_modif:
                {
                    // Same step rules on the ruler list; the index must be valid.
                    Regle regle = Constructions.Regles[grapheAction.indice];
                    if (regle.Etape == 1)
                    {
                        regle.add(valeur);
                    }
                    else if (regle.Etape == 2)
                    {
                        regle.modifier(1, valeur);
                    }
                    else
                    {
                        regle.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.massif_vide:
            case ACTION.massif_modif:
                // Both a new and an existing block are moved by the cursor.
                Constructions.OutilMassifs[grapheAction.indice].modifier(valeur);
                break;
            case ACTION.massif:
                {
                    int controlIndice;
                    int indice = Constructions.hitOutilMassif(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.couplage:
                {
                    int controlIndice;
                    int indice = Constructions.hitCouplages(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.couplage_modif:
                {
                    Couplage couplage = Constructions.Couplages[grapheAction.indice];

                    // Step 1 moves control point 0, step 3 moves control point 1, any other step
                    // moves the hovered control point.
                    if (couplage.Etape == 1)
                    {
                        couplage.modifier(0, valeur);
                    }
                    else if (couplage.Etape == 3)
                    {
                        couplage.modifier(1, valeur);
                    }
                    else
                    {
                        couplage.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            case ACTION.ciseau:
                {
                    int controlIndice;
                    int indice = Constructions.hitCiseaus(this, GetPoint(AXE.Y, valeur), out controlIndice);
                    if (indice != oldIndice)
                    {
                        grapheAction.indice = indice;
                        grapheAction.indiceControle = controlIndice;
                        oldIndice = indice;
                    }
                }
                break;
            case ACTION.ciseau_modif:
                // Same step rules as the slope drag, including dropping a scissor whose add fails
                // at step 1.
                if (grapheAction.indice < Constructions.Ciseaus.Count)
                {
                    Ciseau ciseau = Constructions.Ciseaus[grapheAction.indice];
                    if (ciseau.Etape == 1)
                    {
                        if (!ciseau.add(valeur))
                        {
                            Constructions.Ciseaus.Remove(ciseau);
                        }
                    }
                    else if (ciseau.Etape == 2)
                    {
                        ciseau.modifier(1, valeur);
                    }
                    else
                    {
                        ciseau.modifier(grapheAction.indiceControle, valeur);
                    }
                }
                break;
            default:
                break;
        }
        return captured;
    }

    /// <summary>
    /// Updates the moment at the given index with the supplied values and then asks this chart's
    /// listeners to invalidate the tool; an index outside the list is ignored with no message.
    /// </summary>
    public void UpdateMoment(bool valide, int indice, double min, double max, double n, double n1, double n2, bool flagMolaire,
        string formule1, string formule2, string phase1, string phase2)
    {
        if (indice >= 0 && indice < Constructions.Moments.Count)
        {
            Constructions.Moments[indice].Update(valide, min, max, n, n1, n2, flagMolaire, formule1, formule2, phase1, phase2);

            Messenger.Default.Send(new GenericMessage<GrapheMessage>(
                new GrapheMessage()
                {
                    Identifier = GrapheIdentifier,
                    Cible = GRAPHE_CIBLE.invalidateTool
                }));
        }
    }

    /// <summary>
    /// Restores title and axis settings from a GrapheInfo and then broadcasts a Simulation change;
    /// every assignment goes through the setters, so the usual notifications and messages fire.
    /// </summary>
    public virtual void RecupereGrapheInfo(GrapheInfo grapheInfo)
    {
        Titre = grapheInfo.TitreInfo.Label;

        // Applied after Titre so that the stored visibility wins over the hiding that an empty
        // title triggers.
        FlagShowTitre = grapheInfo.TitreInfo.Visible;
        // axe des abcsisses
        LabelX = grapheInfo.AxeInfoX.Label;
        EchelleX = new EchelleParam(grapheInfo.AxeInfoX.EchelleParam);
        if (EchelleX.Echelle == ECHELLE.IMPOSE)
        {
            // RMN charts keep X negated and swapped: stored bounds 0..10 become Min -10 and Max 0.
            // PrepareGrapheInfo applies the reverse, so a round trip returns 0..10.
            EchelleX.Min = this is GrapheRMNViewModel ? -grapheInfo.AxeInfoX.EchelleParam.Max : grapheInfo.AxeInfoX.EchelleParam.Min;
            EchelleX.Max = this is GrapheRMNViewModel ? -grapheInfo.AxeInfoX.EchelleParam.Min : grapheInfo.AxeInfoX.EchelleParam.Max;
        }

        LabelY = grapheInfo.AxeInfoY.Label;
        EchelleY = new EchelleParam(grapheInfo.AxeInfoY.EchelleParam);
        if (EchelleY.Echelle == ECHELLE.IMPOSE)
        {
            // With an imposed scale, Min and Max are copied again from the info after the
            // EchelleParam is built from it.
            EchelleY.Min = grapheInfo.AxeInfoY.EchelleParam.Min;
            EchelleY.Max = grapheInfo.AxeInfoY.EchelleParam.Max;
        }

        LabelYY = grapheInfo.AxeInfoYY.Label;
        EchelleYY = new EchelleParam(grapheInfo.AxeInfoYY.EchelleParam);
        if (EchelleYY.Echelle == ECHELLE.IMPOSE)
        {
            EchelleYY.Min = grapheInfo.AxeInfoYY.EchelleParam.Min;
            EchelleYY.Max = grapheInfo.AxeInfoYY.EchelleParam.Max;
        }
        RaisePropertyChanged<String>("Simulation", "", "", true);
    }

    /// <summary>
    /// Fills the given GrapheInfo from the current title, labels, quantities and scales; the base
    /// getter calls it on a fresh GrapheInfo, and derived classes can add more.
    /// </summary>
    protected virtual void PrepareGrapheInfo(ref GrapheInfo grapheInfo)
    {
        grapheInfo.TitreInfo.Label = Titre;
        grapheInfo.TitreInfo.Visible = FlagShowTitre;

        // axe des abcsisses
        grapheInfo.AxeInfoX.Label = LabelX;
        grapheInfo.AxeInfoX.Grandeur = GrandeurX;
        // X is written as a new EchelleParam, negated and swapped for RMN charts: Min -10 and Max
        // 0 are stored as 0 and 10.
        EchelleParam echelle = new EchelleParam(EchelleX);
        if (this is GrapheRMNViewModel)
        {
            echelle.Min = -EchelleX.Max;
            echelle.Max = -EchelleX.Min;
        }
        grapheInfo.AxeInfoX.EchelleParam = echelle;

        // A hidden Y axis is written with an empty label and the RIEN quantity; the Y scale object
        // is stored as it is.
        if (FlagShowY)
        {
            grapheInfo.AxeInfoY.Visible = true;
            grapheInfo.AxeInfoY.Label = LabelY;
            grapheInfo.AxeInfoY.Grandeur = GrandeurY;
        }
        else
        {
            grapheInfo.AxeInfoY.Visible = false;
            grapheInfo.AxeInfoY.Label = "";
            grapheInfo.AxeInfoY.Grandeur = global::Simulation.GRANDEUR.RIEN;
        }
        grapheInfo.AxeInfoY.EchelleParam = EchelleY;

        // TRACE and ECHO count as visible; otherwise the YY axis is marked hidden with an empty
        // label and RIEN, and its scale is not written.
        if (typeAxeYY == GRANDEUR_AXE_YY.TRACE || typeAxeYY == GRANDEUR_AXE_YY.ECHO)
        {
            grapheInfo.AxeInfoYY.Visible = true;
            grapheInfo.AxeInfoYY.Label = LabelYY;
            grapheInfo.AxeInfoYY.Grandeur = GrandeurYY;
            grapheInfo.AxeInfoYY.EchelleParam = EchelleYY;
        }
        else
        {
            grapheInfo.AxeInfoYY.Visible = false;
            grapheInfo.AxeInfoYY.Label = "";
            grapheInfo.AxeInfoYY.Grandeur = global::Simulation.GRANDEUR.RIEN;
        }
    }

    /// <summary>
    /// Each read builds a new GrapheInfo; assigning one restores the chart through
    /// RecupereGrapheInfo.
    /// </summary>
    public GrapheInfo GrapheInfo
    {
        get
        {
            GrapheInfo grapheInfo = new GrapheInfo();
            PrepareGrapheInfo(ref grapheInfo);
            return grapheInfo;
        }
        set
        {
            RecupereGrapheInfo(value);
        }
    }

    /// <summary>
    /// Adds entries for the construction under the cursor when the index is valid, then bulk
    /// removal entries per construction kind, then the chart-wide entries. Each tag carries a
    /// command, this chart as owner, and an index, an (index, control index) tuple or null.
    /// </summary>
    public virtual void PrepareContextMenu(ref System.Windows.Controls.ContextMenu contextMenu)
    {
        bool hasText = false;
        bool hasRappel = false;
        bool hasRappelVert = false;
        bool hasRappelHoriz = false;
        bool hasDroite = false;
        bool hasEquationDroite = false;
        bool hasPente = false;
        bool hasRegle = false;
        bool hasTangentes = false;
        bool hasDroiteVert = false;
        bool hasDroiteHoriz = false;
        bool hasCurve = false;
        bool hasSegments = false;
        bool hasMoments = false;
        bool hasAnalyseThermique = false;
        bool hasMassif = false;

        // Per-item entries depend on the action left by the last hover, which also set
        // grapheAction.indice to the hovered construction.
        if (grapheAction.indice >= 0)
        {
            switch (grapheAction.action)
            {
                case ACTION.label:
                case ACTION.label_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Modifier le texte",
                        CONTEXT_MENU_COMMAND.modifier_label, this, grapheAction.indice));
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer le texte",
                        CONTEXT_MENU_COMMAND.supprimer_label, this, grapheAction.indice));
                    hasText = true;
                    break;
                case ACTION.rappel:
                case ACTION.rappel_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel",
                        CONTEXT_MENU_COMMAND.supprimer_rappel, this, grapheAction.indice));
                    hasRappel = true;
                    break;
                case ACTION.rappelVert:
                case ACTION.rappelVert_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel",
                        CONTEXT_MENU_COMMAND.supprimer_rappelVert, this, grapheAction.indice));
                    hasRappelVert = true;
                    break;
                case ACTION.rappelHoriz:
                case ACTION.rappelHoriz_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel",
                        CONTEXT_MENU_COMMAND.supprimer_rappelHoriz, this, grapheAction.indice));
                    hasRappelHoriz = true;
                    break;
                case ACTION.droite:
                case ACTION.droite_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer la droite",
                        CONTEXT_MENU_COMMAND.supprimer_droite, this, grapheAction.indice));
                    hasDroite = true;
                    break;
                case ACTION.equationDroite:
                case ACTION.equationDroite_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer l'équation de droite",
                        CONTEXT_MENU_COMMAND.supprimer_equationDroite, this, grapheAction.indice));
                    hasEquationDroite = true;
                    break;
                case ACTION.pente:
                case ACTION.pente_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer la tangente",
                        CONTEXT_MENU_COMMAND.supprimer_pente, this, grapheAction.indice));
                    hasPente = true;
                    break;
                case ACTION.regle:
                case ACTION.regle_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer la règle",
                        CONTEXT_MENU_COMMAND.supprimer_regle, this, grapheAction.indice));
                    hasDroite = true;
                    break;
                case ACTION.tangentes:
                case ACTION.tangentes_modif:
                    contextMenu.Items.Add(
                        ContextMenuHelp.ContextMenuItem("Supprimer ces tangentes",
                        CONTEXT_MENU_COMMAND.supprimer_tangente, this, grapheAction.indice));
                    hasDroite = true;
                    break;
                case ACTION.droiteHoriz:
                case ACTION.droiteHoriz_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite",
                        CONTEXT_MENU_COMMAND.supprimer_droiteHoriz, this, grapheAction.indice));
                    hasDroiteHoriz = true;
                    break;
                case ACTION.droiteVert:
                case ACTION.droiteVert_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite",
                        CONTEXT_MENU_COMMAND.supprimer_droiteVert, this, grapheAction.indice));
                    hasDroiteVert = true;
                    break;
                case ACTION.moments:
                case ACTION.moments_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le moment chimique",
                        CONTEXT_MENU_COMMAND.supprimer_moment, this, grapheAction.indice));
                    hasMoments = true;
                    break;
                case ACTION.analyseThermique:
                case ACTION.analyseThermique_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'analyse thermique",
                        CONTEXT_MENU_COMMAND.supprimer_analyseThermique, this, grapheAction.indice));
                    hasAnalyseThermique = true;
                    break;
                case ACTION.massif:
                case ACTION.massif_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Modifier le massif",
                        CONTEXT_MENU_COMMAND.modifier_massif, this, grapheAction.indice));
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le massif",
                        CONTEXT_MENU_COMMAND.supprimer_massif, this, grapheAction.indice));
                    hasMassif = true;
                    break;
                case ACTION.curve:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le point",
                CONTEXT_MENU_COMMAND.supprimer_point_courbe, this, new Tuple<int, int>(
                    grapheAction.indice, grapheAction.indiceControle)));
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Insérer un point",
                        CONTEXT_MENU_COMMAND.ajouter_point_courbe, this, new Tuple<int, int>(
                            grapheAction.indice, grapheAction.indiceControle)));
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la courbe",
                        CONTEXT_MENU_COMMAND.supprimer_courbe, this, grapheAction.indice));
                    hasCurve = true;
                    break;
                case ACTION.segments:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le point",
                CONTEXT_MENU_COMMAND.supprimer_point_segments, this, new Tuple<int, int>(
                    grapheAction.indice, grapheAction.indiceControle)));
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Insérer un point",
                        CONTEXT_MENU_COMMAND.ajouter_point_segments, this, new Tuple<int, int>(
                            grapheAction.indice, grapheAction.indiceControle)));
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la ligne",
                        CONTEXT_MENU_COMMAND.supprimer_segments, this, grapheAction.indice));
                    hasSegments = true;
                    break;
                case ACTION.couplage:
                case ACTION.couplage_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'affichage du couplage",
                        CONTEXT_MENU_COMMAND.supprimer_couplage, this, grapheAction.indice));
                    hasRappelVert = true;
                    break;
                case ACTION.ciseau:
                case ACTION.ciseau_modif:
                    contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la coupure sur l'axe",
                        CONTEXT_MENU_COMMAND.supprimer_ciseau, this, grapheAction.indice));
                    hasRappelVert = true;
                    break;
                default:
                    break;
            }
        }


        // A singular bulk entry appears only when the one existing item of that kind is not the
        // one already offered above; with two or more items the plural entry always appears.
        if (Constructions.Labels.Count == 1 && !hasText)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le texte",
                CONTEXT_MENU_COMMAND.supprimer_labels, this, null));
        }
        else if (Constructions.Labels.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les textes",
                CONTEXT_MENU_COMMAND.supprimer_labels, this, null));
        }
        if (Constructions.Rappels.Count == 1 && !hasRappel)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel",
                CONTEXT_MENU_COMMAND.supprimer_rappels, this, null));
        }
        else if (Constructions.Rappels.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les traits de rappel",
                CONTEXT_MENU_COMMAND.supprimer_rappels, this, null));
        }
        if (Constructions.RappelsVert.Count == 1 && !hasRappelVert)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel vertical",
                CONTEXT_MENU_COMMAND.supprimer_rappelsVert, this, null));
        }
        else if (Constructions.RappelsVert.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les traits de rappel vertical",
                CONTEXT_MENU_COMMAND.supprimer_rappelsVert, this, null));
        }
        if (Constructions.RappelsHoriz.Count == 1 && !hasRappelHoriz)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le trait de rappel horizontal",
                CONTEXT_MENU_COMMAND.supprimer_rappelsHoriz, this, null));
        }
        else if (Constructions.RappelsHoriz.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les traits de rappel horizontaux",
                CONTEXT_MENU_COMMAND.supprimer_rappelsHoriz, this, null));
        }
        if (Constructions.Droites.Count == 1 && !hasDroite)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite",
                CONTEXT_MENU_COMMAND.supprimer_droites, this, null));
        }
        else if (Constructions.Droites.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les droites",
                CONTEXT_MENU_COMMAND.supprimer_droites, this, null));
        }
        if (Constructions.EquationDroites.Count == 1 && !hasEquationDroite)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'équation droite",
                CONTEXT_MENU_COMMAND.supprimer_equationDroites, this, null));
        }
        else if (Constructions.EquationDroites.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les équations de droite",
                CONTEXT_MENU_COMMAND.supprimer_equationDroites, this, null));
        }
        if (Constructions.Pentes.Count == 1 && !hasPente)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'équation de droite",
                CONTEXT_MENU_COMMAND.supprimer_pentes, this, null));
        }
        else if (Constructions.Pentes.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les équations de droite",
                CONTEXT_MENU_COMMAND.supprimer_pentes, this, null));
        }
        if (Constructions.Tangentes.Count == 1 && !hasTangentes)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les tangentes",
                CONTEXT_MENU_COMMAND.supprimer_tangentes, this, null));
        }
        else if (Constructions.Tangentes.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les tangentes",
                CONTEXT_MENU_COMMAND.supprimer_tangentes, this, null));
        }
        // From the rulers on, the checks form one else-if chain, so at most one of the remaining
        // bulk removal entries is added, the first matching kind in this order.
        if (Constructions.Regles.Count == 1 && !hasRegle)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la règle",
                CONTEXT_MENU_COMMAND.supprimer_regles, this, null));
        }
        else if (Constructions.Regles.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les règles",
                CONTEXT_MENU_COMMAND.supprimer_regles, this, null));
        }
        else if (Constructions.DroitesHoriz.Count == 1 && !hasDroiteHoriz)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite",
                CONTEXT_MENU_COMMAND.supprimer_droitesHoriz, this, null));
        }
        else if (Constructions.DroitesVert.Count == 1 && !hasDroiteVert)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la droite",
                CONTEXT_MENU_COMMAND.supprimer_droitesVert, this, null));
        }
        else if (Constructions.DroitesHoriz.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les droites",
                CONTEXT_MENU_COMMAND.supprimer_droitesHoriz, this, null));
        }
        else if (Constructions.DroitesVert.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les droites",
                CONTEXT_MENU_COMMAND.supprimer_droitesVert, this, null));
        }
        else if (Constructions.OutilMassifs.Count == 1 && !hasMassif)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le massif",
                CONTEXT_MENU_COMMAND.supprimer_massifs, this, null));
        }
        else if (Constructions.OutilMassifs.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les massifs",
                CONTEXT_MENU_COMMAND.supprimer_massifs, this, null));
        }
        else if (Constructions.Curves.Count == 1 && !hasCurve)
        {
            // The singular curve, polyline, moment and thermal analysis entries pass index 0, so
            // TraiteContextMenu removes the first item of that list.
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la courbe",
                CONTEXT_MENU_COMMAND.supprimer_courbe, this, 0));
        }
        else if (Constructions.Curves.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les courbes",
                CONTEXT_MENU_COMMAND.supprimer_courbes, this, grapheAction.indice));
        }
        else if (Constructions.Segmentss.Count == 1 && !hasSegments)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la ligne brisée",
                CONTEXT_MENU_COMMAND.supprimer_segments, this, 0));
        }
        else if (Constructions.Segmentss.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les lignes brisées",
                CONTEXT_MENU_COMMAND.supprimer_segmentss, this, grapheAction.indice));
        }
        else if (Constructions.Moments.Count == 1 && !hasMoments)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer le moment chimique",
                CONTEXT_MENU_COMMAND.supprimer_moment, this, 0));
        }
        else if (Constructions.Moments.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les moments chimiques",
                CONTEXT_MENU_COMMAND.supprimer_moments, this, grapheAction.indice));
        }
        else if (Constructions.AnalysesThermiques.Count == 1 && !hasAnalyseThermique)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer la courbe d'analyse thermique",
                CONTEXT_MENU_COMMAND.supprimer_analyseThermique, this, 0));
        }
        else if (Constructions.AnalysesThermiques.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les courbes d'analyse thermique",
                CONTEXT_MENU_COMMAND.supprimer_analysesThermiques, this, grapheAction.indice));
        }
        else if (Constructions.Couplages.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer l'affichage des couplages",
                CONTEXT_MENU_COMMAND.supprimer_couplages, this, null));
        }
        else if (Constructions.Ciseaus.Count > 1)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Supprimer les découpes de l'axe",
                CONTEXT_MENU_COMMAND.supprimer_ciseaus, this, null));
        }

        // On an RMN chart with an active cut list, this entry uses supprimer_ciseaus, which the
        // base TraiteContextMenu has no case for, so it returns false there.
        if (this is GrapheRMNViewModel && (this as GrapheRMNViewModel).SupprimeListe.Actif)
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Revenir à l'intégralité du graphe",
                CONTEXT_MENU_COMMAND.supprimer_ciseaus, this, null));
        }

        // A separator is added only when removal entries precede it.
        if (contextMenu.Items.Count > 0)
        {
            contextMenu.Items.Add(new Separator());
        }
        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem(GrapheNB ? "Afficher le graphe en couleur" : "Afficher le graphe en noir et blanc",
            CONTEXT_MENU_COMMAND.graphe_NB, this, null));
        // "SpectreIR" charts get no options dialog entry and no separator after it.
        if (GrapheIdentifier != "SpectreIR")
        {
            contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Options du graphe...",
                CONTEXT_MENU_COMMAND.dlog_graphe, this, null));
            contextMenu.Items.Add(new Separator());
        }
        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Copier le graphe",
            CONTEXT_MENU_COMMAND.copier_graphe, this, null));
        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Image du graphe...", CONTEXT_MENU_COMMAND.enregistrer_graphe, this, null));
        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer le graphe", CONTEXT_MENU_COMMAND.imprimer_graphe, this, null));
        contextMenu.Items.Add(ContextMenuHelp.ContextMenuItem("Ajouter l'image du graphe au porte documents...",
            CONTEXT_MENU_COMMAND.ajouterDoc_graphe, this, null));
    }

    /// <summary>
    /// Runs a context menu command built by PrepareContextMenu; tags owned by another chart return
    /// false untouched. On a handled command it broadcasts a Simulation change and returns true;
    /// unknown commands return false.
    /// </summary>
    public virtual bool TraiteContextMenu(ContextMenuTag tag)
    {
        bool flag = true;
        if (tag.owner != this)
        {
            return false;
        }

        switch (tag.command)
        {
            case CONTEXT_MENU_COMMAND.modifier_label:
                // The index comes from the tag; the current label text is sent so the editor opens
                // with it, and the action returns to idle labels.
                LabelInfo labelInfo = new LabelInfo() { Indice = (int)tag.param, Message = Constructions.Labels[(int)tag.param].Message };
                resetGrapheAction(ACTION.label);
                Messenger.Default.Send(new GenericMessage<LabelInfo>(this, labelInfo));
                break;
            case CONTEXT_MENU_COMMAND.supprimer_label:
                // prepareDelete runs before the label leaves the list, for every label in the bulk
                // case as well.
                Constructions.Labels[(int)tag.param].prepareDelete();
                Constructions.Labels.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_labels:
                foreach (Label label in Constructions.Labels)
                {
                    label.prepareDelete();
                }
                Constructions.Labels.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_rappel:
                // Single removals cast the tag's parameter to int and use it as the list index.
                Constructions.Rappels.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_rappels:
                Constructions.Rappels.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_rappelVert:
                Constructions.RappelsVert.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_rappelsVert:
                Constructions.RappelsVert.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_rappelHoriz:
                Constructions.RappelsHoriz.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_rappelsHoriz:
                Constructions.RappelsHoriz.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_droite:
                Constructions.Droites.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_droites:
                Constructions.Droites.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_equationDroite:
                Constructions.EquationDroites.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_equationDroites:
                Constructions.EquationDroites.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_pente:
                Constructions.Pentes.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_pentes:
                Constructions.Pentes.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_tangente:
                Constructions.Tangentes.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_tangentes:
                Constructions.Tangentes.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_regle:
                Constructions.Regles.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_regles:
                Constructions.Regles.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_droiteHoriz:
                Constructions.DroitesHoriz.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_droitesHoriz:
                Constructions.DroitesHoriz.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_droiteVert:
                Constructions.DroitesVert.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_droitesVert:
                Constructions.DroitesVert.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_moment:
                Constructions.Moments.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_moments:
                Constructions.Moments.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_analyseThermique:
                // The removed index is also announced as suppressionAnalyseThermique, and the bulk
                // case below as suppressionAnalysesThermiques, so listeners can drop their
                // matching data.
                Constructions.AnalysesThermiques.RemoveAt((int)tag.param);
                // prévien ModelIR
                Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                {
                    Target = GRAPHE_TARGET.suppressionAnalyseThermique,
                    Info = (int)tag.param,
                    Identifier = GrapheIdentifier
                }));
                break;
            case CONTEXT_MENU_COMMAND.supprimer_analysesThermiques:
                Constructions.AnalysesThermiques.Clear();
                // prévien ModelIR
                Messenger.Default.Send(new GenericMessage<FromGrapheMessage>(new FromGrapheMessage()
                {
                    Target = GRAPHE_TARGET.suppressionAnalysesThermiques,
                    Identifier = GrapheIdentifier
                }));
                break;
            case CONTEXT_MENU_COMMAND.supprimer_massif:
                Constructions.OutilMassifs.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_massifs:
                Constructions.OutilMassifs.Clear();
                break;
            case CONTEXT_MENU_COMMAND.modifier_massif:
                // Sends the block and its index for editing, as release after a drag does, then
                // returns to the idle block action.
                Messenger.Default.Send(new GenericMessage<OutilMassifInfo>(this, "modif",
                    new OutilMassifInfo((int)tag.param, Constructions.OutilMassifs[(int)tag.param])));
                resetGrapheAction(ACTION.massif);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_courbe:
                Constructions.Curves.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_courbes:
                Constructions.Curves.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_point_courbe:
                {
                    // The tuple holds the curve index and the control point index captured when
                    // the menu was built.
                    Tuple<int, int> point = (Tuple<int, int>)tag.param;
                    Constructions.SupprimerPointCourbe(point.Item1, point.Item2);
                }
                break;
            case CONTEXT_MENU_COMMAND.ajouter_point_courbe:
                {
                    Tuple<int, int> point = (Tuple<int, int>)tag.param;
                    Constructions.AjouterPointCourbe(point.Item1, point.Item2);
                }
                break;
            case CONTEXT_MENU_COMMAND.supprimer_segments:
                Constructions.Segmentss.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_segmentss:
                Constructions.Segmentss.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_point_segments:
                {
                    Tuple<int, int> point = (Tuple<int, int>)tag.param;
                    Constructions.SupprimerPointSegments(point.Item1, point.Item2);
                }
                break;
            case CONTEXT_MENU_COMMAND.ajouter_point_segments:
                {
                    Tuple<int, int> point = (Tuple<int, int>)tag.param;
                    Constructions.AjouterPointSegments(point.Item1, point.Item2);
                }
                break;
            case CONTEXT_MENU_COMMAND.supprimer_couplage:
                Constructions.Couplages.RemoveAt((int)tag.param);
                break;
            case CONTEXT_MENU_COMMAND.supprimer_couplages:
                Constructions.Couplages.Clear();
                break;
            case CONTEXT_MENU_COMMAND.supprimer_ciseau:
                Constructions.Ciseaus.RemoveAt((int)tag.param);
                break;
            default:
                // Unhandled commands, including supprimer_ciseaus in this class, leave flag false
                // so no Simulation change is broadcast.
                flag = false;
                break;
        }

        if (flag)
        {
            // Broadcast with empty old and new values, the same form RecupereGrapheInfo uses after
            // restoring settings.
            RaisePropertyChanged<String>("Simulation", "", "", true);
        }
        return flag;
    }
} // GrapheViewModel

} // EvroZa
