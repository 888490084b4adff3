/*
 * Holds a named category with an editable list of rule definitions, and exposes lazily created
 * commands that add a blank rule or remove a given one. Property changes that the notifier reports
 * for the rule list are re-raised through RulePropertyChanged with the original sender. Listeners
 * can therefore follow edits inside rules without subscribing to each rule themselves.
 */
using Rules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Timeline.ViewModel;

namespace CategoryDefinitions
{
	internal class CategoryDefinition : BasePropertyChanged, ICategoryDefinitionViewModel
	{
		private String _name;
		private Boolean _isExpanded;
		private ICommand _addRuleCommand;
		private ICommand _deleteRuleCommand;
		private readonly PropertyChangeNotifier _rulesNotifier;

		public SafeObservableList<RuleDefinition> Rules { get; private set; }
		public String Name { get { return _name; } set { if (_name != value) { _name = value; OnPropertyChanged("Name"); } } }
		public Boolean IsExpanded { get { return _isExpanded; } set { if (_isExpanded != value) { _isExpanded = value; OnPropertyChanged("IsExpanded"); } } }
		public ICommand AddRuleCommand { get { if (_addRuleCommand == null) _addRuleCommand = new RelayCommand(obj => AddRule()); return _addRuleCommand; } }
		/// <summary>
		/// A command parameter that is not a RuleDefinition reaches RemoveRule as null.
		/// </summary>
		public ICommand DeleteRuleCommand { get { if (_deleteRuleCommand == null) _deleteRuleCommand = new RelayCommand(obj => RemoveRule(obj as RuleDefinition)); return _deleteRuleCommand; } }

		/// <summary>
		/// With no arguments, the category starts with an empty rule list.
		/// </summary>
		public CategoryDefinition(params RuleDefinition[] rules)
		{
			Rules = new SafeObservableList<RuleDefinition>(rules);
			_rulesNotifier = new PropertyChangeNotifier(Rules, Rules_PropertyChanged);
		}

		public void AddRule()
		{
			Rules.Add(new RuleDefinition());
		}

		public void RemoveRule(RuleDefinition rule)
		{
			Rules.Remove(rule);
		}

		private void Rules_PropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			this.OnRulePropertyChanged(sender, e);
		}
		public event EventHandler<PropertyChangedEventArgs> RulePropertyChanged;
		protected virtual void OnRulePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copying the delegate first means a handler removed after the null check is never
			// invoked as null.
			var handler = RulePropertyChanged;
			if (handler != null)
				handler(sender, e);
		}
	}
}
