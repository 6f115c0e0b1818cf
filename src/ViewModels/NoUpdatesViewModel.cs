/*
 * Empty model that selects the screen used when the catalog lists no products with updates.
 */
namespace MainApp.ViewModels
{
    class NoUpdatesViewModel
    {
    }
}
