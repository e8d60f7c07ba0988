/*
 * Ignores clicks until the show animation reports it has finished. After that, any left click
 * plays the hide animation, and the object is destroyed when that animation ends.
 */
using UnityEngine;

public class CluePopup : MonoBehaviour 
{
	bool visible;

	void Update () 
	{
		if ( visible && Input.GetMouseButtonDown(0) )
		{
            // Cleared at once so further clicks during the hide animation don't trigger it again.
            visible = false;
			GetComponent<Animator>().SetTrigger("hide");
		}
	}

	public void OnAnimationShowComplete ()
	{
		visible = true;
	}

	public void OnAnimationHideComplete()
	{
		Destroy(gameObject);
	}

}
