/// <summary>
/// Describes one test by its kind, with an optional string argument and an integer count, and
/// parses the kind from its enum member name.
/// </summary>
public class GameCondition
{
	public enum GameConditionType 
	{
		INVALID_CONDITION_TYPE = -1,
		CONDITION_ITEM,
		CONDITION_HAS_ITEM,
		CONDITION_ITEM_MISSING,
		CONDITION_ITEM_AVAILABLE,
		CONDITION_ITEM_NOT_AVAILABLE,
		CONDITION_ITEM_USED,
		CONDITION_COUNT_MET,
		CONDITION_EVENT_INCOMPLETE,
		CONDITION_EVENT_COMPLETE,
		CONDITION_NOT_ITEM,
		CONDITION_NO_SPEECH,
		CONDITION_NOT_PLAYING_THOUGHT
	}
	
	public GameConditionType conditionType = GameConditionType.INVALID_CONDITION_TYPE;
	public string extraData = string.Empty;
	public int countValue;
	
	/// <summary>
	/// When called with only a type, extraData is "" and countValue is 0.
	/// </summary>
	public GameCondition(string _conditionType, string _extraData = "", int _countValue = 0) {
		conditionType = GetTypeFromString(_conditionType);
		extraData = _extraData;
		countValue = _countValue;
	}
	
	public static GameConditionType GetTypeFromString(string _conditionType){
		// Parses the same way as GameAction: an unknown name throws, and so does an empty string.
		return (GameConditionType)System.Enum.Parse(typeof(GameConditionType), _conditionType);
	}	
}
