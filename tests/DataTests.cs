/*
 * Checks the scripted data types outside any scene: type names parse into their enums or throw,
 * new objects start with empty lists, and an entity picks its state by identifier.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripted data types.
/// </summary>
public class DataTests
{
    [Fact]
    public void TypesAreMadeFromTheirNames()
    {
        Assert.Equal(GameEvent.GameEventType.EVENT_CLICK, new GameEvent("EVENT_CLICK", "door").eventType);
        Assert.Empty(new GameEvent("EVENT_HOVER", "door").behaviors);
        Assert.Equal(GameAction.GameActionType.ACTION_SET_TRANSITION, new GameAction("ACTION_SET_TRANSITION", "").actionType);
        Assert.Equal(GameCondition.GameConditionType.CONDITION_COUNT_MET, new GameCondition("CONDITION_COUNT_MET", "", 2).conditionType);
        // Parsing is exact, so an unknown name or a lowercase spelling of a known one throws
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => new GameEvent("EVENT_UNKNOWN", "door"));
        Assert.Throws<ArgumentException>(() => new GameAction("action_pick_item", ""));
        Assert.Throws<ArgumentException>(() => new GameCondition("CONDITION_UNKNOWN"));

        GameBehavior behavior = new GameBehavior();
        Assert.Empty(behavior.conditions);
        Assert.Empty(behavior.actions);
    }

    [Fact]
    public void EntityStateIsChosenByIdentifier()
    {
        EntityData entity = new EntityData("door", true);
        entity.states.Add(new EntityState { uniqueIdentifier = "closed" });
        entity.states.Add(new EntityState { uniqueIdentifier = "open" });
        entity.states.Add(new EntityState { uniqueIdentifier = "open" });
        // With two states named "open", the first match wins: index 1, not the later index 2.
        entity.SetStateWithIdentifier("open");
        Assert.Equal(1, entity.currentState);
        // An identifier that no state carries leaves currentState where it was.
        entity.SetStateWithIdentifier("broken");
        Assert.Equal(1, entity.currentState);
    }

    [Fact]
    public void ItemDialogueAndActData()
    {
        Assert.Equal("item_key", new ItemData("item_key", "Key", "items", "key").identifier);
        DialogueData first = new DialogueData("hello", "fred", "Fred", Color.white);
        DialogueData second = new DialogueData("bye", "fred", "Fred", Color.white);
        first.speech.Add("Hello.");
        // Each DialogueData gets its own speech list, so adding to one leaves the other empty.
        Assert.Empty(second.speech);
        Assert.Equal(string.Empty, first.item);
        // ActData's fourth argument is read back as introCinematic.
        Assert.Equal("c1a1_intro", new ActData("ACT 1", "", "c1a1_start", "c1a1_intro").introCinematic);
    }
}
