// Stand-in for the third-party checkable combo box's list wrapper (not the original code):
// wraps each item of a list with a display name and a checked flag.
using System.Collections.Generic;

namespace PresentationControls
{
    public class ObjectSelectionWrapper<T>
    {
        public T Item { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }

    public class ListSelectionWrapper<T> : List<ObjectSelectionWrapper<T>>
    {
        public ListSelectionWrapper(IEnumerable<T> source, string displayNameProperty)
        {
            foreach (T item in source)
            {
                object name = typeof(T).GetProperty(displayNameProperty).GetValue(item, null);
                this.Add(new ObjectSelectionWrapper<T> { Item = item, Name = name == null ? "" : name.ToString() });
            }
        }

        /// <summary>
        /// The names of the checked items joined by " &amp; ".
        /// </summary>
        public string NameConcatenated
        {
            get
            {
                List<string> names = new List<string>();
                foreach (ObjectSelectionWrapper<T> wrapper in this)
                {
                    if (wrapper.Selected)
                    {
                        names.Add(wrapper.Name);
                    }
                }
                return string.Join(" & ", names.ToArray());
            }
        }
    }
}
