using UnityEngine;

public enum VersusImageKind {
	Small
}

public static class VersusImages {
	/// <summary>
	/// Puts the monster's image of that size on the sprite.
	/// </summary>
	public static void SetTexture(UI2DSprite sprite, ref MonsterKind kind, VersusImageKind imageKind) {
		sprite.sprite2D = Resources.Load<Sprite>("Versus/" + imageKind + "/" + kind);
	}
}
