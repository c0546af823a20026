// A coin is a tipperz.
public enum CollectibleItems
{
	TOKEN,
	TIPPERZ,
	SHIELD,
	BOOST,
	MAGNET,
	COIN = TIPPERZ
}
