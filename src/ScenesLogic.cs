/*
 * Names the game and starring scenes, tests the loaded scene by name and loads the starring scene.
 */
using UnityEngine;

public class ScenesLogic {
	public const string GameScene = "Game";
	public const string StarringScene = "Starring";

	public bool IsGameScene() {
		return Application.loadedLevelName == GameScene;
	}

	public void LoadStarring() {
		Application.LoadLevel(StarringScene);
	}
}
