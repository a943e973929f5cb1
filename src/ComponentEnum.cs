/// <summary>
/// Enumerates component kinds; implicit values run upward from zero in declaration order, with TNT
/// first.
/// </summary>
public enum ComponentEnum
{
	TNT,
	铁块,
	球,
	弹簧,
	坏人,
	传送带,
	竹蜻蜓,
	地刺,
	好人,
	子弹,
	冰锥,
	气球,
	风,
	敌人的子弹,
	墙,
	地板,
	砖块,
	标枪,
	老虎,
	拳套,
	狼,
	蜜蜂,
	鲨鱼,
	火龙,
	_100T重物,
	炸弹,
	可拾取的装备,
	空,
	空气墙,
	传送带左右,
	水,
	药丸,
	电极,
	火山,
	牢笼,
	开关,
	激光,
	霸王龙,
	剑龙,
	三角龙,
	火球,
	燃油,
	木条
}
