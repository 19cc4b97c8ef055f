/*
 * Holds a single public, initially empty list of StatModifier objects.
 */
using Kryz.CharacterStats;
using System.Collections.Generic;

namespace Dorsatra.Roguelike.TopDown_Custom
{
	public class Movement_modifier_container
	{
		public List<StatModifier> whirlwind_modifiers = new List<StatModifier>();
	}
}
