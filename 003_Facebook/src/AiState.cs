/// <summary>
/// What AiBase and its subclasses do next. A state i from NORMAL_ATTACK on is picked by weight i of
/// an AI row, so the order follows AICell's columns; THINK and EDGE are never picked by weight.
/// </summary>
public enum AiState
{
	EDGE = -10,
	THINK = -1,
	NORMAL_ATTACK = 0,
	CLOSE,
	AWAY,
	D_CLOSE,
	D_AWAY,
	SUPER,
	STAND,
	XULI_FAKE,
	XULI_REAL
}
