using UnityEngine;

/// <summary>
/// The game's state, shared by every screen. state_level1 to state_level3 hold one progress slot
/// per level (50 levels) for modes 1 to 3.
/// </summary>
public class RamboState
{
	public static int mode;
	public static int level;
	public static int state_continue;
	public static int check_story;
	public static int check_huongdan;
	public static int lockmapvip;
	public static int saveme_free;
	public static int state_clothes;
	public static int dola;
	public static int score;
	public static float hp_rambo;
	public static float HP_RAMBO;
	public static bool check_continue_map;
	public static bool check_start_inapp;
	public static int[] state_level1 = new int[50];
	public static int[] state_level2 = new int[50];
	public static int[] state_level3 = new int[50];
}
