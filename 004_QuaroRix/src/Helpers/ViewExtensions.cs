namespace QuaroRix
{
    /// <summary>
    /// Small helpers the templates chain on the views they build.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>Runs the action on the object and returns the object, for chained set-up.</summary>
        public static T Apply<T>(this T obj, Action<T> action)
        {
            action(obj);
            return obj;
        }

        /// <summary>Binds the property to the theme colour binding and returns the view, for chained set-up.</summary>
        public static T ThemeColorExtension<T>(this T view, Binding binding, BindableProperty property) where T : BindableObject
        {
            view.SetBinding(property, binding);
            return view;
        }

        public static void SetIsInAccessibleTree(this BindableObject view, bool value)
        {
            AutomationProperties.SetIsInAccessibleTree(view, value);
        }

        public static void SetSemanticDescription(this BindableObject view, string value)
        {
            SemanticProperties.SetDescription(view, value);
        }
    }
}
