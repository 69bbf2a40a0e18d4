/*
 * Tracks which event keys have run and when, decides which registered handlers a key should
 * trigger, and runs those handlers one at a time. Keys reach TryExecute directly, through the
 * group checkers that TryCheck consults, or by being reserved and later released by
 * ExecuteAllReservation. Matching handlers are queued, beginNextExecute starts the first one, and
 * NextStep advances the queue. Each key that TryExecute processes is stamped in eventHistory,
 * which both the repeat rules and the saved bit string read. LoadFrom fills history from a base64
 * bit set, ToBase64 writes it back, and uploads go through EventSaveAgent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

internal class EventManager
{
	/// <summary>
	/// One registration of a behaviour under an event key; RepeatMode decides on which TryExecute
	/// calls it gets queued.
	/// </summary>
	private class EventHandler
	{
		public RepeatMode RepeatMode;

		public int UserLevelMin;

		public int UserLevelMax;

		public IEventBehaviour Behaviour;
	}

	/// <summary>
	/// Bit capacity of the saved flag string; ToBase64 sets bits by record Index, and BitArray.Set
	/// throws for an index at or above this size.
	/// </summary>
	public const int MaxEvent = 1024;

	private bool executing;

	/// <summary>
	/// Start of the current session; a history stamp earlier than this counts as not run this
	/// login, which is what RepeatMode.EveryLogin tests.
	/// </summary>
	private DateTime loginTime;

	/// <summary>
	/// When set, TryExecute returns before queueing or stamping anything, and save skips the
	/// upload.
	/// </summary>
	private bool skipExecute;

	private Dictionary<string, IEventBehaviour> behaviours = new Dictionary<string, IEventBehaviour>();

	/// <summary>
	/// Last run time per event key; presence alone means the key has run, and the time feeds the
	/// EveryDay and EveryLogin checks.
	/// </summary>
	private Dictionary<string, DateTime> eventHistory = new Dictionary<string, DateTime>();

	private Dictionary<string, List<EventManager.EventHandler>> eventHandlers = new Dictionary<string, List<EventManager.EventHandler>>();

	private Dictionary<string, List<IEventChecker>> eventCheckers = new Dictionary<string, List<IEventChecker>>();

	/// <summary>
	/// Keys held back while this is non-empty: TryExecute appends new keys here instead of running
	/// them, so they keep their order behind earlier reservations.
	/// </summary>
	private Queue<string> reservedEvents = new Queue<string>();

	/// <summary>
	/// Handlers waiting to run; the head is the next one beginNextExecute starts.
	/// </summary>
	private Queue<EventManager.EventHandler> executeQueue = new Queue<EventManager.EventHandler>();

	/// <summary>
	/// Stamps the login time only; behaviours and checkers are registered by initManager, which
	/// runs from ClearMemory.
	/// </summary>
	public EventManager()
	{
		this.loginTime = DateTime.Now;
	}

	/// <summary>
	/// Behaviours are keyed by BehaviourName for CreateBehaviour; checkers are grouped by the name
	/// TryCheck receives, and one group can hold several checkers, asked in this order.
	/// </summary>
	private void initManager()
	{
		this.RegisterBehaviour(new EventBehaviourTutorialDialog());
		this.RegisterBehaviour(new EventBehaviourWaitClick());
		this.RegisterBehaviour(new EventBehaviourPopupShop());
		this.RegisterBehaviour(new EventBehaviourOpenWorldmap());
		this.RegisterBehaviour(new EventBehaviourCallEventKey());
		this.RegisterBehaviour(new EventBehaviourSaveEventKey());
		this.RegisterBehaviour(new EventBehaviourTopMenuDescription());
		this.RegisterBehaviour(new EventBehaviourReward());
		this.RegisterBehaviour(new EventBehaviourUIEventBlocker());
		this.RegisterChecker("BeforeLobbyEnter", new EventCheckerTutorialStep());
		this.RegisterChecker("AfterLobbyEnter", new EventCheckerTutorialStep());
		this.RegisterChecker("AfterLobbyEvent", new EventCheckerUserLevel());
		this.RegisterChecker("AfterLobbyEvent", new EventCheckerStageClear());
		this.RegisterChecker("AfterLobbyEvent", new EventCheckerTutorialStep());
	}

	/// <summary>
	/// Resets session state and re-registers behaviours and checkers; eventHandlers is not cleared,
	/// so registered handlers stay. Clearing behaviours and checkers first keeps initManager from
	/// logging duplicates or adding each checker twice.
	/// </summary>
	public void ClearMemory()
	{
		this.eventHistory.Clear();
		this.eventCheckers.Clear();
		this.behaviours.Clear();
		this.reservedEvents.Clear();
		this.executing = false;
		this.executeQueue.Clear();
		this.loginTime = DateTime.Now;
		this.initManager();
	}

	/// <summary>
	/// Each set bit i names the Table_EventKey record found by i; in BitArray's byte order, bit 0
	/// of the first byte is index 0, bit 1 is index 1, and so on. A null or empty string leaves
	/// history unchanged and skips EventSaveAgent.Initialize, and text that is not valid base64
	/// makes FromBase64String throw.
	/// </summary>
	public void LoadFrom(string flagBase64)
	{
		if (string.IsNullOrEmpty(flagBase64))
		{
			return;
		}
		GameKernel.TableBase tableBase = GameKernel.GameDatabase.FindTable("Table_EventKey");
		byte[] bytes = Convert.FromBase64String(flagBase64);
		BitArray bitArray = new BitArray(bytes);
		for (int i = 0; i < bitArray.Length; i++)
		{
			if (bitArray[i])
			{
				Record_EventKey record_EventKey = tableBase.Find(i) as Record_EventKey;
				if (record_EventKey == null)
				{
					UnityEngine.Debug.LogError("invalid event key " + i);
				}
				else
				{
					// Recorded just before the login time and without a sync. As a result, loaded
					// EveryLogin keys rerun this session, and EveryDay keys do not rerun
					// today.
					this.eventHistory[record_EventKey.EventKey] = this.loginTime.AddTicks(-1L);
				}
			}
		}
		// Runs after history is loaded so the agent's saved snapshot matches it and an unchanged
		// state is not uploaded again.
		EventSaveAgent.Initialize();
	}

	/// <summary>
	/// Builds the bit set from every Table_EventKey record whose key HasHistory reports, which
	/// includes keys still waiting in reservedEvents.
	/// </summary>
	public string ToBase64()
	{
		BitArray bitArray = new BitArray(MaxEvent);
		int num = -1;
		GameKernel.TableBase tableBase = GameKernel.GameDatabase.FindTable("Table_EventKey");
		foreach (GameKernel.IRecord current in tableBase.Values)
		{
			Record_EventKey record_EventKey = current as Record_EventKey;
			if (this.HasHistory(record_EventKey.EventKey))
			{
				num = Mathf.Max(num, record_EventKey.Index);
				bitArray.Set(record_EventKey.Index, true);
			}
		}
		// Trims the bit set to the highest set index plus one, or to one bit when nothing is set.
		// For a highest index of 10, Length becomes 11 and the array gets 11 / 8 + 1 = 2 bytes;
		// Length 8 also gives 2 bytes, the last one zero.
		if (num < 0)
		{
			bitArray.Length = 1;
		}
		else
		{
			bitArray.Length = num + 1;
		}
		byte[] array = new byte[bitArray.Length / 8 + 1];
		bitArray.CopyTo(array, 0);
		return Convert.ToBase64String(array);
	}

	private void save()
	{
		if (this.skipExecute)
		{
			return;
		}
		EventSaveAgent.TrySaveEvent();
	}

	/// <summary>
	/// First registration wins; a second behaviour with the same BehaviourName is logged and
	/// dropped.
	/// </summary>
	public void RegisterBehaviour(IEventBehaviour behaviour)
	{
		if (this.behaviours.ContainsKey(behaviour.BehaviourName))
		{
			UnityEngine.Debug.LogError("DUPLICATE EVENT KEY " + behaviour.BehaviourName);
			return;
		}
		this.behaviours.Add(behaviour.BehaviourName, behaviour);
	}

	/// <summary>
	/// Looks up the registered behaviour by name and has it build a new one from the XML node; an
	/// unknown name returns null.
	/// </summary>
	public IEventBehaviour CreateBehaviour(string eventKey, XmlNode node)
	{
		IEventBehaviour eventBehaviour;
		if (!this.behaviours.TryGetValue(eventKey, out eventBehaviour))
		{
			return null;
		}
		return eventBehaviour.CreateFromNode(node);
	}

	/// <summary>
	/// Handlers for one key accumulate in registration order with no duplicate check, so
	/// registering the same behaviour twice queues it twice.
	/// </summary>
	public void RegisterHandler(string eventKey, RepeatMode repeatMode, IEventBehaviour behaviour)
	{
		List<EventManager.EventHandler> list;
		if (!this.eventHandlers.TryGetValue(eventKey, out list))
		{
			list = new List<EventManager.EventHandler>();
			this.eventHandlers.Add(eventKey, list);
		}
		List<EventManager.EventHandler> handlerList = list;
		EventManager.EventHandler eventHandler = new EventManager.EventHandler();
		eventHandler.RepeatMode = repeatMode;
		eventHandler.Behaviour = behaviour;
		handlerList.Add(eventHandler);
	}

	public void RegisterChecker(string eventGroup, IEventChecker checker)
	{
		List<IEventChecker> list;
		if (!this.eventCheckers.TryGetValue(eventGroup, out list))
		{
			list = new List<IEventChecker>();
			this.eventCheckers.Add(eventGroup, list);
		}
		list.Add(checker);
	}

	/// <summary>
	/// Each checker of the group is asked in order, and every non-empty key it returns goes through
	/// TryExecute unforced; an unknown group does nothing.
	/// </summary>
	public void TryCheck(string eventGroup)
	{
		List<IEventChecker> list;
		if (!this.eventCheckers.TryGetValue(eventGroup, out list))
		{
			return;
		}
		foreach (IEventChecker current in list)
		{
			string text = current.Check(eventGroup);
			if (!string.IsNullOrEmpty(text))
			{
				this.TryExecute(text, false);
			}
		}
	}

	public void ReserveEvent(string eventKey)
	{
		this.reservedEvents.Enqueue(eventKey);
	}

	public void ClearReservations()
	{
		this.reservedEvents.Clear();
	}

	/// <summary>
	/// The queue is copied and cleared before running because TryExecute sends keys back into
	/// reservedEvents while it is non-empty; without the clear, every key would only be reserved
	/// again.
	/// </summary>
	public void ExecuteAllReservation()
	{
		string[] array = this.reservedEvents.ToArray();
		this.reservedEvents.Clear();
		for (int i = 0; i < array.Length; i++)
		{
			string eventKey = array[i];
			this.TryExecute(eventKey, false);
		}
	}

	/// <summary>
	/// Counts a key as run even when it is only reserved and not yet executed.
	/// </summary>
	public bool HasHistory(string eventKey)
	{
		foreach (string current in this.reservedEvents)
		{
			if (current == eventKey)
			{
				return true;
			}
		}
		return this.eventHistory.ContainsKey(eventKey);
	}

	public bool HasWorkToDo()
	{
		return this.executeQueue.Count > 0;
	}

	/// <summary>
	/// For example, with login at 10:00 and a history stamp of 09:59 the same day, EveryLogin
	/// handlers are queued while EveryDay and DoNotRepeat ones are not. Keys with no registered
	/// handlers are still stamped and saved.
	/// </summary>
	public void TryExecute(string eventKey, bool forced = false)
	{
		if (this.skipExecute)
		{
			return;
		}
		if (this.reservedEvents.Count > 0)
		{
			this.ReserveEvent(eventKey);
			return;
		}
		DateTime dateTime;
		DateTime now = DateTime.Now;
		bool notRunThisLogin = false;
		bool notRunToday = false;
		bool neverRun = false;
		// A key with no history sets all three.
		if (!this.eventHistory.TryGetValue(eventKey, out dateTime))
		{
			notRunThisLogin = true;
			notRunToday = true;
			neverRun = true;
		}
		else
		{
			if (!this.isSameDate(dateTime, now))
			{
				notRunToday = true;
			}
			if (dateTime < this.loginTime)
			{
				notRunThisLogin = true;
			}
		}
		List<EventManager.EventHandler> list;
		if (!this.eventHandlers.TryGetValue(eventKey, out list))
		{
			this.saveEvent(eventKey, true);
			return;
		}
		foreach (EventManager.EventHandler current in list)
		{
			switch (current.RepeatMode)
			{
			case RepeatMode.DoNotRepeat:
				if (neverRun)
				{
					this.executeQueue.Enqueue(current);
				}
				break;
			case RepeatMode.EveryDay:
				if (notRunToday)
				{
					this.executeQueue.Enqueue(current);
				}
				break;
			case RepeatMode.EveryLogin:
				if (notRunThisLogin)
				{
					this.executeQueue.Enqueue(current);
				}
				break;
			case RepeatMode.Always:
				this.executeQueue.Enqueue(current);
				break;
			case RepeatMode.ForcedOnly:
				if (forced)
				{
					this.executeQueue.Enqueue(current);
				}
				break;
			}
		}
		// Restamps the key with now whether or not any handler was queued, so later EveryDay and
		// EveryLogin checks measure from this try.
		this.saveEvent(eventKey, true);
		// Starts the queue only when idle; while a handler runs, newly queued ones wait for
		// NextStep.
		if (!this.executing && this.executeQueue.Count > 0)
		{
			this.beginNextExecute();
		}
	}

	/// <summary>
	/// Clears executing when the queue is empty so the next TryExecute can start a run; otherwise
	/// it marks the manager busy and begins the dequeued behaviour.
	/// </summary>
	private void beginNextExecute()
	{
		if (this.executeQueue.Count <= 0)
		{
			this.executing = false;
			return;
		}
		this.executing = true;
		EventManager.EventHandler eventHandler = this.executeQueue.Dequeue();
		eventHandler.Behaviour.Begin();
	}

	/// <summary>
	/// Returns the name of the handler NextStep would start, or an empty string when nothing is
	/// queued.
	/// </summary>
	public string GetNextStepBehaviourName()
	{
		if (this.executeQueue.Count <= 0)
		{
			return string.Empty;
		}
		EventManager.EventHandler eventHandler = this.executeQueue.Peek();
		return eventHandler.Behaviour.BehaviourName;
	}

	public void NextStep()
	{
		this.beginNextExecute();
	}

	/// <summary>
	/// Drops queued handlers only; executing keeps its value until NextStep finds the queue empty.
	/// </summary>
	public void CancelAll()
	{
		this.executeQueue.Clear();
	}

	/// <summary>
	/// Compares calendar dates of DateTime.Now values, so the EveryDay window turns over at local
	/// midnight.
	/// </summary>
	private bool isSameDate(DateTime date1, DateTime date2)
	{
		return date1.Year == date2.Year && date1.Month == date2.Month && date1.Day == date2.Day;
	}

	private bool hasHistory(string eventKey)
	{
		return this.eventHistory.ContainsKey(eventKey);
	}

	private bool hasHistoryToday(string eventKey)
	{
		DateTime d;
		if (!this.eventHistory.TryGetValue(eventKey, out d))
		{
			return false;
		}
		DateTime now = DateTime.Now;
		return d.Year == now.Year && d.Month == now.Month && d.Day == now.Day;
	}

	/// <summary>
	/// With saveAndSync false, only the in-memory stamp changes and no upload is attempted.
	/// </summary>
	private void saveEvent(string eventKey, bool saveAndSync = true)
	{
		this.eventHistory[eventKey] = DateTime.Now;
		if (!saveAndSync)
		{
			return;
		}
		this.save();
	}

	/// <summary>
	/// Only the last key triggers save, so a batch of three keys stamps all three and uploads once;
	/// an empty array does nothing.
	/// </summary>
	public void SaveEventKey(string[] eventKeys)
	{
		for (int i = 0; i < eventKeys.Length; i++)
		{
			this.saveEvent(eventKeys[i], i >= eventKeys.Length - 1);
		}
	}

	public void SaveEventKey(string eventKey)
	{
		this.saveEvent(eventKey, true);
	}
}
