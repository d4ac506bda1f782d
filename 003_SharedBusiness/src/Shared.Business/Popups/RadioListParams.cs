/*
 * Data for a single-choice list popup. Each item carries a model, an integer Key used to match the
 * selection, display text and a Checked flag. The params add a title, the items and a tap handler.
 */
using System.Collections.ObjectModel;

namespace Shared.Business.Popups
{
	public class RadioListItem<T>
	{
		public T Model { get; set; }
		public int Key { get; set; }

		public string Name { get; set; }

		public string Value { get; set; }

		public bool Checked { get; set; }
	}

	/// <summary>
	/// Shorthand with T fixed to int.
	/// </summary>
	public class RadioListItem : RadioListItem<int>
	{
		
	}


	public class RadioListParams<T>
	{
		public string Title { get; set; }

		public ObservableCollection<RadioListItem<T>> DataSource { get; set; }

		public System.Action<RadioListItem<T>> ItemClick { get; set; }

		/// <summary>
		/// Defaults to true, so tapping the background closes the popup unless the caller sets this
		/// to false.
		/// </summary>
		public bool CloseWhenBackgroundIsClicked { get; set; } = true;
	}

	/// <summary>
	/// Shorthand with T fixed to int.
	/// </summary>
	public class RadioListParams : RadioListParams<int>
	{
		
	}
}
