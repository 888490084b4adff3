/*
 * Holds one menu entry's header, command and check state for binding. A setter raises a property
 * change only when it receives a value different from the current one. Sub-entries sit in a plain
 * list that sends no change notifications.
 */
using System;
using System.Windows.Input;
using Timeline.ViewModel;

namespace Menus
{
	/// <summary>
	/// One entry of the main menu, with its sub-items.
	/// </summary>
	class MenuItemViewModel : BasePropertyChanged, IMenuItemViewModel
	{
		private String _header;
		private ICommand _command;
		private Boolean _isCheckable;
		private Boolean _isChecked;

		/// <summary>
		/// String inequality compares by value, so setting an equal header raises nothing.
		/// </summary>
		public String Header { get { return _header; } set { if (_header != value) { _header = value; OnPropertyChanged("Header"); } } }
		public ICommand Command { get { return _command; } set { if (_command != value) { _command = value; OnPropertyChanged("Command"); } } }
		public Boolean IsCheckable { get { return _isCheckable; } set { if (_isCheckable != value) { _isCheckable = value; OnPropertyChanged("IsCheckable"); } } }
		public Boolean IsChecked { get { return _isChecked; } set { if (_isChecked != value) { _isChecked = value; OnPropertyChanged("IsChecked"); } } }
		public List<IMenuItemViewModel> Items { get; } = new List<IMenuItemViewModel>();
	}
}
