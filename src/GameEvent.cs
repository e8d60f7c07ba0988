/*
 * Represents a game event by its kind and the entity it concerns, with a list of attached
 * behaviors. Both constructors go through Init, so the behavior list always starts empty whether
 * the kind comes as a name or as an enum value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameEvent {
	public enum GameEventType {
		INVALID_GAME_EVENT = -1,
		EVENT_CLICK,
		EVENT_HOVER,
		EVENT_OUT,
		EVENT_COUNT_CHANGED,
		EVENT_DISABLE_ENTITY,
		EVENT_ENABLE_ENTITY,
		/// <summary>
		/// HintSystem reacts only to this kind, and reads the completed event identifier from
		/// entity.
		/// </summary>
		EVENT_EVENT_COMPLETE,
		EVENT_ITEM_PICKED,
		EVENT_ITEM_SELECTED,
		EVENT_ITEM_USED,
		EVENT_CLOSE_ENTITY,
        EVENT_SPEECH_COMPLETE
	}
	
	public GameEvent(string _eventType, string _entity) {
		Init(GetTypeFromString(_eventType), _entity);
	}
	
	public GameEvent(GameEventType _eventType, string _entity) {
		Init(_eventType, _entity);
	}
	
	private void Init(GameEventType _eventType, string _entity) {
		eventType = _eventType;		
		entity = _entity;
		behaviors = new List<GameBehavior>();
	}

	public static GameEventType GetTypeFromString(string _eventType) {
		return (GameEventType)System.Enum.Parse(typeof(GameEventType), _eventType);
	}	
	
	public GameEventType eventType;
	public string entity = string.Empty;
	public List<GameBehavior> behaviors;
}
