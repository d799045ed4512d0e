/*
 * Swaps the positions of two GameObjects that are handed in one at a time through Add. The first
 * two distinct objects fill the pair, and the second one starts Exchange. Exchange moves each
 * object to the other's x and y over TimeOfExchange seconds, or at once if that time is negative,
 * and each keeps its own z. Start and finish callbacks receive the pair, and a busy flag makes Add
 * ignore objects until both moves end and the pair is cleared.
 */
using System;
using UnityEngine;

public class PositionExchanger
{
	// .:: PRIVATE FIELDS SECTION ::. //
	GameObject 
		m_objectFirst, 
		m_objectSecond;
	Action<GameObject> m_onAdd = null;
	Action<GameObject, GameObject>
		m_onFinishEchange = null, 
		m_onStartEchange = null;
	float 
		m_timeToExchanging = 1.0f,	 
		m_timeToStartExchanging = 0f;
	/// <summary>
	/// Set when a swap starts and cleared in RunFinishAction; while it is set, Add does nothing.
	/// </summary>
	bool m_inAction = false;

	// .:: PUBLIC METHODS SECTION ::. //
	public void 
		Add(GameObject obj)
	{
		if(!m_inAction)
		{
			// OnAdd fires for each accepted object while the pair is incomplete, before the object
			// is stored, so it also fires for a repeated first object that will not fill the
			// second slot.
			if(m_onAdd != null && !ReadyToExchange)
				m_onAdd(obj);
			if(m_objectFirst == null)
				m_objectFirst = obj;
			else if(m_objectSecond == null && m_objectFirst != obj)
				m_objectSecond = obj;
			
			if(ReadyToExchange)
			{
				m_inAction = true;
				Exchange();
			}
		}
	}
	 
	// .:: PUBLIC PROPERTIES SECTION ::. //
	public Action<GameObject> OnAdd
	{
		get{return m_onAdd;}
		set{m_onAdd = value;}
	}
	public Action<GameObject, GameObject> OnFinishExchange
	{
		get{return m_onFinishEchange;}
		set{m_onFinishEchange = value;}
	}
	public Action<GameObject, GameObject> OnStartExchange
	{
		get{return m_onStartEchange;}
		set{m_onStartEchange = value;}
	}
	bool ReadyToExchange
	{
		get
		{
			return m_objectFirst != null && m_objectSecond != null;
		}
		 
	}
	public float TimeOfExchange
	{
		get{return m_timeToExchanging;}
		set{m_timeToExchanging = value;}
	}
	public float ExchangeDelay
	{
		get{return m_timeToStartExchanging;}
		set{m_timeToStartExchanging = value;}
	}
	
	// .:: METHODS OF CONTROL (PRIVATE) ::. //
	void Exchange()
	{
		if(m_onStartEchange != null)
			m_onStartEchange(m_objectFirst, m_objectSecond);
		bool onFinishReady = false;
		
		// Targets swap x and y but keep each object's own z: the first moves to the second's x,y
		// with the first's z, and the second does the reverse.
		Vector3 prevPosFirst = new Vector3(m_objectFirst.transform.position.x, m_objectFirst.transform.position.y, m_objectSecond.transform.position.z);
		Vector3 prevPosSecond = new Vector3(m_objectSecond.transform.position.x, m_objectSecond.transform.position.y, m_objectFirst.transform.position.z);
		MonoBehaviourEx controlElementFirst = null;
		MonoBehaviourEx controlElementSecond = null;
		if(m_objectFirst.GetComponent<MonoBehaviourEx>()==null)
			controlElementFirst = m_objectFirst.AddComponent<GameElement>() ;
		else
			controlElementFirst = m_objectFirst.GetComponent<MonoBehaviourEx>();
		if(m_objectSecond.GetComponent<MonoBehaviourEx>()==null)
			controlElementSecond = m_objectSecond.AddComponent<GameElement>() ;
		else
			controlElementSecond = m_objectSecond.GetComponent<MonoBehaviourEx>();
		
		// A time of zero still goes through the animated path; only a negative time snaps both
		// objects at once.
		if(m_timeToExchanging >= 0)
		{
			controlElementFirst.RunAction(
				Actions.Sequence.Create(
					Actions.MoveTo.Create(m_timeToExchanging, prevPosSecond),
					Actions.CallFunc.Create(()=>{RunFinishAction(ref onFinishReady);}))
			);
			controlElementSecond.RunAction(
	 			Actions.Sequence.Create(
					Actions.MoveTo.Create(m_timeToExchanging, prevPosFirst),
					Actions.CallFunc.Create(()=>{RunFinishAction(ref onFinishReady);}))
			);
		}
		else
		{
			controlElementFirst.transform.position = prevPosSecond;
			controlElementSecond.transform.position = prevPosFirst;
			onFinishReady = true;
			RunFinishAction(ref onFinishReady);
		}
	}
	
	/// <summary>
	/// Both move sequences share the captured onFinishReady flag: the first to end only sets it,
	/// and the second fires the finish callback and frees the exchanger.
	/// </summary>
	void RunFinishAction(ref bool onFinishReady)
	{
		if(onFinishReady)
		{
			if(m_onFinishEchange != null)
				m_onFinishEchange(m_objectFirst, m_objectSecond);
			m_objectFirst = null;
			m_objectSecond = null;
			// Cleared only here, so Add is ignored until both objects have finished moving.
			m_inAction = false;
		}
		else
			onFinishReady = true;
	}
	
	//______________________________INLINEs__________________
	public bool HaveFirstObject
	{
		get
		{
			return m_objectFirst != null;
		}
	}
	public void ReIniFirstObj()
	{
		m_objectFirst = null;
	}
}
