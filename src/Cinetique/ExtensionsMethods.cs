/*
 * Forces a WPF element to render now by synchronously running an empty delegate at Render
 * priority.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Cinetique
{
    public static class ExtensionsMethods
    {
        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }

        private static Action EmptyDelegate = delegate { };
    }
}
