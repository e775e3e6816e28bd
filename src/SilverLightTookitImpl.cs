using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Prometheus.UIUtility
{
    public static class SilverLightTookitImpl
    {
        /// <summary>
        /// Gets a collection containing the given <see cref="DependencyObject"/> and its ancestors in the
        /// visual tree.
        /// </summary>
        /// <param name="element">The element for which to enumerate its visual ancestors and itself.</param>
        /// <returns>An <see cref="IEnumerable{DependencyObject}"/> containing the visual ancestors and itself.</returns>
        public static IEnumerable<DependencyObject> GetVisualAncestorsAndSelf(this DependencyObject element)
        {
            // The null check sits outside the iterator so a null element throws at the call, not
            // later on the first MoveNext.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return GetVisualAncestorsAndSelfIterator(element);
        }

        /// <summary>
        /// Gets a collection containing the given <see cref="DependencyObject"/> and its ancestors in the
        /// visual tree.
        /// </summary>
        /// <param name="element">The element for which to enumerate its visual ancestors and itself.</param>
        /// <returns>An <see cref="IEnumerable{DependencyObject}"/> containing the visual ancestors and itself.</returns>
        private static IEnumerable<DependencyObject> GetVisualAncestorsAndSelfIterator(DependencyObject element)
        {
            // The sequence starts with the element itself and ends after the visual root, whose
            // parent is null.
            DependencyObject current = element;
            while (current != null)
            {
                yield return current;
                // Each step follows the visual parent only, never the logical Parent.
                current = VisualTreeHelper.GetParent(current);
            }
        }
    }

}
