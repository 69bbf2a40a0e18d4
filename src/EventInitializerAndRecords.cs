/*
 * Creates the shared EventManager at startup and declares record types that pair an index with an
 * event key.
 */
using System;
using UnityEngine;
using GameKernel;

/// <summary>
/// 이벤트 초기화하기.
/// </summary>
[AppInitializer(-65000)]
class EventInitializer : RootScript.IAppInitializer
{
	public void InitializeApplication()
	{
		EventManager manager = new EventManager();
		// Registers the new manager with Document under the EventManager type.
		Document.SetClass<EventManager>(manager);
	}
}

/// <summary>
/// 이벤트 붙일 그릇
/// </summary>
class Record_EventHandler : GameKernel.IRecord
{
	public IEventBehaviour[] behaviours = null;
	public readonly int Index;
	public readonly string EventKey = string.Empty;
	public readonly RepeatMode RepeatMode;
}

public class Record_EventKey : Record
{
	public readonly int Index;
	public readonly string EventKey = string.Empty;	
}
