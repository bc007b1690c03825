/*
 * Holds console styling settings (color, text, padding, optional width cap) for a word box and a
 * definition box.
 */
using System;

namespace HIPAAUtilities
{
	public class BoxItem
	{
		public ConsoleColor Color { get; set; } = ConsoleColor.White;

		public string Text { get; set; } = " ";

		public int Padding { get; set; } = 2;

		public int? MaxContentWidth { get; set; } = 100;
	}

	public class BoxDefinition
	{
		public BoxItem Word { get; set; }

		public BoxItem Definition { get; set; }
	}
}
