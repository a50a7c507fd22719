using System;
using QuaroRix.Data;

namespace QuaroRix.Helpers
{
    /// <summary>
    /// One entry of a filter list or combo: the shown text, the value it stands for and whether it
    /// is selected. The selection is bindable, so templates follow it.
    /// </summary>
    public class TorreviaFilterObj : BindableBase
    {
        private object _value;
        private string _text;
        private string _hint;
        private bool _isSelected;

        public object Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public string Hint
        {
            get => _hint;
            set => SetProperty(ref _hint, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// The value as a number: ints, doubles, enums and numeric strings convert; anything else
        /// (null included) gives 0.
        /// </summary>
        public int ValueAsInt
        {
            get
            {
                try
                {
                    return Value == null ? 0 : Convert.ToInt32(Value);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        public override string ToString() => Text;
    }
}
