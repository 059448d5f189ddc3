/*
 * Checks that KeyValueCollection keeps its key lookup in step with its list through every add,
 * insert and removal call. Item is the caller-side type that supplies the key the collection
 * indexes by.
 */
using Xunit;
using VeldaTec.Framework.Collections;

namespace VeldaTec.Framework.Tests
{
    /// <summary>
    /// 调用方实现的集合项
    /// </summary>
    public class Item : IKeyValueCollectionItem
    {
        public Item(object key)
        {
            Key = key;
        }

        public object Key { get; set; }
    }

    public class CollectionsTests
    {
        [Fact]
        public void KeyLookupFollowsEveryChangeOfTheList()
        {
            Item a = new Item("a"), b = new Item("b"), c = new Item("c"), d = new Item("d"), e = new Item("e"), f = new Item("f");
            KeyValueCollection<Item> items = new KeyValueCollection<Item>();
            items.Add(a);
            items.AddRange(new[] { b, c });
            items.Insert(0, d);
            items.InsertRange(1, new[] { e, f });

            // Insert at 0 puts d first, and InsertRange at 1 places e and f after d but before a,
            // b and c.
            Assert.Equal(new[] { d, e, f, a, b, c }, items);
            Assert.Same(e, items["e"]);
            Assert.Same(c, items["c"]);
            // A key that was never added is expected to give null rather than throw.
            Assert.Null(items["x"]);

            Assert.True(items.Remove(a));
            items.RemoveAt(0);
            // After Remove(a) and RemoveAt(0) drops d, the list is e, f, b, c, so this range
            // removes e and f.
            items.RemoveRange(0, 2);

            Assert.Equal(new[] { b, c }, items);
            Assert.Null(items["a"]);
            Assert.Null(items["d"]);
            Assert.Null(items["e"]);
            Assert.Null(items["f"]);
            Assert.Same(b, items["b"]);

            items.RemoveAll(item => item == b);
            Assert.Null(items["b"]);
            // Clear must also empty the lookup, or "c" would still resolve.
            items.Clear();
            Assert.Null(items["c"]);
        }
    }
}
