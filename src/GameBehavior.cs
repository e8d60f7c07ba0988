/*
 * Groups a list of conditions with a list of actions, both created empty so callers can add to
 * them without null checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBehavior
{
	public List<GameCondition> conditions;
	public List<GameAction> actions;
	
	public GameBehavior() {
		conditions = new List<GameCondition>();
		actions = new List<GameAction>();
	}
}
