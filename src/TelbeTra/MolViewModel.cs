/*
 * Holds the view model behind a molecule view: an observable list of 3D visuals for the viewport,
 * plus Info, Charge and Metal text with change notifications. After Clear, the list begins with a
 * DefaultLights entry, and the Add methods put one in first if the list is empty. Removal methods
 * copy the list, clear it and re-add the visuals to keep, so the order of the kept items is
 * preserved. Axes and the three reference planes are shown or hidden through flags: showing adds
 * new visuals, and hiding removes them by type and by label text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

using HelixToolkit.Wpf;

using GalaSoft.MvvmLight.Messaging;

using TelbeTra.Representation3D;
using Orbitales;

namespace TelbeTra
{
    public class MolViewModel : ViewModelBase
    {
        private string info;
        public  ObservableCollection<Visual3D> Objects { get; set; }
        private string charge;
        private string metal;
        public string MolIdentifier { get; set; }

        public MolViewModel(string molIdentifier)
        {
            MolIdentifier = molIdentifier;
            // Objects must exist before Clear runs, because Clear empties the collection and then
            // adds the default lights to it.
            Objects = new ObservableCollection<Visual3D>();
            Clear();
            // The fields are set directly, so no Charge or Metal change notification is raised
            // during construction.
            charge = "";
            metal = "";
        }

        public string Info
        {
            get { return info; }
            set
            {
                if (info != value)
                {
                    info = value;
                    RaisePropertyChanged("Info");
                }
            }
        }

        // Methods

        public void Clear()
        {
            // Clearing raises a Reset notification, and adding the lights then raises an Add, so
            // the bound viewport rebuilds with lighting only.
            Objects.Clear();
            Objects.Add(new DefaultLights());
        }

        public void ClearHuckel()
        {
            // Iterates a snapshot because items cannot be removed from an ObservableCollection
            // while it is being enumerated. Every LobeP visual is dropped and the rest are
            // re-added in order.
            ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
            Objects.Clear();
            foreach (Visual3D _visu3D in newColl)
            {
                if ((_visu3D is LobeP)) continue;
                Objects.Add(_visu3D);
            }
        }
        public void ClearSurface()
        {
            ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
            Objects.Clear();
            foreach (Visual3D _visu3D in newColl)
            {
                if ((_visu3D is Surface3D)) continue;
                Objects.Add(_visu3D);
            }
        }

        public void ClearSurface(int tag)
        {
            ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
            Objects.Clear();
            foreach (Visual3D _visu3D in newColl)
            {
                // Only Surface3D visuals whose Tag equals the argument are dropped. Surfaces with
                // other tags stay.
                if (_visu3D is Surface3D && ((Surface3D)_visu3D).Tag == tag) continue;
                Objects.Add(_visu3D);
            }
        }

        public void AddUIElement3D(UIElement3D elem)
        {
            // Lights are added only when the list is completely empty, so calling this after Clear
            // does not add a second DefaultLights.
            if(Objects.Count()==0) Objects.Add(new DefaultLights());
            Objects.Add(elem);

        }

        public void AddUIElement3D(List<UIElement3D> elems)
        {
            if (Objects.Count() == 0) Objects.Add(new DefaultLights());
            foreach (UIElement3D elem in elems)
            {
                Objects.Add(elem);
            }
        }

        public void AfficheAxes(bool affiche, double dim)
        {
            if (affiche)
            {
                // Each call with true adds another set of three arrows without checking for
                // existing ones. A call with false removes every ADAxeArrow at once.
                ADAxeArrow _xAxis = new ADAxeArrow("X", new Point3D(0, 0, 0), new Vector3D(1, 0, 0), 1.1 * dim, -dim, Colors.Red);
                Objects.Add(_xAxis);
                ADAxeArrow _yAxis = new ADAxeArrow("Y", new Point3D(0, 0, 0), new Vector3D(0, 1, 0), 1.1 * dim, -dim, Colors.Green);
                Objects.Add(_yAxis);
                ADAxeArrow _zAxis = new ADAxeArrow("Z", new Point3D(0, 0, 0), new Vector3D(0, 0, 1), 1.1 * dim, -dim, Colors.Blue);
                Objects.Add(_zAxis);
            }
            else
            {
                ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
                Objects.Clear();
                foreach (Visual3D _visu3D in newColl)
                {
                    if ((_visu3D is ADAxeArrow)) continue;
                    Objects.Add(_visu3D);
                }
            }
        }
        public void AffichePlan(ADPlan plan)
        {
            Objects.Add(plan);
        }
        public void AffichePlanXY(bool affiche, double dim)
        {
            if (affiche)
            {
                // The plane is a square of side 2·dim with normal Z and a mostly transparent red
                // fill (alpha 40). Its label sits near one corner at (0.9·dim, 0.9·dim, 0).
                ADPlan planXY = new ADPlan("xy",new Point3D(0, 0, 0), new Vector3D(0, 0, 1),new Vector3D(1,0,0), 2 * dim, 2 * dim, Color.FromArgb(40, 255, 0, 0));
                Objects.Add(planXY);
                TextVisual3D text3d = new TextVisual3D();
                text3d.Text = "xy";
                text3d.Position = new Point3D(0.9 * dim,0.9 * dim,0);
                text3d.TextDirection = new Vector3D(1, 0, 0);
                text3d.UpDirection = new Vector3D(0, 1, 0);
                text3d.IsDoubleSided = true;
                text3d.Background = new SolidColorBrush(Colors.Transparent);
                text3d.FontSize = 14;
                text3d.Height = 0.4;
                Objects.Add(text3d);
            }
            else
            {
                ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
                Objects.Clear();
                foreach (Visual3D _visu3D in newColl)
                {
                    // Hiding matches planes by Label and texts by Text, so any TextVisual3D
                    // reading "xy" is also removed, whatever added it. Other planes and labels are
                    // kept.
                    if (_visu3D is ADPlan) { if (((ADPlan)_visu3D).Label != "xy") Objects.Add(_visu3D); continue; }
                    if (_visu3D is TextVisual3D) { if (((TextVisual3D)_visu3D).Text != "xy") Objects.Add(_visu3D); continue; }
                    Objects.Add(_visu3D);
                }
            }
        }
        public void AffichePlanXZ(bool affiche, double dim)
        {
            if (affiche)
            {
                // The same square layout as the XY plane, but with normal Y and a green fill. The
                // label lies in the XZ plane, with Z as its up direction.
                ADPlan planXZ = new ADPlan("xz",new Point3D(0, 0, 0), new Vector3D(0, 1, 0), new Vector3D(1, 0, 0), 2 * dim, 2 * dim, Color.FromArgb(40, 0, 255, 0));
                Objects.Add(planXZ);

                TextVisual3D text3d = new TextVisual3D();
                text3d.Text = "xz";
                text3d.Position = new Point3D(0.9 * dim,0, 0.9 * dim);
                text3d.TextDirection = new Vector3D(1, 0, 0);
                text3d.UpDirection = new Vector3D(0, 0, 1);
                text3d.IsDoubleSided = true;
                text3d.Background = new SolidColorBrush(Colors.Transparent);
                text3d.FontSize = 14;
                text3d.Height = 0.4;
                Objects.Add(text3d);
            }
            else
            {
                ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
                Objects.Clear();
                foreach (Visual3D _visu3D in newColl)
                {
                    if (_visu3D is ADPlan) { if (((ADPlan)_visu3D).Label != "xz") Objects.Add(_visu3D); continue; }
                    if (_visu3D is TextVisual3D) { if (((TextVisual3D)_visu3D).Text != "xz") Objects.Add(_visu3D); continue; }
                    Objects.Add(_visu3D);
                }
            }
        }
        public void AffichePlanYZ(bool affiche, double dim)
        {
            if (affiche)
            {
                // Normal X with a blue fill. The alpha is 80, twice that of the other two planes.
                ADPlan planYZ = new ADPlan("yz",new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), 2 * dim, 2 * dim, Color.FromArgb(80, 0, 0, 255));
                Objects.Add(planYZ);

                TextVisual3D text3d = new TextVisual3D();
                text3d.Text = "yz";
                text3d.Position = new Point3D(0,0.9 * dim, 0.9 * dim);
                text3d.TextDirection = new Vector3D(0, 1, 0);
                text3d.UpDirection = new Vector3D(0, 0, 1);
                text3d.IsDoubleSided = true;
                text3d.Background = new SolidColorBrush(Colors.Transparent);
                text3d.FontSize = 14;
                text3d.Height = 0.4;
                Objects.Add(text3d);
            }
            else
            {
                ObservableCollection<Visual3D> newColl = new ObservableCollection<Visual3D>(Objects);
                Objects.Clear();
                foreach (Visual3D _visu3D in newColl)
                {
                    if (_visu3D is ADPlan) { if (((ADPlan)_visu3D).Label != "yz") Objects.Add(_visu3D); continue; }
                    if (_visu3D is TextVisual3D) { if (((TextVisual3D)_visu3D).Text != "yz") Objects.Add(_visu3D); continue; }
                    Objects.Add(_visu3D);
                }
            }
        }

        public void SetMetal(string metal)
        {
            // An empty name clears the display. Otherwise the name is prefixed, for example "Fe"
            // becomes "Métal : Fe".
            Metal = (metal == "" ? "" : "Métal : " + metal);
        }

        public void SetCharge(int charge)
        {
            // Zero gives an empty string. Otherwise the sign and the magnitude are written
            // separately, so -2 gives "Charge : - 2" and 3 gives "Charge : 3".
            Charge = (charge == 0 ? "" : "Charge : " + (charge < 0 ? "- " : "") + Math.Abs(charge).ToString());
        }

        public string Charge
        {
            get { return charge; }
            // Unlike Info, this setter raises PropertyChanged even when the value is unchanged.
            set
            {
                    this.charge = value;
                    RaisePropertyChanged("Charge");
            }
        }

        public string Metal
        {
            get { return metal; }
            set
            {
                this.metal = value; RaisePropertyChanged("Metal");
            }
        }

    }
}
