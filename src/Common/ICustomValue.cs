/*
 * A keyed value that computes its result from the given objects.
 */
using VeldaTec.Framework.Collections;

namespace VeldaTec.Framework.Common
{
    public interface ICustomValue : IKeyValueCollectionItem
    {
        object GetValue(params object[] objects);
    }
}
