/*
 * Game profile singleton, built by the static constructor. It keeps unlock flags for seven
 * characters, the selected character, the number of wins against the bot and the coin balance.
 * Unlocks are mirrored into the unlocked array, which reloads on every change, so readers see a
 * current array.
 */
using UnityEngine;


public class Profile : PLTProfile
{

	public static Profile instance;
	private const string WIN_BOT_NUM = "WIN_BOT_NUM";

	public const int MAX_PLAYER = 7;

	private const string UNLOCK_PLAYER = "UNLOCK_PLAYER";
	/// <summary>
	/// Storage key for the selected character. A player who has never chosen reads back whatever
	/// getInt returns for a missing key.
	/// </summary>
	private string SELECTED_PLAYER_INDEX = "SELECTED_PLAYER_INDEX";

	public int curRewardIndex = -1;
	public int opponentTeam;

	public bool[] unlocked = new bool[MAX_PLAYER];

	static Profile ()
	{
		instance = new Profile ();
		// Character 0 is unlocked before the flags are loaded, so it is always available.
		instance.unlock (0);
		instance.loadUnlock ();
	}

	private void loadUnlock ()
	{
		for (int i = 0; i < MAX_PLAYER; i++) {
		
			string key = UNLOCK_PLAYER + i;
			// A slot counts as unlocked only when its stored string equals the key prefix itself,
			// which is the same value that unlock writes.
			unlocked [i] = (UNLOCK_PLAYER.Equals (data.getString (key)));
		}
	}

	/// <summary>
	/// Picks a random character index for the opponent and falls back to index 0 when the pick is
	/// still locked.
	/// </summary>
	public int randUnlockTeam ()
	{
		int index = 0;
		int id = Random.Range (0, unlocked.Length);

		if (unlocked [id])
			index = id;
		return index;

	}

	public bool isUnlocked (int index)
	{
		return unlocked [index];
	}

	public void unlock (int index)
	{

		string key = UNLOCK_PLAYER + index;

		data.setString (key, UNLOCK_PLAYER);
		loadUnlock ();
	}

	public void selectedPlayerIndex (int index)
	{
		data.setInt (SELECTED_PLAYER_INDEX, index);
	}

	public int getSelectedPlayerIndex ()
	{
		return data.getInt (SELECTED_PLAYER_INDEX);
	}

	public void winBot ()
	{
		int num = data.getInt (WIN_BOT_NUM);
		num++;
		data.setInt (WIN_BOT_NUM, num);
	}

	public int getWinBotNum ()
	{
		return data.getInt (WIN_BOT_NUM);
	}

	private const string USER_COIN = "USER_COIN";

	/// <summary>
	/// Adds num to the stored balance. Negative values spend coins, as the unlock purchase does
	/// with -99.
	/// </summary>
	public void ernCoin (int num)
	{

		int coin = curCoin ();
		coin += num;
		data.setInt (USER_COIN, coin);
	}

	public int curCoin ()
	{
		return data.getInt (USER_COIN);
	}
}
