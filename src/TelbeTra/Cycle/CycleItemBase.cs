/*
 * Holds an item's position, size and a string, starting as a 100 by 100 box at the origin with an
 * empty string, or taken from arguments or copied from another item.
 */
namespace TelbeTra.Cycle
{
    public abstract class CycleItemBase
    {
        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public string Cache { get; set; }

        public CycleItemBase()
        {
            Top = 0.0;
            Left = 0.0;
            Width = 100.0;
            Height = 100.0;
            Cache = "";
        }

        /// <summary>
        /// Arguments come left before top, unlike the property order.
        /// </summary>
        public CycleItemBase(double left, double top, double width = 100.0, double height = 100.0, string cache = "")
        {
            Top = top;
            Left = left;
            Width = width;
            Height = height;
            Cache = cache;
        }

        /// <summary>
        /// A null other throws NullReferenceException.
        /// </summary>
        public CycleItemBase(CycleItemBase other)
        {
            Top = other.Top;
            Left = other.Left;
            Width = other.Width;
            Height = other.Height;
            Cache = other.Cache;
        }
    }
}
