/*
 * Serializable data holders that pair a visual (a texture, a sprite or a sprite name) with a color
 * that defaults to white. The texture and sprite variants also carry a widget state.
 */
using UnityEngine;

[System.Serializable]
public class TextureColorState {
    public Texture2D texture;
    public WidgetState state;
    public Color color = Color.white;
}

[System.Serializable]
public class Sprite2DColorState {
    public Sprite sprite;
    public WidgetState state;
    public Color color = Color.white;
}

[System.Serializable]
public class SpriteNameColorState {
    public string spriteName;
    public Color color = Color.white;

    public SpriteNameColorState(string spriteName, Color color) {
        this.spriteName = spriteName;
        this.color = color;
    }
}
