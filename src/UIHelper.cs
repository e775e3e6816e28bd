using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Prometheus.UIUtility
{
    public static class UIHelper
    {
        /// <summary>
        ///     Проверка, является ли данный элемент (parent) родителем другого элемента (element)
        ///     с учетом связей, возникающих из-за шаблонирования (templateParent)
        /// </summary>
        /// <param name="element">Элемент, для которого необходимо узнать, содержит ли он указанный Parent</param>
        /// <param name="parent">Элемент, с которым будет проведено сравнение</param>
        /// <param name="includeTemplatedParent">Использовать включить связи, созданные из-за шаблонирования</param>
        /// <returns><see langword="True"/> if the element is in the same logical tree, 
        /// otherwise <see langword="False"/>.</returns>
        public static bool IsImplicitParent(this FrameworkElement element, UIElement parent, bool includeTemplatedParent = true)
        {
            // The element itself is never reported as its own parent here, since includeThis is
            // passed as false.
            return element.IsImplicitParent(parent, false, includeTemplatedParent);
        }

        /// <summary>
        ///     Проверка, является ли данный элемент (parent) родителем другого элемента (element)
        ///     с учетом связей, возникающих из-за шаблонирования (templateParent)
        /// </summary>
        /// <param name="element">Элемент, для которого необходимо узнать, содержит ли он указанный Parent</param>
        /// <param name="parent">Элемент, с которым будет проведено сравнение</param>
        /// <param name="includeTemplatedParent">Использовать включить связи, созданные из-за шаблонирования</param>
        /// <param name="includeThis">Если True - тогда сравнение будет произведено с этим элементом</param>
        /// <returns><see langword="True"/> if the element is in the same logical tree,
        /// otherwise <see langword="False"/>.</returns>
        private static bool IsImplicitParent(this FrameworkElement element, UIElement parent, bool includeThis, bool includeTemplatedParent)
        {
            if (parent == null)
            {
                // A null parent throws rather than returning false, at every level of the
                // recursion.
                throw new InvalidOperationException("Агрумент parent не может быть Null");
            }
            if (includeThis && element == parent)
            {
                return true;
            }

            bool result = false;
            if (element.Parent != null)
            {
                // Recursion passes includeThis as true so that an ancestor equal to parent counts
                // as a match; the starting element itself is compared only when the private
                // overload is called with includeThis set.
                result = ((FrameworkElement)element.Parent).IsImplicitParent(parent, true, includeTemplatedParent);
            }


            if (!result)
            {
                // The visual parent is tried only when the logical chain gave no match, so logical
                // ancestors are searched first.
                if (includeTemplatedParent)
                {
                    DependencyObject templateParent = VisualTreeHelper.GetParent(element);
                    if (templateParent != null)
                    {
                        // Once on the visual path, templated links stay enabled for the rest of
                        // the walk whatever the caller passed.
                        result = ((FrameworkElement)templateParent).IsImplicitParent(parent, true, true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     Поиск родителя по логической структуре с возможностью
        ///     использования функций визуальных шаблонов (templateParent)
        /// </summary>
        /// <typeparam name="T">Тип искомого родителя</typeparam>
        /// <param name="element">Элемент, с которого предполагается начать поиск родителя</param>
        /// <returns>Первый (снизу вверх) найденный родительский элемент, или null</returns>
        public static T FindAncestor<T>(this FrameworkElement element) where T : DependencyObject
        {
            // The starting element is never returned, even if it is of type T.
            return element.FindAncestorUpstairs<T>(false, true);
        }

        /// <summary>
        ///     Поиск родителя по логической структуре с возможностью
        ///     использования функций визуальных шаблонов (templateParent)
        /// </summary>
        /// <typeparam name="T">Тип искомого родителя</typeparam>
        /// <param name="element">Элемент, с которого предполагается начать поиск родителя</param>
        /// <param name="useTemplatedParent">Использовать ли поиск родителя по темплейту</param>
        /// <returns>Первый (снизу вверх) найденный родительский элемент, или null</returns>
        public static T FindAncestor<T>(this FrameworkElement element, bool useTemplatedParent) where T : DependencyObject
        {
            return element.FindAncestorUpstairs<T>(false, useTemplatedParent);
        }

        /// <summary>
        ///     Поиск родителя по логической структуре с возможностью
        ///     использования функций визуальных шаблонов (templateParent)
        /// </summary>
        /// <typeparam name="T">Тип искомого родителя</typeparam>
        /// <param name="element">Элемент, с которого предполагается начать поиск родителя</param>
        /// <param name="includeThis">Если True - для поиска, в случае соответствия типов, будет возвращен сам элемент</param>
        /// <param name="useTemplatedParent">Использовать ли поиск родителя по темплейту</param>
        private static T FindAncestorUpstairs<T>(this DependencyObject element, bool includeThis, bool useTemplatedParent) where T : DependencyObject
        {
            if (element == null)
            {
                return null;
            }

            // If we want to include "this", we test whether the current element is a match.
            if (includeThis)
            {
                // We assume that you're comparing classes, and don't want siblings.
                if ((element.GetType() == typeof(T)) || (element.GetType().IsSubclassOf(typeof(T))))
                {
                    return (T)element;
                }
            }

            // Search up through the logical tree looking for a match.
            if (element is FrameworkElement && ((FrameworkElement)element).Parent != null)
            {
                // Logical ancestors are tried before the visual parent, so a logical match wins
                // even if a closer visual match exists.
                T result = FindAncestorUpstairs<T>(((FrameworkElement)element).Parent, true, useTemplatedParent);
                if (result != null)
                {
                    return result;
                }
            }

            // If we weren't able to find anything, then use the templateParent.
            if (useTemplatedParent == false)
            {
                return null;
            }
            // GetParent may return null at the root; the null check at the top of the method then
            // ends the search with null.
            DependencyObject templateParent = VisualTreeHelper.GetParent(element);
            return templateParent.FindAncestorUpstairs<T>(true, true);
        }

        // Загрузка XAML шаблонов из отдельного файла
        private const string DirtyHack = "";

        public static ResourceDictionary LoadVisualResource()
        {
            Uri styleUri = new Uri("/jSLCore.Client.Presentation;component/DefaultSLVisualStyle.xaml", UriKind.Relative);
            return new ResourceDictionary {Source = styleUri};
        }

        /// <summary>
        /// Получает элемент в фокусе, если он является FramworkElement
        /// </summary>
        public static FrameworkElement GetFocusedElement(this Control control)
        {
            // The control argument is not used; the result is whatever element holds focus, or
            // null if it is not a FrameworkElement.
            return FocusManager.GetFocusedElement() as FrameworkElement;
        }

        public static string GetDefaultElementPath(this FrameworkElement element)
        {
            if (element is HyperlinkButton)
            {
                return "Content";
            }
            return null;
        }

        public static Uri CompileResourceString(string relativeUri)
        {
            // DirtyHack is inserted right after the assembly name, so an empty value gives
            // "/jSLCore.Client.Presentation;component/" followed by relativeUri.
            return new Uri(string.Format("/jSLCore.Client.Presentation{0};component/{1}", DirtyHack, relativeUri),
                           UriKind.Relative);
        }

        /// <summary>
        /// Выставляет ошибку
        /// </summary>
        /// <returns><c>True</c> если ошибка создана, <c>False</c> - ошибка очищена</returns>
        public static bool ShowUIError(UIElement element, string errorText)
        {
            bool hasError = !string.IsNullOrEmpty(errorText);
            ToolTipService.SetToolTip(element, hasError ? errorText : null);
            return hasError;
        }
    }
}
