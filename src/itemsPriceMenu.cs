/// <summary>
/// Coin prices of the shop's items, gym levels and opponents. Item prices are indexed by item
/// number - 1, gym prices by the level being bought (value / 10 + 1), opponent prices by rank.
/// </summary>
public class itemsPriceMenu
{
	public static int[] glovePrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] beardPrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] hairPrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] moustachePrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] shortsPrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] skinPrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] tattoosPrice = { 0, 50, 100, 150, 200, 250 };
	public static int[] shoesPrice = { 0, 50, 100, 150, 200, 250 };

	public static int[] playerGymUpgradeLevel = { 0, 20, 40, 60, 80, 100, 120, 140, 160, 180, 200 };

	// Rank 1 is the strongest opponent; rank 8 is free.
	public static int[] unlockEnemyPrice = { 0, 800, 700, 600, 500, 400, 300, 200, 0 };
}
