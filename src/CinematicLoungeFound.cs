/*
 * Both methods are empty, so this component does nothing while running.
 */
using UnityEngine;

public class CinematicLoungeFound : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{
	}
}
