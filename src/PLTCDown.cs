using UnityEngine;

public class PLTCDown
{

	float duration;
	float timeLeft;

	public PLTCDown (float duration)
	{
		this.duration = duration;
		timeLeft = duration;
	}

	public bool expire ()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft > 0)
			return false;

		timeLeft = duration;
		return true;
	}

	public int roundInt ()
	{
		return (int)System.Math.Round (timeLeft);
	}

}
