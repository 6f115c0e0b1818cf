/*
 * Immutable heading and sort key shared by the product tiles of one group.
 */
namespace MainApp.ViewModels
{
    class ProductsGroupViewModel
    {
        public ProductsGroupViewModel(string displayName, int sortValue)
        {
            DisplayName = displayName;
            SortValue = sortValue;
        }

        public string DisplayName { get; }

        public int SortValue { get; }
    }
}
