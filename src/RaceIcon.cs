/*
 * Serializable pairing of a race with its icon sprite.
 */
using UnityEngine;

[System.Serializable]
public class RaceIcon  {
	public Race race;
	public Sprite icon;
}
