/// <summary>
/// Lists weapon kinds as consecutive integers starting at 0, so BOMB is 20 and NULL is 21.
/// </summary>
public enum GUNS
{
	ak47_gold = 0,
	ak47_normal = 1,
	ak47_red = 2,
	ak47_hero,
	anaconda,
	as50g,
	blt_hero,
	blt_normal,
	hk23,
	hk23_gold,
	knife,
	knife_gold,
	m4_gold,
	m249,
	m249_gold,
	mg3_gold,
	qbarrel,
	sfgun,
	spas12ex2,
	trg42_gold,
	BOMB,
	NULL
}
