/*
 * An image that carries an arbitrary Tag object and an AltText property; assigning AltText through
 * the property also sets it as the semantic description and includes the image in the
 * accessibility tree only while the text is non-null.
 */
using Microsoft.Maui.Controls;

namespace QuaroRix.BelraZo
{
    public class TaggedImage : Image
    {
        public object Tag { get; set; }

        public static readonly BindableProperty AltTextProperty = BindableProperty.Create(
            propertyName: nameof(AltText),
            returnType: typeof(string),
            declaringType: typeof(TaggedImage),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Can be used to enable accesibility Voice Assistant (like Talkback)
        /// </summary>
        public string AltText
        {
            get => (string)GetValue(AltTextProperty);
            set
            {
                SetValue(AltTextProperty, value);
                // Only this CLR setter does this; a value set by a binding or SetValue skips the
                // accessibility updates.
                if (value == null)
                {
                    AutomationProperties.SetIsInAccessibleTree(this, false);
                }
                else
                {
                    AutomationProperties.SetIsInAccessibleTree(this, true);
                }
                SemanticProperties.SetDescription(this, value);
            }
        }
    }
}
