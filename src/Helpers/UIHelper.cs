using System.Windows;
using System.Windows.Media;

namespace WorkplaceAngel.Helpers
{
    public static class UIHelper
    {
        /// <summary>
        /// Walks up the tree one parent at a time and returns the nearest ancestor of type T, or
        /// null at the root.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = child.GetParentObject();

            //we've reached the end of the tree
            if (parentObject == null)
                return null;

            //check if the parent matches the type we're looking for
            var parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return parentObject.TryFindParent<T>();
        }

        public static DependencyObject GetParentObject(this DependencyObject child)
        {
            if (child == null) return null;

            // handle content elements separately
            if (child is ContentElement)
            {
                // Content elements such as text runs have no visual parent, so the content tree is
                // asked first.
                var contentParent = ContentOperations.GetParent((ContentElement)child);
                if (contentParent != null) return contentParent;

                var fce = child as FrameworkContentElement;
                return fce == null ? null : fce.Parent;
            }

            // also try searching for parent in framework elements (such as DockPanel, etc)
            if (child is FrameworkElement)
            {
                var frameworkElement = (FrameworkElement)child;

                // The logical parent is preferred; the visual tree is used only when it is null.
                var parent = frameworkElement.Parent;
                if (parent != null) return parent;
            }

            //if its not a ContentElement/FrameworkElement, rely on VisualTreeHelper
            return VisualTreeHelper.GetParent(child);
        }
    }
}
