/*
 * Exposes the catalog's application entries as an observable list of version information.
 */
namespace Catalog
{
    interface IAppCatalog
    {
        IObservableList<Versioning.AppInfo> Items { get; }
    }
}
