using UnityEngine;

public class PLTPlayer : MonoBehaviour
{

	public PlayerState ps_state = PlayerState.PS_STOP;

}
