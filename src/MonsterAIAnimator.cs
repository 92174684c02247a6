using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the monster's Animator through the parameters named in GlobalData and keeps the flags
/// MonsterAIControl waits on (hit reaction, attack, standing up, tripping) set for the length of
/// their animations.
/// </summary>
public class MonsterAIAnimator : MonoBehaviour
{
	public Animator monAnim;

	//공격 애니메이션 종류 (2보다 크면 물기)
	public int attackTypeIndex;

	//피격 반응, 그 밖의 한 번 재생되는 애니메이션(공격, 일어서기, 넘어진 뒤 일어서기)의 길이
	public float hitTime = GlobalData.KNOCKBACK_DURATION;
	public float actionTime = 1f;

	private float hitEndTime;
	private float actionEndTime;
	private float standEndTime;
	private float tripEndTime;
	private bool isTripping;

	public bool IsHitted
	{
		get { return Time.time < hitEndTime; }
	}

	public bool isAction
	{
		get { return Time.time < actionEndTime; }
	}

	public bool IsStanding
	{
		get { return Time.time < standEndTime; }
	}

	public bool IsTripped
	{
		get { return isTripping || Time.time < tripEndTime; }
	}

	/// <summary>
	/// A monster taken from the pool starts whole: both arms and legs, not tripped, caged or
	/// lying.
	/// </summary>
	void OnEnable()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_HAVE_ARM, true);
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_HAVE_LEG, true);
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_ISTRIP, false);
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_ISCAGED, false);
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_FAKEDEAD, false);

		attackTypeIndex = 0;
		isTripping = false;
		tripEndTime = 0f;
		standEndTime = 0f;
		ResetAnimation();
	}

	/// <summary>
	/// Picks one of the walk animations made for this speed (GlobalData.GetWalkAnimationIndexList).
	/// </summary>
	public void SetAnimationType(float speed)
	{
		List<int> walkIndexList = GlobalData.GetWalkAnimationIndexList(speed);

		monAnim.SetFloat(GlobalData.ANIMATION_PARAM_WALK_MOTION_TYPE, walkIndexList[Random.Range(0, walkIndexList.Count)]);
	}

	public void MonsterAnimate_Walk(float blend, bool grounded)
	{
		monAnim.SetFloat(GlobalData.ANIMATION_PARAM_WALK, blend);
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_GROUND, grounded);
	}

	public void MonsterTriggerAnimate(MonsterAnimatorStateType stateType)
	{
		switch(stateType)
		{
			case MonsterAnimatorStateType.Attack01:
				monAnim.SetFloat(GlobalData.ANIMATION_PARAM_ATTACK_TYPE, attackTypeIndex);
				monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_ATTACK);
				actionEndTime = Time.time + actionTime;
				break;
		}
	}

	public void MonsterHitAnimate()
	{
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_HIT);
		hitEndTime = Time.time + hitTime;
	}

	public void MonsterHitAnimate(MonsterPartsType partsType, PartsSide partsSide)
	{
		monAnim.SetFloat(GlobalData.ANIMATION_PARAM_SIDE, (int)partsSide);
		MonsterHitAnimate();
	}

	public void MonsterExplosionHitAnimate()
	{
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_EXPLOSION_HIT);
	}

	public void MonsterLostLegAnimate()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_HAVE_LEG, false);
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_LOST_LEG);
	}

	public void MonsterLostArmAnimate()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_HAVE_ARM, false);
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_LOST_ARM);
	}

	public void MonsterDieAnimate()
	{
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_DIE);
	}

	public void MonsterFakeDead()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_FAKEDEAD, true);
	}

	public void MonsterFakeDeadEnd()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_FAKEDEAD, false);
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_STAND);
		standEndTime = Time.time + actionTime;
	}

	public void MonsterStanding(bool frontFalling)
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_STANDFRONT, frontFalling);
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_STAND);
		standEndTime = Time.time + actionTime;
	}

	public void MonsterCagedStart()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_ISCAGED, true);
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_CAGE);
	}

	public void MonsterCagedEnd()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_ISCAGED, false);
	}

	public void MonsterTripped()
	{
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_TRIP);
		isTripping = true;
	}

	/// <summary>
	/// The monster gets up after a trip; IsTripped stays on until that animation is over.
	/// </summary>
	public void MonsterTrippedEnd()
	{
		monAnim.SetBool(GlobalData.ANIMATION_PARAM_ISTRIP, false);
		monAnim.SetTrigger(GlobalData.ANIMATION_PARAM_TRIPEND);
		isTripping = false;
		tripEndTime = Time.time + actionTime;
	}

	/// <summary>
	/// Ends a running hit reaction or attack.
	/// </summary>
	public void ResetAnimation()
	{
		hitEndTime = 0f;
		actionEndTime = 0f;
	}
}
