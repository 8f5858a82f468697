/*
 * Base animation state. It keeps its type from Init and the controller from Begin, and runs an
 * optional callback at End. Begin plays the controller's audio for the type, and Update does
 * nothing by default.
 */
namespace GameLogicNew
{
	public class AnimaStateBase
	{
		protected AnimaController		_animaCtrl;
		protected EventDelegate.Callback	_endCallback;
		protected AnimaStateType		_animaStateType;

		public EventDelegate.Callback EndCallback
		{
			get	{ return _endCallback; }
		}

		public AnimaStateType AnimaStateType
		{
			get { return _animaStateType; }
		}

		public virtual void Init(AnimaStateType animaStateType)
		{
			_animaStateType = animaStateType;
		}

		public virtual void Begin(AnimaController animaCtrl)
		{
			_animaCtrl = animaCtrl;
			_animaCtrl.PlayAudiosFromStateType(_animaStateType);
		}

		public virtual void Update()
		{
		}

		public virtual void End()
		{
			if (EndCallback != null)
			{
				EndCallback();
			}
		}

		public virtual void SetEndCallback(EventDelegate.Callback callback)
		{
			// A new callback replaces the previous one. It stays set across later Begin/End
			// cycles.
			_endCallback = callback;
		}
	}	
}
