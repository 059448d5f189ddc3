/*
 * Contract for items that expose a settable key object used for lookup.
 */
namespace VeldaTec.Framework.Collections
{
    public interface IKeyValueCollectionItem
    {
        object Key { get; set; }
    }
}
