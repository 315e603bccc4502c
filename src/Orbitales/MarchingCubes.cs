using System;
using System.Collections.Generic;
using System.Linq;
using JalteNex;
using HelixToolkit.Wpf;
using System.Windows.Media.Media3D;
using System.Windows.Media;


namespace Orbitales
{
    public class MarchingCubes
    {
        private float[] step = new float[] { 1.0F, 1.0F, 1.0F }; // Spacing (x, y, z)
        private float[] initVals = new float[] { 0.0F, 0.0F, 0.0F }; // Intial grid point position
        public bool ComputeNormals;

        private float[] isoLevel;
        private float[] funcVals; // Local contents of points in grid
        private int[] max; // max[0] = dimx, max[1] = dimy, max[2] = dimz 

        private float[] edgeCoords; // Output Linearized (x, y, z) coords of interpolated points
        private float[] edgeNormals; // Output Linearized (x, y, z) components of normalized gradient approximated via central differences
        private float[] edgePrelimNormals; // Linearized (x, y, z) Components of the preliminary, unsmoothed normals
        private int[] elementIndex; // Indexes of each unique pt from edgeCoords 
        private int[] goodElementIndex;
        private List<float> GoodEdgeCoords;
        private List<int> GoodElemArray;


        private int[] edges;
        //
        // Permits the setting/getting of x,y,z increment parameters
        //
        public float[] Increments
        {
            // Returns a copy, so changing the returned array does not change the spacing; set the
            // property again instead.
            get { return new float[] { step[0], step[1], step[2] }; }
            set 
            {
                // Only the first three entries of value are read; a shorter array throws.
                step[0] = value[0];
                step[1] = value[1];
                step[2] = value[2];
            }
        }
        //
        // Permits the setting/getting of initial value parameters
        //
        public float[] InitValues
        {
            // Returns a copy, as Increments does.
            get { return new float[] { initVals[0], initVals[1], initVals[2] }; }
            set
            {
                initVals[0] = value[0];
                initVals[1] = value[1];
                initVals[2] = value[2];
            }
        }
        //
        // Permits the setting/getting of the iso level parameter 
        //
        public float IsoLevel
        {
            get { return isoLevel[0]; }
            set { isoLevel[0] = value; }
        }

        //
        // Class Constructor
        // 
        // Parameter(s): FuncValues -- a 3-d array of floats that describes a grid of coordinates in 3-space.
        //
        public MarchingCubes(float[,, ] FuncValues)
        {
            InitMarchingCubes(FuncValues, null, null, null);

        }
        //
        // Class Constructor
        // 
        // Parameter(s): FuncValues -- a 3-d array of floats that describes a grid of coordinates in 3-space.
        //               CLEdgeCoords -- an array of floats that describes the Linearized (x, y, z) coordinates of the interpolated points through which the iso-surface passes.
        //               CLEdgeNormals -- an array of floats that describes the linearized (x, y, z) coordinates of the normalized gradient of the iso-surface. 
        //                                Used for lighting calculations.
        //               CLElementArrayIndex -- an array of indexed for each unique interpolated point, edgeCoords.
        //
        public MarchingCubes(float[,,] FuncValues, float[] CLEdgeCoords, float[] CLEdgeNormals, int[] CLElementArrayIndex)
        {
            InitMarchingCubes(FuncValues, CLEdgeCoords, CLEdgeNormals, CLElementArrayIndex);
        }

