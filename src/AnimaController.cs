/*
 * Drives a character's animation through state objects, one per AnimaStateType, built in Init and
 * switched by ChangeState. Only one state is current at a time. Unity's per-frame Update forwards
 * to that state. Each state's Begin receives this controller, which gives it access to the
 * Animation component, the collider switch and the per-state audio. PlaySkill stores the clip name
 * in TempSkillAnimName before switching to the skill state.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogicNew;

[System.Serializable]
public class CharacterAudioFromAnima
{
	public AnimaStateType AnimaStateType;
	public AudioClip      AudioClip;
}

public class AnimaController : MonoBehaviour
{
	public List<Transform>	AttackPoints;
	public List<CharacterAudioFromAnima> CharacterAudioFromAnimas;

	private Character				_character;
	private Animation				_animation;
	private AnimaStateBase			_curAnimaState;
	/// <summary>
	/// Init fills this with seven entries. ChangeState indexes it directly, so any type not added
	/// in Init throws KeyNotFoundException.
	/// </summary>
	private Dictionary<AnimaStateType, AnimaStateBase>	_allAnimaStates;
	private BoxCollider				_boxCollider;

	public string TempSkillAnimName;

	public Character Character
	{
		get { return _character; }
		set	{ _character = value; }
	}

	public Animation Animation
	{
		get { return _animation; }
	}

	public AnimaStateBase CurAnimaState
	{
		get { return _curAnimaState; }
	}

	/// <summary>
	/// Each state is Init'd with its own type so that its AnimaStateType property identifies it.
	/// The BoxCollider is then cached and enabled. Calling Init again replaces every state with a
	/// fresh one.
	/// </summary>
	public void Init(Character character)
	{
		_character = character;
		_animation = GetComponent<Animation>();

		_allAnimaStates = new Dictionary<AnimaStateType, AnimaStateBase>();
		AnimaStateBase animaState;
		AnimaStateType animaStateType;
		
		animaState = new AnimaStateJump();
		animaStateType = AnimaStateType.AnimaStateJump;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);
		
		animaState = new AnimaStateMove();
		animaStateType = AnimaStateType.AnimaStateMove;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);

		animaState = new AnimaStateSkill();
		animaStateType = AnimaStateType.AnimaStateSkill;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);
		
		animaState = new AnimaStateDie();
		animaStateType = AnimaStateType.AnimaStateDie;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);

		animaState = new AnimaStateAppear();
		animaStateType = AnimaStateType.AnimaStateAppear;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);

		animaState = new AnimaStateIdle();
		animaStateType = AnimaStateType.AnimaStateIdle;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);

		animaState = new AnimaStateHurt();
		animaStateType = AnimaStateType.AnimaStateHurt;
		_allAnimaStates.Add(animaStateType, animaState);
		animaState.Init(animaStateType);

		_boxCollider = GetComponent<BoxCollider>();
		SetBoxColliderEnable(true);
	}

	public void ChangeState(AnimaStateType stateType)
	{
		if (_allAnimaStates == null)
		{
			// This is lazy setup for when ChangeState runs before Init, and in that case the
			// character stays null.
			Init(null);
		}

		AnimaStateBase oldState = _curAnimaState;
		// Requesting the current type again is ignored, so End and Begin don't run twice.
		if (oldState != null &&	oldState.AnimaStateType == stateType)
		{
			return;
		}
		if (oldState != null)
		{
			// Clearing this before End means that code run from End, such as the end callback,
			// sees no current state.
			_curAnimaState = null;
			oldState.End();
		}

		_curAnimaState = _allAnimaStates[stateType];
		_curAnimaState.Begin(this);
	}

	void Update ()
	{
		if (_curAnimaState != null)
		{
			_curAnimaState.Update();
		}
	}

	public bool IsPlaying()
	{
		return _animation.isPlaying;
	}

	public void PlaySkill(string skillAnim)
	{
		TempSkillAnimName = skillAnim;
		ChangeState(AnimaStateType.AnimaStateSkill);
	}

	public void SetBoxColliderEnable(bool enable)
	{
		_boxCollider.enabled = enable;
	}

	public void PlayAudiosFromStateType(AnimaStateType animaStateType)
	{
		// The loop stops at the first match, so later entries for the same type never play. A type
		// with no entry plays nothing.
		foreach(var per in CharacterAudioFromAnimas)
		{
			if (per.AnimaStateType == animaStateType)
			{
				SoundController.m_pIns.PlaySound(per.AudioClip, false);
				break;
			}
		}
	}
}
