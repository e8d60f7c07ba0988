/*
 * Holds per-scene settings set in the inspector: the neighbouring scene names with the items,
 * events and transitions named as required to reach them, camera bounds and scroll axes, speech
 * and hint objects, music and display options. It has no behavior of its own.
 */
using UnityEngine;

public class GameScene : MonoBehaviour {
	public string leftScene = string.Empty;
	public string rightScene = string.Empty;
	public string zoomOutObject = string.Empty;
	public string requiredItemRightScene = string.Empty;
	public string requiredItemLeftScene = string.Empty;
	public string requiredEventRightScene = string.Empty;
	public string requiredEventLeftScene = string.Empty;
    /// <summary>
    /// Only the left transition has a default. rightTransitionType takes the enum's zero value
    /// unless it is set.
    /// </summary>
    public Transition.TransitionType leftTransitionType = Transition.TransitionType.TRANSITION_LEFT;

    public bool adjustPosition = true;

	public Transform leftBounds;
	public Transform rightBounds;
	public ScrollingCamera scrollingCamera;

    public bool cameraScrollX = true;
    public bool cameraScrollY = false;
    public bool leftSceneZoom = false;
	public bool rightSceneZoom = false;

	public string[] requiredItemsRightScene;
	public Transition.TransitionType rightTransitionType;

	public Transform[] speechObjects;

    public bool showUI = true;

	public GameObject[] hintObjects;

    public string[] musicPaths;
    public float[] musicStartVolumes;
    public bool[] musicLoops;

    public float vignetteValue;

	public bool saveOnExit = false;

}