        private void InitMarchingCubes(float[,,] FuncValues, float[] CLEdgeCoords, float[] CLEdgeNormals, int[] CLElementArrayIndex)
        {
            // Set the maximum array sizes
            int max1 = FuncValues.GetLength(0);
            int max2 = FuncValues.GetLength(1);
            int max3 = FuncValues.GetLength(2);
            max = new int[] { max1, max2, max3 };

            // Set an initial value for the iso level
            isoLevel = new float[] { 0.00001327460153387F };

            // Linearize our FuncValues into 1D arrays.
            funcVals = new float[max1 * max2 * max3];
            SetFuncVals(FuncValues);

            // Allocate memory for our edge index arrays.
            edgeCoords = new float[9 * max1* max2* max3];
            if (CLEdgeCoords != null) { edgeCoords = CLEdgeCoords; }
            // 12 edges per cube, with 3 normal components each.
            edgePrelimNormals = new float[12 * 3 * max1 * max2 * max3];
            edgeNormals = new float[3 * 3 * max1 * max2 * max3]; // Stores our normals
            if(CLEdgeNormals != null) { edgeNormals = CLEdgeNormals; }
            // At most 5 triangles (15 indices) per cube, and a grid of n points per axis has n - 1
            // cubes per axis. Example: a 10x10x10 grid gives 5*3*9*9*9 = 10935 slots.
            elementIndex = new int[5* 3 * (max1 - 1) * (max2 - 1) * (max3 - 1)];
            if (CLElementArrayIndex != null) { elementIndex = CLElementArrayIndex; }

            // One slot per (x, y, z) triple in edgeCoords, all set to -1 to mean "not yet copied".
            // A passed-in CLEdgeCoords sets this length, so it must hold a multiple of three
            // floats.
            edges = new int[edgeCoords.Length / 3];
            for(int j = 0; j < edges.Length; j++) { edges[j] = -1; }

           
        }

