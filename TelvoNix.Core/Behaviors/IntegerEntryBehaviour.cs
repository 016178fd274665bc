/*
 * Lets an Entry hold digits only, by putting back the previous text whenever a change brings in
 * any other character.
 */
using System.Linq;
using Xamarin.Forms;

namespace TelvoNix.Core.Behaviors
{
    /// <summary>
    /// Refuses a change that puts anything but digits into the entry.
    /// </summary>
    public class IntegerEntryBehaviour : Behavior<Entry>
    {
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
            // An empty text passes, because All is true when there are no characters. Typing "12a"
            // reverts to "12", and that revert raises TextChanged again but passes the check.
            // char.IsDigit also accepts decimal digits from other scripts.
            if (e.NewTextValue != null && !e.NewTextValue.All(char.IsDigit))
                ((Entry)sender).Text = e.OldTextValue;
        }
    }
}
