public enum PlayerState
{
	PS_STOP,
	PS_STAND,
	PS_JUMP
}
