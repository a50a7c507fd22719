using System;

namespace QuaroRix
{
    /// <summary>
    /// Label mit automatischer AccessbilityTree Zuordnung
    /// </summary>
    public class BadgeLabel : TextLabel
    {

        /// <summary>
        /// A plain field; it is not changed here and is not a bindable property.
        /// </summary>
        public int Value = 0;

        public BadgeLabel() : base()
        {
        }

        /// <summary>
        /// Raises ValueRaisedChanged with this label as sender; nothing happens without a
        /// subscriber.
        /// </summary>
        public void RaiseValue()
        {
            // Event auslösen

            OnValueRaisedChanged(this, EventArgs.Empty);
        }
    
        public event ValueRaisedDelegate ValueRaisedChanged;
        public delegate void ValueRaisedDelegate(object sender, EventArgs e);
        protected void OnValueRaisedChanged(object sender, EventArgs e)
        {
            // Rufe Event auf sofern abonniert wurde
            if (ValueRaisedChanged != null)
            {
                ValueRaisedChanged(sender, e);
            }

        }
    }
}
