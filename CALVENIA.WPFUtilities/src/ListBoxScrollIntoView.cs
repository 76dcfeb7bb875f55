using System.Windows;
using System.Windows.Controls;

using Microsoft.Xaml.Behaviors;

namespace CALVENIA.WPFUtilities
{
	/// <summary>
	/// Causes the <see cref="ListBox"/> to scroll to the selected item.
	/// </summary>
	public class ListBoxScrollIntoView: Behavior<ListBox>
    {
		/// <summary>
		/// Invoked after the behavior is attached.
		/// </summary>
		/// <remarks>
		/// Override this to hook up functionality to the <see cref="Behavior{T}.AssociatedObject" />
		/// or other requirements as noted in the class description.
		/// </remarks>
		protected override void OnAttached()
		{
			// Scrolling on visibility change covers a list that became visible while its selected
			// item was out of view.
			base.AssociatedObject.IsVisibleChanged += this.ListBox_IsVisibleChanged;
		}

		private void ListBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

           // ScrollIntoView has no effect while the list is hidden, so it runs only once visible.
           if (this.AssociatedObject.IsVisible)
            {
                this.AssociatedObject.ScrollIntoView(this.AssociatedObject.SelectedItem);
            }
        }

		/// <summary>
		/// Called when [detaching].
		/// </summary>
		protected override void OnDetaching()
		{
			base.AssociatedObject.IsVisibleChanged -= this.ListBox_IsVisibleChanged;
		}
    }
}
