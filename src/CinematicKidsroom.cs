/*
 * When the scene starts, the two suitcases are used up only the first time, because recording the
 * event stops later visits from doing it again.
 */
using UnityEngine;

public class CinematicKidsroom : MonoBehaviour 
{
	string EVENT_KIDS_ROOM_LUGGAGE = "EVENT_KIDS_ROOM_LUGGAGE";

	void Start () 
	{
		if ( !Model.Instance.IsEventComplete( EVENT_KIDS_ROOM_LUGGAGE ))
		{
			// Remove the bags from the inventory
			Model.Instance.UseInventoryItem("item_suitcase_sam");
			Model.Instance.UseInventoryItem("item_suitcase_luke");

			Model.Instance.EventComplete(EVENT_KIDS_ROOM_LUGGAGE);
		}
	}

	void Update () 
	{
	}
}
