using System;

namespace DynamicArrayNamespace
{
    /// <summary>
    /// A live view on one position of a DynamicArray: reading gives the text there, lower marks
    /// included, and writing goes straight into the array.
    /// </summary>
    public class DynamicArrayElement
    {
        private readonly DynamicArray _array;
        private readonly int[] _position;

        public DynamicArrayElement(DynamicArray array, params int[] position)
        {
            _array = array;
            _position = DynamicArray.Trim(position);
        }

        public string StringValue
        {
            get => DynamicArray.Extract(_array.StringValue, _position, 0);
            set => _array.StringValue = DynamicArray.Change(_array.StringValue, _position, 0, value ?? "", DynamicArray.ChangeKind.Replace);
        }

        /// <summary>The number of items one level down, 0 when the element is empty.</summary>
        public int count => DynamicArray.CountItems(StringValue, _position.Length);

        /// <summary>Deletes this item together with its mark.</summary>
        public void Del()
        {
            _array.Remove(_position);
        }

        public bool Locate(string value, out int position)
        {
            return Locate(value, out position, "");
        }

        /// <summary>
        /// Searches the items one level down. When found, position is the item's; otherwise it is where
        /// the value belongs: by the order (AL/AR ascending, DL/DR descending) or after the last item.
        /// </summary>
        public bool Locate(string value, out int position, string order)
        {
            value = value ?? "";
            int total = count;
            int level = _position.Length;
            string text = StringValue;
            string[] items = total == 0 ? new string[0] : level < DynamicArray.Marks.Length ? text.Split(DynamicArray.Marks[level]) : new[] { text };
            order = (order ?? "").ToUpperInvariant();
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] == value)
                {
                    position = i + 1;
                    return true;
                }
                if (order.Length > 0)
                {
                    int compare = Compare(items[i], value, order.EndsWith("R"));
                    if (order.StartsWith("D") ? compare < 0 : compare > 0)
                    {
                        position = i + 1;
                        return false;
                    }
                }
            }
            position = items.Length + 1;
            return false;
        }

        /// <summary>Left-justified items compare as text, right-justified ones as numbers where both are.</summary>
        private static int Compare(string item, string value, bool rightJustified)
        {
            if (rightJustified && decimal.TryParse(item, out decimal left) && decimal.TryParse(value, out decimal right))
            {
                return left.CompareTo(right);
            }
            return string.CompareOrdinal(item, value);
        }

        public static implicit operator string(DynamicArrayElement element) => element?.StringValue;

        public override string ToString() => StringValue;
    }
}
