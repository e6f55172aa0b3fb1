/// <summary>
/// The game's shared logic and data, reached from every script.
/// </summary>
public static class The {
	public static ScenesLogic scenesLogic = new ScenesLogic();
	public static Setup setup = new Setup();
	public static Config config = new Config();
	public static Campaigns campaigns = new Campaigns();
	public static Progress progress = new Progress();
}
