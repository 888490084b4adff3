/*
 * Reads and writes category definitions as XML. Each Category element has a Name attribute and
 * Rule children with Effect, Comparison, Target and TestValue attributes. Reading prefers the
 * user's file in the data folder and falls back to the file beside the executable. Writing always
 * goes to the user's file, so after the first save the shipped copy is no longer read.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CategoryDefinitions;
using Rules;
using Timeline.Model;
using Versioning;

namespace Categorization
{
    /// <summary>
    /// The category definitions, kept in Categories.xml in the data folder;
    /// the Categories.xml shipped beside the program is read while the user has none.
    /// </summary>
    [Export(typeof(ICategoryStore))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class CategoryRepository : ICategoryStore
    {
        private const string FileName = "Categories.xml";
        private readonly string path;

        [ImportingConstructor]
        public CategoryRepository([Import] IVersionInfo dataFolder)
        {
            path = Path.Combine(dataFolder.GetLocalDataPath(), FileName);
        }

        public IEnumerable<CategoryDefinition> GetCategories()
        {
            // While the data folder has no file yet, the copy next to the running assembly is
            // loaded; if neither exists, XElement.Load throws.
            var file = File.Exists(path) ? path : Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), FileName);
            // Enum.Parse throws when a rule lacks an enum attribute or names an unknown value,
            // while a missing Name or TestValue becomes null; ToList parses everything here
            // instead of when the caller enumerates.
            return XElement.Load(file).Elements("Category").Select(category =>
                new CategoryDefinition(category.Elements("Rule").Select(rule => new RuleDefinition
                {
                    Effect = (RuleEffect)Enum.Parse(typeof(RuleEffect), (string)rule.Attribute("Effect")),
                    Comparison = (ComparisonType)Enum.Parse(typeof(ComparisonType), (string)rule.Attribute("Comparison")),
                    Target = (RuleTarget)Enum.Parse(typeof(RuleTarget), (string)rule.Attribute("Target")),
                    TestValue = (string)rule.Attribute("TestValue")
                }).ToArray()) { Name = (string)category.Attribute("Name") }).ToList();
        }

        public void SetCategories(IEnumerable<CategoryDefinition> categories)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Null names and test values are written as empty attributes, so they read back as
            // empty strings rather than null.
            new XElement("Categories", categories.Select(category =>
                new XElement("Category", new XAttribute("Name", category.Name ?? string.Empty), category.Rules.Select(rule =>
                    new XElement("Rule",
                        new XAttribute("Effect", rule.Effect),
                        new XAttribute("Comparison", rule.Comparison),
                        new XAttribute("Target", rule.Target),
                        new XAttribute("TestValue", rule.TestValue ?? string.Empty)))))).Save(path);
        }
    }
}
