/*
 * Event data holding a point and a locked flag, both fixed at construction and exposed read-only.
 */
using System;
using System.Windows;

namespace Composants
{
    public class ClosestPointArgs : EventArgs
    {
        private readonly bool locked;
        /// <summary>
        /// Nothing is validated, and because Point is a struct the stored value is a copy of the
        /// argument.
        /// </summary>
        public ClosestPointArgs(bool locked, Point closestPoint)
        {
            this.locked = locked;
            this.closestPoint = closestPoint;
        }

        public bool Locked
        {
            get { return locked; }
        }

        private readonly Point closestPoint;

        public Point ClosestPoint
        {
            get { return closestPoint; }
        }
    }
}
