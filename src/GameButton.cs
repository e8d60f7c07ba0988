/*
 * Forwards a press to up to two callbacks, one with no arguments and one that receives buttonID,
 * and lets the owner change the icon sprite and transparency.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameButton : MonoBehaviour {
	public int buttonID = -1;
	public OnCallback onPressed;
	public OnCallbackIndex onPressedIndex;

	public Image icon;

	public void SetIcon(Sprite _icon) {
		if (icon != null) {
			icon.sprite = _icon;
		}
	}

	public void SetIconAlpha(float _alpha) {
		// Needs icon to be assigned; only SetIcon skips a missing icon.
		Color tmpColor = icon.color;
		tmpColor.a = _alpha;
		icon.color = tmpColor;
	}

	public void OnPressed() {
		if (onPressed != null) {
			onPressed();
		}
		if (onPressedIndex != null) {
			onPressedIndex(buttonID);
		}
	}
}
