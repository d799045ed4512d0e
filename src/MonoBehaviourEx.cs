using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour that runs actions on its object, one step each frame.
/// </summary>
public class MonoBehaviourEx : MonoBehaviour
{
	private List<Actions.Action> m_actions = new List<Actions.Action>();

	public void RunAction(Actions.Action action)
	{
		action.Start(transform);
		m_actions.Add(action);
	}

	void Update()
	{
		// A step may start another action, so the running ones are stepped from a copy.
		foreach(Actions.Action action in m_actions.ToArray())
		{
			if(action.Step(Time.deltaTime))
				m_actions.Remove(action);
		}
	}
}
