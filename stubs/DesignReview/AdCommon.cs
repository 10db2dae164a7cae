// Stand-in for the Design Review viewer's AdCommon interop types (ActiveX; cannot be had here):
// the enums and collections the viewer controller uses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AdCommon
{
    public enum ADCOMMANDEX_ARGS
    {
        ADCMDEX_ARGS_NONE = 0
    }

    public enum ADOBJECTS_TYPE
    {
        ADOT_SELECTED = 0,
        ADOT_ALLNONSELECTED = 1
    }

    /// <summary>
    /// A collection of items that have names; names are read by a 1-based index.
    /// </summary>
    public interface IAdCollection : IEnumerable
    {
        string get_ItemName(int index);
    }

    public interface IAdUserCollection : IAdCollection
    {
    }

    /// <summary>
    /// A collection the caller fills; the stand-in viewer also hands out its commands and object
    /// sets as these. An object is named by its id.
    /// </summary>
    public class CAdUserCollectionClass : IAdUserCollection
    {
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();

        public void AddItem(object item)
        {
            this.AddItem((item as ECompositeViewer.IAdObject2)?.Id, item);
        }

        public string get_ItemName(int index)
        {
            return this.items[index - 1].Key;
        }

        public IEnumerator GetEnumerator()
        {
            return this.items.Select(item => item.Value).GetEnumerator();
        }

        internal void AddItem(string name, object item)
        {
            this.items.Add(new KeyValuePair<string, object>(name, item));
        }

        internal object Find(string name)
        {
            return this.items.FirstOrDefault(item => item.Key == name).Value;
        }
    }
}
