/// <summary>
/// Pairs an action kind with a free-form string argument, and builds the kind from its enum member
/// name so actions can be described as text.
/// </summary>
public class GameAction
{
	public enum GameActionType 
	{
		/// <summary>
		/// -1 marks an unset kind, and the named members after it count up from 0, so
		/// ACTION_ANIMATION is 0.
		/// </summary>
		INVALID_ACTION_TYPE = -1,
		ACTION_ANIMATION,
        ACTION_ANIMATION_BOOL_TRUE,
        ACTION_ANIMATION_BOOL_FALSE,
        ACTION_PICK_ITEM,
		ACTION_CONSUME_ITEM,
		ACTION_CHANGE_SCENE,
		ACTION_REMOVE_ENTITY,
		ACTION_CHANGE_STATE,
		ACTION_INCREASE_COUNT,
		ACTION_DISABLE_ENTITY,
		ACTION_ENABLE_ENTITY,
		ACTION_HIDE,
		ACTION_SHOW,
		ACTION_EVENT_COMPLETE,
		ACTION_PLAY_THOUGHT,
		ACTION_PLAY_SPEECH,
		ACTION_PLAY_CINEMATIC,
		ACTION_PREFAB,
		ACTION_PLAY_SFX,
		ACTION_DECREASE_COUNT,
		ACTION_UPDATE_TEXT_WITH_COUNT,
		ACTION_CINEMATIC_COMPLETE,
        ACTION_PLAY_OUR_SPEECH,
        ACTION_CLOSE,
        ACTION_BRING_TO_FRONT,
        ACTION_SET_TRANSITION
	}
	
	public GameActionType actionType = GameActionType.INVALID_ACTION_TYPE;
	public string extraData = string.Empty;
	
	public GameAction(string _actionType, string _extraData) {
		actionType = GetTypeFromString(_actionType);
		extraData = _extraData;
	}
	
	public static GameActionType GetTypeFromString(string _actionType){
		// Enum.Parse is case-sensitive and throws on a name that is not a member, so a misspelled
		// type fails in the constructor instead of giving INVALID_ACTION_TYPE. A numeric string
		// such as "5" also parses.
		return (GameActionType)System.Enum.Parse(typeof(GameActionType), _actionType);
	}	
}
