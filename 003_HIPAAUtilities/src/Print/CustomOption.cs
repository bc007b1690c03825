using DynamicArrayNamespace;
using System;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// One option: its caption and where its value comes from in a record, either a field and
    /// value position or a method.
    /// </summary>
    public class CustomOption
    {
        public readonly string Name;
        private readonly int[] _position;
        private readonly Func<DynamicArray, string> _getValue;

        public CustomOption(string name, int[] position)
        {
            Name = name;
            _position = position;
        }

        public CustomOption(string name, Func<DynamicArray, string> getValue)
        {
            Name = name;
            _getValue = getValue;
        }
    }
}
