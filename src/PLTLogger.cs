using UnityEngine;

public class PLTLogger
{

	public static void Conso (string msg)
	{
		Debug.Log (msg);
	}

}
