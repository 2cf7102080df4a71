using UnityEngine;

public class Team
{

	public const int TEAM_LEFT = 0;
	public const int TEAM_RIGHT = 1;

	public string team_name;
	GameObject player;

	public Team (int side)
	{
		int index = (side == TEAM_RIGHT) ? Profile.instance.getSelectedPlayerIndex () : Profile.instance.opponentTeam;
		team_name = UIManager.instance.GetComponentInChildren<CustomPlayer> ().getUnlockName (index);

		Vector3 position = new Vector3 ((side == TEAM_RIGHT) ? 4 : -4, 0, 0);
		Quaternion rotation = Quaternion.Euler (new Vector3 (0, (side == TEAM_RIGHT) ? 180 : 0, 0));
		player = Object.Instantiate (Resources.Load<GameObject> (team_name), position, rotation);
	}

	public void onStop ()
	{
		player.SendMessage ("onStop");
	}

	public void onResume ()
	{
		player.SendMessage ("onResume");
	}

	public void onAuto ()
	{
		player.SendMessage ("onAuto");
	}

	public void onClickBnt ()
	{
		player.SendMessage ("jump");
	}

	public void onDestroy ()
	{
		Object.Destroy (player);
	}

}
