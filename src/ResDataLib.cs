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

/// <summary>
/// Monster kinds. The values run from 0 without gaps: GameManager and ObjectPoolManager loop
/// (MONSTERTYPE)i over Enum.GetNames, and the monster pool list and MonsterDataBase follow this
/// order.
/// </summary>
public enum MONSTERTYPE
{
	BIG_BLACK = 0,
	SKULL_BLUE,
	SKULL_RED,
	FAT_SHIRTS,
	FAT_NAKED,
	GIRL_SLEEVELESS,
	SKULL_BLACK,
	TINY_BLUE,
	TINY_RED,
	DOG_BLACK,
}

/// <summary>
/// The value of each level is the level itself; (int)monsterLevel indexes the health list of
/// MonsterHealthData.
/// </summary>
public enum MonsterLevel
{
	Level_0 = 0,
	Level_1,
	Level_2,
	Level_3,
	Level_4,
	Level_5,
	Level_6,
	Level_7,
	Level_8,
	Level_9,
	Level_10,
}

/// <summary>
/// How a spawned monster starts. Normal is the plain start of SpawnMonster's last branch.
/// </summary>
public enum MonsterStartType
{
	Normal = 0,
	Caged,
	Wait,
	Fall,
	Sleep,
	AttachPlayer_Body,
	AttachPlayer_Camera,
}

public enum MonsterState
{
	IDLE = 0,
	PATROL,
	CHASE,
	ATTACK,
}

public enum MonsterMoveState
{
	Normal = 0,
	Falling,
	Standing,
	Knockback,
}

/// <summary>
/// What makes a monster start acting, numbered #1 to #4 in MonsterAIControl.
/// </summary>
public enum MonsterBehaviorType
{
	TakeDamage = 0,
	FindPlayer,
	FoundedByPlayer,
	PlayerInDistance,
}

public enum MonsterAnimatorStateType
{
	Attack01 = 0,
}

public enum MonsterAttackType
{
	Normal = 0,
	Strong,
}

/// <summary>
/// Runs from 0 without gaps: GameManager adds (MonsterPartsType)i over Enum.GetNames.
/// </summary>
public enum MonsterPartsType
{
	Head = 0,
	Arm,
	Leg,
	Body,
}

public enum PartsSide
{
	Center = 0,
	Left,
	Right,
}

public enum ArmorPartsType
{
	Head = 0,
}

public enum Vigilance
{
	In = 0,
	Out,
}

public enum WeaponRangeType
{
	ShortRange = 0,
	Far,
}

public enum ShotType
{
	Semi = 0,
	Auto,
}

/// <summary>
/// The 20 items are 0 to 19 (the gacha draws (ItemType)Random.Range(0, 20), and the icon children
/// follow this order); None lies after them. ItemDataBase and the inventory lists follow this
/// order.
/// </summary>
public enum ItemType
{
	BANDAGE = 0,
	PAINKILLER,
	FIRST_AID_KIT,
	MORPHINE,
	AED,
	HELMET,
	VEST,
	BODY_ARMOR,
	ADRENALINE,
	ENERGY_DRINK,
	COFFEE,
	EXTENDED_MAG,
	STEAMPACK,
	GRENADE,
	MOLOTOV,
	PIPE_BOMB,
	DYNAMITE,
	C4,
	FLASHBANG,
	SMOKE_BOMB,
	None,
}

/// <summary>
/// The 8 survivors are 0 to 7 in unlock order (the gacha draws from 0, and the rescue stage is
/// 52 + the value); None lies after them. SurvivorDataBase follows this order.
/// </summary>
public enum SurvivorType
{
	DOCTOR = 0,
	POLICE,
	FIREFIGHTER,
	SOLDIER,
	MECHANIC,
	HUNTER,
	STUDENT,
	SPECIAL_AGENT,
	None,
}

public enum GachaType
{
	None = 0,
	WEAPON,
	SURVIVOR,
	ITEM,
}

/// <summary>
/// Saved as an int in PlayerPrefs (MissionManager), so the order stays fixed.
/// </summary>
public enum PriceType
{
	None = 0,
	Gold,
	Jewel,
	Cash,
}

public enum SelectType
{
	None = 0,
	Stage,
	Equipment,
	Setting,
	Mission,
	Collection,
	Store,
}

/// <summary>
/// Build indexes, compared with SceneManager.GetActiveScene().buildIndex. The numbered scenes
/// _0IntroScene to _4StageReward come first, so the shop scene is 5.
/// </summary>
public enum SceneName
{
	ShopScene = 5,
}

public enum AimState
{
	None = 0,
	Targetting,
	Search,
	FindWeapon,
	FindItem,
	NoWeaponNoSearch,
}

/// <summary>
/// Pickup kinds. They start at 1: the item pool factory takes the list entry at (int)value - 1.
/// </summary>
public enum Items
{
	AMMO = 1,
	DOLLAR,
	GOLD,
	GUN,
}

public enum NextSceneType
{
	Map = 0,
	Restart,
}

public enum Particles
{
	HIT = 0,
}

/// <summary>
/// No bullet kind is named in the code.
/// </summary>
public enum BULLETTYPE
{
}

/// <summary>
/// No decal kind is named in the code. Kinds would start at 1, as the decal pool factory takes the
/// list entry at (int)value - 1.
/// </summary>
public enum DecalType
{
}

public enum EscapeObjectType
{
	None = 0,
	Key,
	FlashLight,
	Gun,
}

public enum TurnSide
{
	Left = 0,
}
