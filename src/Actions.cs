using UnityEngine;

namespace Actions
{
	/// <summary>
	/// Something done to an object over frames; Step gives true once it has finished.
	/// </summary>
	public abstract class Action
	{
		protected Transform m_target;

		public virtual void Start(Transform target)
		{
			m_target = target;
		}

		public abstract bool Step(float deltaTime);
	}

	/// <summary>
	/// Runs its actions one after another; the next one starts in the step in which the one
	/// before it finishes.
	/// </summary>
	public class Sequence : Action
	{
		private Action[] m_actions;
		private int m_current;

		public static Sequence Create(params Action[] actions)
		{
			Sequence sequence = new Sequence();
			sequence.m_actions = actions;
			return sequence;
		}

		public override void Start(Transform target)
		{
			base.Start(target);
			m_current = 0;
			if(m_actions.Length > 0)
				m_actions[0].Start(target);
		}

		public override bool Step(float deltaTime)
		{
			while(m_current < m_actions.Length)
			{
				if(!m_actions[m_current].Step(deltaTime))
					return false;
				deltaTime = 0;
				if(++m_current < m_actions.Length)
					m_actions[m_current].Start(m_target);
			}
			return true;
		}
	}

	/// <summary>
	/// Moves the object in a straight line from where it is when the action starts.
	/// </summary>
	public class MoveTo : Action
	{
		private float m_duration, m_elapsed;
		private Vector3 m_from, m_to;

		public static MoveTo Create(float duration, Vector3 position)
		{
			MoveTo move = new MoveTo();
			move.m_duration = duration;
			move.m_to = position;
			return move;
		}

		public override void Start(Transform target)
		{
			base.Start(target);
			m_from = target.position;
			m_elapsed = 0;
		}

		public override bool Step(float deltaTime)
		{
			m_elapsed += deltaTime;
			if(m_elapsed >= m_duration)
			{
				m_target.position = m_to;
				return true;
			}
			m_target.position = Vector3.Lerp(m_from, m_to, m_elapsed / m_duration);
			return false;
		}
	}

	/// <summary>
	/// Calls a function once.
	/// </summary>
	public class CallFunc : Action
	{
		private System.Action m_function;

		public static CallFunc Create(System.Action function)
		{
			CallFunc call = new CallFunc();
			call.m_function = function;
			return call;
		}

		public override bool Step(float deltaTime)
		{
			m_function();
			return true;
		}
	}
}
