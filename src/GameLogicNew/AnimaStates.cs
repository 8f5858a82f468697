namespace GameLogicNew
{
	public enum AnimaStateType { AnimaStateJump, AnimaStateMove, AnimaStateSkill, AnimaStateDie, AnimaStateAppear, AnimaStateIdle, AnimaStateHurt }

	/// <summary>
	/// A state that plays the controller's clip on Begin: over and over when it loops, else once
	/// and then on to its next state (a state with no next state stays on its last frame).
	/// </summary>
	public class AnimaStatePlay : AnimaStateBase
	{
		protected bool _loop;
		protected AnimaStateType? _nextState;

		public override void Begin(AnimaController animaCtrl)
		{
			base.Begin(animaCtrl);
			play();
		}

		protected virtual void play()
		{
			_animaCtrl.Animation.Play();
		}

		public override void Update()
		{
			if (_animaCtrl.IsPlaying())
				return;
			if (_loop)
				play();
			else if (_nextState != null)
				_animaCtrl.ChangeState(_nextState.Value);
		}
	}

	public class AnimaStateMove : AnimaStatePlay
	{
		public AnimaStateMove() { _loop = true; }
	}

	public class AnimaStateIdle : AnimaStatePlay
	{
		public AnimaStateIdle() { _loop = true; }
	}

	public class AnimaStateJump : AnimaStatePlay
	{
		public AnimaStateJump() { _nextState = AnimaStateType.AnimaStateMove; }
	}

	public class AnimaStateHurt : AnimaStatePlay
	{
		public AnimaStateHurt() { _nextState = AnimaStateType.AnimaStateMove; }
	}

	/// <summary>
	/// Plays the clip named by the controller's TempSkillAnimName, then moves on.
	/// </summary>
	public class AnimaStateSkill : AnimaStatePlay
	{
		public AnimaStateSkill() { _nextState = AnimaStateType.AnimaStateMove; }

		protected override void play()
		{
			_animaCtrl.Animation.Play(_animaCtrl.TempSkillAnimName);
		}
	}

	/// <summary>
	/// Comes on stage with its collider on, then idles.
	/// </summary>
	public class AnimaStateAppear : AnimaStatePlay
	{
		public AnimaStateAppear() { _nextState = AnimaStateType.AnimaStateIdle; }

		public override void Begin(AnimaController animaCtrl)
		{
			base.Begin(animaCtrl);
			_animaCtrl.SetBoxColliderEnable(true);
		}
	}

	/// <summary>
	/// Turns the collider off and stays down.
	/// </summary>
	public class AnimaStateDie : AnimaStatePlay
	{
		public override void Begin(AnimaController animaCtrl)
		{
			base.Begin(animaCtrl);
			_animaCtrl.SetBoxColliderEnable(false);
		}
	}
}
