/*
 * Sets an object's sprite name and does nothing when it has no UISprite.
 */
using UnityEngine;

public static class SdUtils {
	public static void SetSpriteName(GameObject go, string spriteName) {
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) {
			sprite.spriteName = spriteName;
		}
	}
}
