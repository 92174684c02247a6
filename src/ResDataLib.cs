using UnityEngine;

public enum WeaponType
{
	Pistol = 0,
	Revolver,
	BigRevolver,
	Uzi,
	MP5,
	Famas,
	AK47,
	M4A1,
	ShortShotgun,
	LongShotgun,
	Shotgun,
	AWP,
	/// <summary>
	/// Count is 12, the number of guns before it; ChainSaw (13) and None (99) lie outside that
	/// range.
	/// </summary>
	Count,
	ChainSaw = 13,
	None = 99,
}

public enum Woman_SoundType
{
	Crying = 0,
}

public enum ZombieWoman_SoundType
{
	Idle = 0,
	Attack,
	RotBite,
}
