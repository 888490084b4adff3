/*
 * Tests category definitions end to end. A fresh data folder shows the shipped categories, and
 * rule edits saved through the definition source return after a restart. A category passes on
 * property changes only from rules it still holds.
 */
using System.Collections.Generic;
using System.Linq;
using CategoryDefinitions;
using Rules;
using Timeline.Model;
using Timeline.ViewModel;
using Xunit;

namespace Chronographer.Tests
{
    public class CategoryTests
    {
        [Fact]
        public void FirstStartListsTheShippedCategories()
        {
            using (var program = Program.Start(Program.NewFolder()))
            {
                var categories = program.Get<ICategoryDefinitionListViewModel>().Items;
                // A new folder has no user file, so these names come from the shipped
                // Categories.xml.
                Assert.Equal(new[] { "Working", "Relaxing" }, categories.Select(category => category.Name));
                Assert.All(categories, category => Assert.Empty(category.Rules));
            }
        }

        [Fact]
        public void EditedRulesAreKeptForTheNextStart()
        {
            var folder = Program.NewFolder();
            using (var program = Program.Start(folder))
            {
                var working = program.Get<ICategoryDefinitionListViewModel>().Items[0];
                working.Name = "Work";
                // Two rules are added and the second deleted, so only the edited first rule should
                // be saved.
                working.AddRuleCommand.Execute(null);
                working.AddRuleCommand.Execute(null);
                var rule = working.Rules[0];
                rule.Effect = RuleEffect.Exclude;
                rule.Comparison = ComparisonType.EndsWith;
                rule.Target = RuleTarget.WindowTitle;
                rule.TestValue = ".cs";
                working.DeleteRuleCommand.Execute(working.Rules[1]);
                // Saved directly, as App does when the process exits.
                program.Get<CategoryDefinitions.ICategoryDefinitionSource>().SaveDefinitions();
            }
            using (var program = Program.Start(folder))
            {
                var categories = program.Get<ICategoryDefinitionListViewModel>().Items;
                Assert.Equal(new[] { "Work", "Relaxing" }, categories.Select(category => category.Name));
                // Assert.Single also proves the deleted rule was not written.
                var rule = Assert.Single(categories[0].Rules);
                Assert.Equal((RuleEffect.Exclude, ComparisonType.EndsWith, RuleTarget.WindowTitle, ".cs"), (rule.Effect, rule.Comparison, rule.Target, rule.TestValue));
            }
        }

        [Fact]
        public void RuleChangesArePassedOnWhileTheRuleBelongsToTheCategory()
        {
            // The category starts with one default rule.
            var category = new CategoryDefinition(new RuleDefinition());
            var changes = new List<string>();
            category.RulePropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            var first = category.Rules[0];

            first.TestValue = "a";
            category.AddRule();
            category.Rules[1].Target = RuleTarget.WindowTitle;
            // After removal, the first rule's change to "b" must not reach the category, so only
            // the two changes made while the rules belonged to it are recorded.
            category.RemoveRule(first);
            first.TestValue = "b";

            Assert.Equal(new[] { "TestValue", "Target" }, changes);
        }
    }
}