        private void SetFuncVals(float[, ,] FuncVals)
        {
            int max1 = FuncVals.GetLength(0);
            int max2 = FuncVals.GetLength(1);
            int max3 = FuncVals.GetLength(2);
            // Rejects a grid whose shape differs from the one the arrays were sized for, so
            // funcVals cannot be overrun.
            if (max[0] != max1 || max[1] != max2 || max[2] != max3) { throw new Exception("Invalid FuncVals dimension"); }
            for (int i = 0; i < max1; i++)
            {
                for (int j = 0; j < max2; j++)
                {
                    for (int k = 0; k < max3; k++)
                    {
                        // Index i + max1*j + max1*max2*k makes x vary fastest, then y, then z;
                        // this layout must match the one the kernel uses to read funcVals.
                        // Example: for a 4x5x6 grid, value [1,2,3] goes to 1 + 4*2 + 20*3 = 69.
                        funcVals[i + max1 * j + max1 * max2 * k] = FuncVals[i, j, k];
                    }
                }
            }

        }
        //
        // Marching cubes main body
        //
        //
        // Function call to calculate the iso-surface from the input func vals.
        // All interpolated points are stored in edgeCoords. Normalized gradients are 
        // computed using the smooth normal kernel, and stored in edgeNormals.
        // 
        //
        public void CalcIsoSurface(float isoLvl)
        {
            // isoLevel is held in a one-element array so it can be passed to the kernel as an
            // array.
            if (isoLvl != isoLevel[0]) { isoLevel[0] = isoLvl; }
            // Finds the crossing point on every edge before polygonizing; both polygonize paths
            // read edgeCoords.
            Kernel.InterpPts(funcVals, isoLevel, ref edgeCoords, initVals, step, max);

            int[] viewDim;
            if (ComputeNormals)
            {
                // Cubes, not points, are walked, so each axis count is one less than the grid
                // size.
                viewDim = new[] { max[0] - 1, max[1] - 1, max[2] - 1 };
                Kernel.Polygonize(funcVals, isoLevel, ref edgeCoords, ref edgePrelimNormals, ref elementIndex, viewDim);
                // Averages the preliminary per-edge normals into edgeNormals; it must run after
                // Polygonize fills edgePrelimNormals.
                Kernel.SmoothNormals(ref edgePrelimNormals, ref edgeNormals, max);
            }
            else
            {
                viewDim = new[] { max[0] - 1, max[1] - 1, max[2] - 1 };
                Kernel.PolygonizeNoNormals(funcVals, isoLevel, ref edgeCoords, ref elementIndex, viewDim, out goodElementIndex);
            }
        }
        //
        // Get flattened edge information 
        // 
        //
        public void GetEdgeInfo(out List<float> EdgeCoords, out List<float> EdgeNormals, out List<int> ElemArray, out List<float> GoodEdgeCoords, out List<int> GoodElemArray)
        {
            // ElemArray, EdgeCoords and EdgeNormals are returned empty; only the capacity comes
            // from the source arrays.
            ElemArray = new List<int>(elementIndex.Count());
            EdgeCoords = new List<float>(edgeCoords.Count());
            EdgeNormals = new List<float>(edgeNormals.Count());
            GoodElemArray = new List<int>(goodElementIndex.Count());
            GoodEdgeCoords = new List<float>();
            List<int> GoodEdgeCoordIndices = new List<int>();
            int ArrPos = 0;
            int GoodEdgeIndex = 0;
            for (int j = 0; j < edges.Length; j++) { edges[j] = -1; }


            // goodElementIndex is only set by CalcIsoSurface with ComputeNormals false, so this
            // loop needs that call first.
            for (int i = 0; i < goodElementIndex.Count(); i += 3)
            {
                // A negative first index marks a triangle slot with no triangle; the loop skips
                // the whole 3-entry group.
                if (goodElementIndex[i] >= 0)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        // If the edge coordinates at the edge pointed to by the element 
                        // array have not been populated
                        if (edges[goodElementIndex[i + k]] == -1)
                        {
                            // ArrPos is a multiple of 3, as each entry in ElemArray points 
                            // to a 3-tuple in edgeCoords
                            ArrPos = 3 * goodElementIndex[i + k];
                            GoodEdgeCoords.Add(edgeCoords[ArrPos]);
                            GoodEdgeCoords.Add(edgeCoords[ArrPos + 1]);
                            GoodEdgeCoords.Add(edgeCoords[ArrPos + 2]);
                            edges[goodElementIndex[i + k]] = GoodEdgeIndex;
                            GoodEdgeCoordIndices.Add(goodElementIndex[i + k]);
                            GoodEdgeIndex++;
                        }
                        GoodElemArray.Add(edges[goodElementIndex[i + k]]);
                    }

                }
            }
        }
        public Point3DCollection Render()
        {
            Point3DCollection pts = new Point3DCollection();

            List<int> elemArray;
            List<float> edgeCoords;
            List<float> edgeNormals;
            List<int> goodElemArray;
            List<float> goodEdgeCoords;
            List<Tuple<Point3D, Point3D>> biPoints = new List<Tuple<Point3D, Point3D>>();
            GetEdgeInfo(out edgeCoords, out edgeNormals, out elemArray, out goodEdgeCoords, out goodElemArray);

            MeshBuilder mb = new MeshBuilder();
            // Each group of three entries in goodElemArray is one triangle, indexing (x, y, z)
            // triples in goodEdgeCoords.
            for (int i = 0; i < goodElemArray.Count(); i += 3)
            {
                int a = goodElemArray[i];
                int b = goodElemArray[i + 1];
                int c = goodElemArray[i + 2];

                double nx1 = goodEdgeCoords[3 * a]; double ny1 = goodEdgeCoords[(3 * a) + 1]; double nz1 = goodEdgeCoords[(3 * a) + 2];
                double nx2 = goodEdgeCoords[3 * b]; double ny2 = goodEdgeCoords[(3 * b) + 1]; double nz2 = goodEdgeCoords[(3 * b) + 2];
                double nx3 = goodEdgeCoords[3 * c]; double ny3 = goodEdgeCoords[(3 * c) + 1]; double nz3 = goodEdgeCoords[(3 * c) + 2];

                Point3D pt1 = new Point3D(nx1, ny1, nz1);
                Point3D pt2 = new Point3D(nx2, ny2, nz2);
                Point3D pt3 = new Point3D(nx3, ny3, nz3);

                pts.Add(pt1); pts.Add(pt2); pts.Add(pt3);

                mb.AddTriangle(pt1, pt2, pt3);
            }

            // The mesh built in mb is not used here; only the flat point list, three points per
            // triangle, is returned.
            return pts;
        }

        public Surface3D Render(SolidColorBrush brush, double alpha)
        {
            Point3DCollection pts = new Point3DCollection();

            List<int> elemArray;
            List<float> edgeCoords;
            List<float> edgeNormals;
            List<int> goodElemArray;
            List<float> goodEdgeCoords;
            List<Tuple<Point3D, Point3D>> biPoints = new List<Tuple<Point3D, Point3D>>();
            GetEdgeInfo(out edgeCoords, out edgeNormals, out elemArray, out goodEdgeCoords, out goodElemArray);

            MeshBuilder mb = new MeshBuilder();
            for (int i = 0; i < goodElemArray.Count(); i += 3)
            {
                int a = goodElemArray[i];
                int b = goodElemArray[i + 1];
                int c = goodElemArray[i + 2];

                double nx1 = goodEdgeCoords[3 * a]; double ny1 = goodEdgeCoords[(3 * a) + 1]; double nz1 = goodEdgeCoords[(3 * a) + 2];
                double nx2 = goodEdgeCoords[3 * b]; double ny2 = goodEdgeCoords[(3 * b) + 1]; double nz2 = goodEdgeCoords[(3 * b) + 2];
                double nx3 = goodEdgeCoords[3 * c]; double ny3 = goodEdgeCoords[(3 * c) + 1]; double nz3 = goodEdgeCoords[(3 * c) + 2];

                Point3D pt1 = new Point3D(nx1, ny1, nz1);
                Point3D pt2 = new Point3D(nx2, ny2, nz2);
                Point3D pt3 = new Point3D(nx3, ny3, nz3);

                pts.Add(pt1); pts.Add(pt2); pts.Add(pt3);

                mb.AddTriangle(pt1, pt2, pt3);
            }

            // alpha sets transparency. Using the same material on the back face keeps the surface
            // visible from inside as well as outside.
            GeometryModel3D Mesh = new GeometryModel3D(mb.ToMesh(false), MaterialHelper.CreateMaterial(brush, null, null, alpha, 0, true));
            Mesh.BackMaterial = Mesh.Material;

            return new Surface3D(Mesh);
    }
        /// <summary>
        /// Stores each segment once, whatever its direction. The endpoints are put in order by X,
        /// then Y, then Z, so (p, q) and (q, p) make the same tuple. A segment with equal endpoints
        /// is not added.
        /// </summary>
        private void addBiPoints(ref List<Tuple<Point3D, Point3D>> biPoints, Point3D pt1, Point3D pt2)
        {
            Tuple<Point3D, Point3D> pt1_pt2 = null;
            if (pt1.X < pt2.X)
            {
                pt1_pt2 = new Tuple<Point3D, Point3D>(pt1, pt2);
            }
            else if (pt1.X == pt2.X)
            {
                if (pt1.Y < pt2.Y)
                {
                    pt1_pt2 = new Tuple<Point3D, Point3D>(pt1, pt2);
                }
                else if (pt1.Y == pt2.Y)
                {
                    if (pt1.Z < pt2.Z)
                    {
                        pt1_pt2 = new Tuple<Point3D, Point3D>(pt1, pt2);
                    }
                    else if(pt1.Z != pt2.Z)
                    {
                        pt1_pt2 = new Tuple<Point3D, Point3D>(pt2, pt1);
                    }
                }
                else
                {
                    pt1_pt2 = new Tuple<Point3D, Point3D>(pt2, pt1);
                }
            }
            else 
            {
                pt1_pt2 = new Tuple<Point3D, Point3D>(pt2, pt1);
            }

            // Contains compares tuples by their values, so an equal segment already present is not
            // added again. The check is a linear scan, so cost grows with the list.
            if (pt1_pt2 != null && !biPoints.Contains(pt1_pt2))
            {
                biPoints.Add(pt1_pt2);
            }

        }
        }
    }
