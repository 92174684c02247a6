/*
 * Holds the project's shared constants and needs no instance, since every member is const or
 * static. Most are strings that must match names set up in the Unity project exactly: tags,
 * layers, Animator parameters and state tags, video files and scenes. Unity looks each of these up
 * by string. The rest are gameplay tuning numbers. Two parallel 16-entry arrays describe zombie
 * walk animations, and two static methods read them: one picks walk animations for a speed, the
 * other turns a speed into a blend value.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalData {

    #region Unity Tag, Layer Name

    #region Unity Tag

    /// <summary>
    /// PLAYER has the same text as TAG_PLAYER below, so either name refers to the same tag.
    /// </summary>
    public const string GAMEMASTER = "GameMaster";
    public const string PLAYER = "Player";

    #region Default

    /// <summary>
    /// These are Unity's built-in tags, and the spelling and case must stay exactly as Unity
    /// defines them, or comparisons against these strings fail.
    /// </summary>
    public const string TAG_UNTAGGED = "Untagged";
    public const string TAG_RESPAWN = "Respawn";
    public const string TAG_FINISH = "Finish";
    public const string TAG_EDITORONLY = "EditorOnly";
    public const string TAG_MAINCAMERA = "MainCamera";
    public const string TAG_PLAYER = "Player";
    public const string TAG_GAMECONTROLLER = "GameController";

    #endregion

    /// <summary>
    /// These are project-defined tags, and each string must also exist in the project's tag list.
    /// TAG_SOLDIER and TAG_GUN are lower case, and tag matching is case sensitive.
    /// </summary>
    public const string TAG_SOLDIER = "soldier";
    public const string TAG_MONSTERPARTS = "MonsterParts";
    public const string TAG_MONSTERHEAD = "MonsterHead";
    public const string TAG_MONSTERARMOR = "MonsterArmor";
    public const string TAG_ENEMY = "Enemy";
    public const string TAG_BULLET = "Bullet";
    public const string TAG_WORLDCOLLISION = "WorldCollision";

    /// <summary>
    /// A float tuning value placed among the tag names; it is not a tag.
    /// </summary>
    public const float HEAD_DAMAGE_INCREASE = 2f;

    public const string TAG_EVENTDOOR = "EventDoor";
    public const string TAG_DIRT = "Dirt";
    public const string TAG_TREE = "Tree";
    public const string TAG_METAL = "Metal";
    public const string TAG_WOOD = "Wood";
    public const string TAG_GLASS = "Glass";
    public const string TAG_Exploder = "Exploder";
    public const string TAG_SCROLLCOLLIDER = "ScrollCollider";
    public const string TAG_GUN = "gun";
    public const string TAG_EVENTOBJECT = "EventObject";
    public const string TAG_FLASHLIGHT = "FlashLight";
	public const string TAG_BOSS = "Boss";
	public const string TAG_BOSSBONECOLLIDER = "BossBoneCollider";
	public const string TAG_BOSSPARTS = "BossParts";
	public const string TAG_ZOMBIEBOSS = "ZombieBoss";
	public const string TAG_ZOMBIEBOSS_HEAD = "ZombieBoss_Head";
	public const string TAG_ENDINGOBJECT = "EndingObject";
    public const string TAG_ITEM = "Item";
	public const string TAG_MUZZLE = "Muzzle";
	public const string TAG_REACTIONOBJECT = "ReactionObject";
	public const string TAG_INVISIBLEWALL = "InvisibleWall";
	#endregion

	#region Unity Layer Name

	#region Default

	/// <summary>
	/// These are Unity's built-in layer names. 'Ignore Raycast' contains a space, and
	/// LayerMask.NameToLayer returns -1 for any name that doesn't match exactly.
	/// </summary>
	public const string LAYERNAME_DEFAULT = "Default";
    public const string LAYERNAME_TRANSPARENTFX = "TransparentFX";
    public const string LAYERNAME_IGNORERAYCAST = "Ignore Raycast";
    public const string LAYERNAME_WATER = "Water";
    public const string LAYERNAME_UI = "UI";

    #endregion

    /// <summary>
    /// Several layer names share text with tags (Player, Enemy, WorldCollision, Bullet, Item), but
    /// Unity keeps layers and tags in separate lists.
    /// </summary>
    public const string LAYERNAME_PLAYER = "Player";
    public const string LAYERNAME_ENEMY = "Enemy";
    public const string LAYERNAME_WORLDCOLLISION = "WorldCollision";
    public const string LAYERNAME_BULLET = "Bullet";
    public const string LAYERNAME_WEAPON = "Weapon";

	public const string LAYERNAME_IGNORERENDERING = "IgnoreRendering";
	public const string LAYERNAME_FINDOBJECT = "FindObject";
	public const string LAYERNAME_OPENDOOR = "OpenDoor";
	public const string LAYERNAME_ITEM = "Item";
	#endregion

	#endregion

	#region Unity Animation

	/// <summary>
	/// Animator 컴포넌트가 있는 오브젝트에 있는 Layer Name
	/// </summary>
	public const string ANIMATOR_BASELAYER_NAME = "Base Layer";
    #region ANIMATION_PARAM

    /// <summary>
    /// The string, not the constant's name, is what the Animator controller must contain.
    /// ANIMATION_PARAM_GROUND maps to 'IsGrounded' and ANIMATION_PARAM_STANDFRONT to
    /// 'isFrontLanding'.
    /// </summary>
    public const string ANIMATION_PARAM_WALK = "Walk";
    public const string ANIMATION_PARAM_ATTACK = "Attack";
    public const string ANIMATION_PARAM_DIE = "Die";
    public const string ANIMATION_PARAM_DEAD = "Dead";
    public const string ANIMATION_PARAM_HAVE_ARM = "HaveArm";
    public const string ANIMATION_PARAM_HAVE_LEG = "HaveLeg";
    public const string ANIMATION_PARAM_LOST_ARM = "LostArm";
    public const string ANIMATION_PARAM_LOST_LEG = "LostLeg";
    public const string ANIMATION_PARAM_HIT = "Hit";
    public const string ANIMATION_PARAM_SIDE = "Side";
    public const string ANIMATION_PARAM_EXPLOSION_HIT = "ExplosionHit";
    public const string ANIMATION_PARAM_GROUND = "IsGrounded";

    public const string ANIMATION_PARAM_LEFTOPEN = "LeftOpen";
    public const string ANIMATION_PARAM_LEFTCLOSE = "LeftClose";
    public const string ANIMATION_PARAM_RIGHTOPEN = "RightOpen";
    public const string ANIMATION_PARAM_RIGHTCLOSE = "RightClose";

    public const string ANIMATION_PARAM_FALL = "Fall";
    public const string ANIMATION_PARAM_STAND = "Stand";
    public const string ANIMATION_PARAM_STANDFRONT = "isFrontLanding";
	public const string ANIMATION_PARAM_ISCAGED = "isCaged";
	public const string ANIMATION_PARAM_CAGE = "Cage";
    public const string ANIMATION_PARAM_ISTRIP = "IsTrip";
    public const string ANIMATION_PARAM_TRIP = "Trip";
    public const string ANIMATION_PARAM_TRIPEND = "TripEnd";
    public const string ANIMATION_PARAM_FAKEDEAD = "FakeDead";
    public const string ANIMATION_PARAM_WALK_MOTION_TYPE = "WalkMotionType";
	public const string ANIMATION_PARAM_STAND_BITE_TYPE = "StandBiteType";
	public const string ANIMATION_PARAM_ATTACK_TYPE = "AttackType";
	public const string ANIMATION_PARAM_CRAWL_TYPE = "CrawlType";
	public const string ANIMATION_PARAM_CRAWLING_TYPE = "CrawlingType";

	#endregion

	#region ANIMATION_TAG

	/// <summary>
	/// These are state tags, matched against an Animator state's tag. 'Stand', 'Cage' and 'Hit'
	/// share text with parameters above but are looked up separately.
	/// </summary>
	public const string ANIMATION_TAG_IDLE = "Idle";
	public const string ANIMATION_TAG_STAND = "Stand";
	public const string ANIMATION_TAG_CAGE = "Cage";
	public const string ANIMATION_TAG_TRIPPED = "Tripped";
	public const string ANIMATION_TAG_HIT = "Hit";

	#endregion

	#region PLAYERANIM_PARAM

	public const string PLAYERANIM_PARAM_IDLE = "Idle";
    public const string PLAYERANIM_PARAM_DEAD = "Dead";

    #endregion

    #region ANIMATIONCLIPNAME

    public const string ANIMATIONCLIPNAME_IDLE = "Idle";
    public const string ANIMATIONCLIPNAME_WALK = "Walk";
    public const string ANIMATIONCLIPNAME_RUN = "Run";
    public const string ANIMATIONCLIPNAME_ATTACK = "Attack";

    #endregion

    #region BOSS_ANIM_PARAM

    /// <summary>
    /// The boss uses the same three parameter texts as the PLAYERANIMATION_ constants further down.
    /// </summary>
    public const string BOSSANIMATION_BEHAVIORTYPE = "BehaviorType";
	public const string BOSSANIMATION_BEHAVIORINDEX = "BehaviorIndex";
	public const string BOSSANIMATION_ANIMPLAY = "AnimPlay";

	/// <summary>
	/// Behavior codes 0 to 4 are float constants, so they go straight into Animator.SetFloat
	/// without a cast. These whole numbers are exact in float, so equality checks against them
	/// hold.
	/// </summary>
	public const float BOSSANIMATION_BEHAVIORTYPE_MOVE = 0;
	public const float BOSSANIMATION_BEHAVIORTYPE_ATTACK = 1;
	public const float BOSSANIMATION_BEHAVIORTYPE_ATTACKREADY = 2;
	public const float BOSSANIMATION_BEHAVIORTYPE_HIT = 3;
	public const float BOSSANIMATION_BEHAVIORTYPE_DIE = 4;

	#endregion

	#region WEAPONANIMATOR_PARAM

	public const string WEAPONANIMATOR_IDLE = "Idle";
	public const string WEAPONANIMATOR_END = "End";
	public const string WEAPONANIMATOR_SHOT = "Shot";
	public const string WEAPONANIMATOR_RELOAD = "Reload";
	public const string WEAPONANIMATOR_WIELD = "Wield";
	public const string WEAPONANIMATOR_STARTWIELD = "StartWield";

	#endregion

	#region ANIMATIONNAME_CHAINSAW

	public const string ANIMATIONNAME_CHAINSAW_IDLE = "Idle";
	public const string ANIMATIONNAME_CHAINSAW_BEFORE = "Before";
	public const string ANIMATIONNAME_CHAINSAW_WIELD = "Wield";
	public const string ANIMATIONNAME_CHAINSAW_AFTER = "After";

	#endregion

	#region ZOMBIEBOSS_ANIMTRIGGER
	public const string ZOMBIEBOSS_TURN = "Turn";
	public const string ZOMBIEBOSS_DAMAGEBACK = "DamageBack";
	public const string ZOMBIEBOSS_DIE = "Die";
	#endregion

	#region PLAYER ANIM CONTROLLER PARAM

	public const string PLAYERANIMATION_BEHAVIORTYPE = "BehaviorType";
	public const string PLAYERANIMATION_BEHAVIORINDEX = "BehaviorIndex";
	public const string PLAYERANIMATION_ANIMPLAY = "AnimPlay";

	/// <summary>
	/// Only the move code is defined for the player, and it has the same value (0) as the boss move
	/// code.
	/// </summary>
	public const float PLAYERANIMATION_BEHAVIORTYPE_MOVE = 0;

	#endregion

	#endregion

	#region Move Name

	/// <summary>
	/// These are file names including the extension, and must match the video files exactly, spaces
	/// included.
	/// </summary>
	public const string MOVIENOISE = "MovieNoise.mp4";
	public const string BOSSCONVERSATION = "BossConversation.mp4";
	public const string BOSSSTEAMPACK = "Horror Boss_Syringe.mp4";

	#endregion

	#region Scene Name

	/// <summary>
	/// Loading a scene by name needs the exact string, so renaming a scene asset means updating it
	/// here too.
	/// </summary>
	public const string SCENENAME_INTROSCENE = "_0IntroScene";
	public const string SCENENAME_MAINSCENE = "_1LobbyScene";
	public const string SCENENAME_SELECTSCENE = "_2SelectScene NewUI 181226";
	public const string SCENENAME_GAMESCENELANDSCAPE = "GameScene Landscape";
	public const string SCENENAME_GAMESCENEPORTRAIT = "_3GameScene Portrait NewUI 190201";
	public const string SCENENAME_SCORESCENE = "ScoreScene";
	public const string SCENENAME_REWARD = "_4StageReward";

	#endregion

	/// <summary>
	/// At these values, armor goes from 0 to 100 in 20 steps of 5, which at 15 each totals 300.
	/// </summary>
	public const float MaxArmor = 100;

	public const int AddArmorPrice = 15;
	public const int AddArmorOnceAmount = 5;

	public const int MedicinePrice = 3;

	public const float RevivalAdvantageTime = 8f;

	public const float DOT_DAMAGE_DELAY = 0.2f;
	public const float DOT_DAMAGE_TERM = 0.03f;
	public const float ENEMY_KNOCKBACK_DURATION = 0.2f;
	public const float ENEMY_DIE_EVENT_DELAY = 1.5f;

	public const float HP_INCREASE_PERCENT = 0.1f;
	public const float SPEED_INCREASE_PERCENT = 0.1f;
	public const float ATTACKPOWER_INCREASE_PERCENT = 0.1f;

	public const float KNOCKBACK_DURATION = 0.5f;

	public const float GROUND_CHECK_DISTANCE = 0.04f;
	/// <summary>
	/// This is static rather than const because C# allows const only for built-in types such as
	/// float and string, not Vector3. As a plain static field, any assignment changes it for every
	/// reader.
	/// </summary>
	public static Vector3 GROUND_CHECK_OFFSET = new Vector3(0, 0.1f, 0);

	/// <summary>
	/// The base added to every result of GetWalkAnimationBlendSpeed, so for a non-negative speed
	/// the blend never drops below 0.5.
	/// </summary>
	public const float walkBlendMinAmound = 0.5f;

	/// <summary>
	/// 대사 추가할때마다 넣어줘야 함, 상수로 권장
	/// </summary>
	#region 스트링 

	public const string SCRIPT_SAVEWOMAN = "";
	public const string SCRIPT_SWEAR_AH = "Swear_Ah";
	public const string SCRIPT_SWEAR_Damn = "Swear_Damn";
	public const string SCRIPT_SWEAR_GodDamnIt = "Swear_GodDamnIt";
	public const string SCRIPT_SWEAR_HowWasThat = "Swear_HowWasThat";
	public const string SCRIPT_SWEAR_WhatTheHellIsThis = "Swear_WhatTheHellIsThis";
	public const string KILL_MONSTER_DIALOGUE_CODE = "AP05MC01A";

	#endregion

	/// <summary>
	/// Five rows of six values, one row per part named in the line comments, indexed as [part,
	/// column]. The first index runs 0 to 4 and the second 0 to 5.
	/// </summary>
	public static int[,] BOSSPARTS_SETTING =
		{
			{0,1,2,3,4,5 },			//Front Left Arm Plate 0,
			{0,1,2,3,4,5 },			//Front Right Arm Plate 1,
			{ 0, 1, 2,3,4,5 },			//Back Left	Leg Plate 2,
			{0,1,2,3,4,5 },			//Back Right Leg Plate 3,
			{0,1,2,3,4,5 }			//TakeOffPoint 4,
		};
	#region 좀비 걷기애니 조작 변수 _ 애니메이션에 따른 첫 속도, 최대 속도
	/// <summary>
	/// Paired by index with walkAnimationSpeed: entry i in both arrays describes the same walk
	/// animation, and both hold 16 entries.
	/// </summary>
	public static float[] walkAnimationLimit = new float[]
	{
		0.6f,2.8f,0.4f,0.6f,0.5f,0.3f,0.9f,2.5f,3.5f,5f,
		0.3f,0.4f,0.5f,0.5f,0.4f,0.7f
	};

	/// <summary>
	/// The base speed of each walk animation. No entry is zero, which keeps the division in
	/// GetWalkAnimationBlendSpeed defined.
	/// </summary>
	public static float[] walkAnimationSpeed = new float[]
	{
		0.3f, 1, 0.5f, 0.5f, 0.6f, 0.4f, 0.7f, 0.6f, 0.8f, 0.3f,
		0.3f, 0.3f, 0.6f, 0.5f, 0.4f, 0.4f
	};

	/// <summary>
	/// Collects every walk animation whose base speed lies within 0.05 of speed. The returned list
	/// is never empty.
	/// </summary>
	public static List<int> GetWalkAnimationIndexList ( float speed ) {
		List<int> indexList = new List<int>();

		for ( int i = 0; i < walkAnimationSpeed.Length; i++ ) {
			// For example, speed 0.5 matches indexes 2, 3 and 13 (each 0.5), while 0.6 at index 4
			// is 0.1 away and misses.
			if ( Mathf.Abs ( walkAnimationSpeed [i] - speed ) <= 0.05f ) {
				indexList.Add ( i );
			}
		}

		// With no match, the fallback depends on comparing speed with ENEMY_DIE_EVENT_DELAY (1.5).
		// Speed 2 gives [1], and speed 1.2 gives [8].
		if ( indexList.Count < 1 ) {
			if ( speed > ENEMY_DIE_EVENT_DELAY ) {
				indexList.Add ( 1 );
			}
			else {
				indexList.Add ( 8 );
			}
		}
		return indexList;
	}

	/// <summary>
	/// Adds 0.5 to the ratio of current speed over the animation's base speed. For example, index 0
	/// (0.3) at speed 0.6 gives 0.5 + 2 = 2.5. An index outside 0 to 15 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static float GetWalkAnimationBlendSpeed ( int animationIndex , float currentSpeed ) {
		return walkBlendMinAmound + currentSpeed / walkAnimationSpeed [animationIndex];
	}

	// 몬스터, 타워 등의 타겟 지점을 위한 y오프셋값
	public static Vector3 UNITY_TARGET_OFFSET = new Vector3(0, 0.5f ,0);
	/// <summary>
	/// One unit up, which is twice the height of UNITY_TARGET_OFFSET.
	/// </summary>
	public static Vector3 UNITY_SIGHT_OFFSET = new Vector3(0, 1 ,0);

	#endregion

	#region 영혼석 100% 상승 목표 강화를 위한 상수
	/// <summary>
	/// Each survivor bonus tops out at 0.25.
	/// </summary>
	public const float Survivor_MaxData_increaseHP = 0.25f;
	public const float Survivor_MaxData_increaseDamage = 0.25f;
	public const float Survivor_MaxData_increaseMagazine = 0.25f;
	public const float Survivor_MaxData_decreaseReloadSpeed = 0.25f;
	public const float Survivor_MaxData_decreaseFireRate = 0.25f;
	public const float Survivor_MaxData_chanceOfItemDrop = 0.25f;
	#endregion

	#region 무기 100% 상승 목표 강화를 위한 상수
	/// <summary>
	/// The magazine cap is an int, while the other weapon caps are floats.
	/// </summary>
	public const int Weapon_MaxData_magazineBullet = 30;
	public const float Weapon_MaxData_damage = 50;
	public const float Weapon_MaxData_rateofFire = 1;
	public const float Weapon_MaxData_rateofReload = 1;
	#endregion

	public const int Parts_Price = -50;
}
