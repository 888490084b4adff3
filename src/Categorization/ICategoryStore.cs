/*
 * Reads and replaces the stored category definitions, each time as a whole enumeration.
 */
using System.Collections.Generic;
using CategoryDefinitions;

namespace Categorization
{
    interface ICategoryStore
    {
        IEnumerable<CategoryDefinition> GetCategories();

        void SetCategories(IEnumerable<CategoryDefinition> categories);
    }
}
