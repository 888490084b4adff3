/*
 * Command that runs a given action. It may run when no predicate was supplied or the predicate
 * accepts the parameter. Handlers of CanExecuteChanged are attached to WPF's
 * CommandManager.RequerySuggested, so availability is checked again whenever that event is raised.
 */
using System;
using System.Windows.Input;

namespace Timeline.ViewModel
{
	/// <summary>
	/// Command that runs an action, where its predicate allows.
	/// </summary>
	class RelayCommand : ICommand
	{
		private readonly Action<object> _execute;
		private readonly Predicate<object> _canExecute;

		public event EventHandler CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }

		public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}
	}
}
