using UnityEngine;
using System;
using System.Collections.Generic;

#region Data Structures
/// <summary>
/// Item data structure.
/// </summary>
[System.Serializable]
public struct ItemData
{
    // Hard-Coded Values
    /// <summary>
    /// The identifier name of the item (without "#").
    /// </summary>
    public string identifier;
    /// <summary>
    /// The English name of the item, in the model (otherwise we can't find it).
    /// </summary>
    public string name;
    /// <summary>
    /// The sprite sheet of the item
    /// </summary>
    public string iconsheet;
    /// <summary>
    /// The sprite to use for the object, in the spritesheet.
    /// </summary>
    public string icon;
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ItemData(string _identifier, string _name, string _iconsheet, string _icon)
    {
        // The identifier is stored as given; the "#" prefix is expected to be already removed.
        identifier = _identifier;
        name = _name;
        iconsheet = _iconsheet;
        icon = _icon;
    }
}

/// <summary>
/// Dialogue data structure.
/// </summary>
[System.Serializable]
public struct DialogueData
{
    // Hard-Coded Values
    /// <summary>
    /// The identifier for the dialogue.
    /// </summary>
    public string identifier;
    /// <summary>
    /// The name of the object attached to, in the editor (for find the object).
    /// </summary>
    public string objectName;
    /// <summary>
    /// The name of the speaker of the dialogue (in English for parsing) 
    /// </summary>
    public string name;
    /// <summary>
    /// The identifier of the item to give the player. 
    /// </summary>
    public string item;
    /// <summary>
    /// The dialogue to present.
    /// </summary>
    public List<string> speech;
    /// <summary>
    /// The color of the dialogue when displayed.
    /// </summary>
    public Color speechColor;

    /// <summary>
    /// Overloaded constructor.
    /// </summary>
    public DialogueData(string _identifier, string _objectName, string _name, Color _speechColor)
    {
        // Dialogue is found by this identifier and attached by objectName, so both must match
        // editor data.
        identifier = _identifier;
        objectName = _objectName;
        name = _name;
        // No item by default; the empty string stands for "nothing to give" so the field is never
        // null.
        item = string.Empty;
        speechColor = _speechColor;
        // Lines are added after construction; a fresh list keeps each dialogue from sharing
        // another's speech.
        speech = new List<string>();
    }
}

/// <summary>
/// EntityData data structure.
/// </summary>
[System.Serializable]
public struct EntityData
{
    // Hard-Coded Values
    /// <summary>
    /// The unique identifier of the entity, so we can find it when it needs to be updated (enabled/disabled/etc.)
    /// </summary>
    public string identifier;
    /// <summary>
    /// The list of all states for the entity.
    /// This also doubles for tracking signal count.
    /// </summary>
    public List<EntityState> states;
    /// <summary>
    /// The current state of the entity
    /// </summary>
    public int currentState;
    /// <summary>
    /// True if we save the current state.
    /// </summary>
    public bool savesState;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public EntityData(string _identifier, bool _savesState)
    {
        // This identifier is how the entity is found later for updates, so it should be unique.
        identifier = _identifier;
        // Starts empty, so currentState 0 points at no state until states are added.
        states = new List<EntityState>();
        // Every entity begins at its first state, index 0, whatever savesState says.
        currentState = 0;
        savesState = _savesState;
    }

    /// <summary>
    /// Takes the uniqueidentifier of the entity state and sets that as the current state.
    /// </summary>
    public void SetStateWithIdentifier(string _uniqueIdentifier)
    {
        for (int i = 0; i < states.Count; i++)
        {
            EntityState state = states[i];
            // Returns on the first match, so if two states share an identifier the earlier index
            // wins.
            if (state.uniqueIdentifier == _uniqueIdentifier)
            {
                currentState = i;
                // Stops at the first match so later duplicates cannot override the chosen index.
                return;
            }
        }

        // If nothing matches, currentState is left unchanged and the miss is only logged.
        Utils.Log("Unable to find entity state: " + _uniqueIdentifier);
    }
}

/// <summary>
/// EntityState data structure.
/// </summary>
[System.Serializable]
public struct EntityState
{
    /// <summary>
    /// The identifier the entity's state is chosen by.
    /// </summary>
    public string uniqueIdentifier;
}

/// <summary>
/// Data structure for storing act data.
/// </summary>
[System.Serializable]
public struct ActData
{
    public string name;
    public string time;
    public string startingScene;
    public string introCinematic;

    public ActData(string _name, string _time, string _scene, string _intro)
    {
        name = _name;
        time = _time;
        startingScene = _scene;
        introCinematic = _intro;
    }
}
#endregion
