/*
 * Shows one of two sprites on the attached Image to match an on or off state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCheckbox : MonoBehaviour {
	public Sprite spriteOn;
	public Sprite spriteOff;
	
	public void SetSprite(bool _on) {
		GetComponent<Image>().sprite = (_on) ? spriteOn : spriteOff;
	}
}
