// The host's part: what the Unity scenes would hold. The scene builders come with issue 3;
// until then both scenes are empty.
public static class Scenes
{
	public static void Space() { }

	public static void Slots() { }
}
