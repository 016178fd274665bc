/*
 * Keeps an Entry's text within MaxLength. Attaching subscribes to TextChanged and detaching
 * unsubscribes, and any change that makes the text longer than the limit is cut back at once.
 */
using Xamarin.Forms;

namespace TelvoNix.Core.Behaviors
{
    /// <summary>
    /// Cuts the entry's text back to MaxLength characters.
    /// </summary>
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(bindable);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting Text raises TextChanged again with the shortened text, which then passes.
            // For example, with MaxLength 5, "abcdefg" becomes "abcde"; with MaxLength left at 0,
            // any text is cut to empty.
            if (e.NewTextValue != null && e.NewTextValue.Length > MaxLength)
                ((Entry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
        }
    }
}
