using UnityEngine;

public class PLTData
{

	string name;

	public PLTData (string name)
	{
		this.name = name;
	}

	public bool getBool (string key)
	{
		return PlayerPrefs.GetInt (name + key, 1) == 1;
	}

	public void setBool (string key, bool value)
	{
		PlayerPrefs.SetInt (name + key, value ? 1 : 0);
	}

	public string getString (string key)
	{
		return PlayerPrefs.GetString (name + key);
	}

	public void setString (string key, string value)
	{
		PlayerPrefs.SetString (name + key, value);
	}

	public int getInt (string key)
	{
		return PlayerPrefs.GetInt (name + key);
	}

	public void setInt (string key, int value)
	{
		PlayerPrefs.SetInt (name + key, value);
	}

}
