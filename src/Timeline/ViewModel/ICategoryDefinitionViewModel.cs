/*
 * Contract for a named rule category with commands to add and delete rules.
 */
using Rules;
using System;
using System.Windows.Input;

namespace Timeline.ViewModel
{
	interface ICategoryDefinitionViewModel
	{
		SafeObservableList<RuleDefinition> Rules { get; }
		String Name { get; set; }
		Boolean IsExpanded { get; set; }
		ICommand AddRuleCommand { get; }
		ICommand DeleteRuleCommand { get; }
	}
}
