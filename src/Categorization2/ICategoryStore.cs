using System.Collections.Generic;
using Categories2;

namespace Categorization2
{
    interface ICategoryStore
    {
        IEnumerable<CategoryDefinition2> GetCategories();

        void SetCategories(IEnumerable<CategoryDefinition2> categories);
    }
}
