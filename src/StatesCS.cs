/// <summary>
/// The game's shared state, read and set by the shop, the enemies, the boss and the power effects.
/// superattack is the super attack's level, 1 to 3.
/// </summary>
public static class StatesCS
{
	public static int ltl;
	public static int hitcount;
	public static int arrowhitcount;
	public static int zeuspower_hits_needed = 10;
	public static int superattack = 1;

	public static bool arrowloaded;
	public static bool zeuspowercharged;
	public static bool boss_weak;
	public static bool boss_sup_attacking;
	public static bool zeuspower;
	public static bool bowandarrow;
	public static bool arrowcharged;
	public static bool zeusattacking;
}
