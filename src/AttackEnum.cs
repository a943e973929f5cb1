/*
 * Lists attack kinds, marked serializable; Null is zero, so unset fields default to it.
 */
using System;

[Serializable]
public enum AttackEnum
{
	Null,
	BadNear,
	PlayerNear,
	PlayerNear2,
	BadLong,
	PlayerLong,
	PlayerJavelin,
	WolfNear,
	TigerNear,
	BeeNear,
	SwordLongNear,
	ThreeLongNear,
	TRexLongNear
}
