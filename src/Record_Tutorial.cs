/*
 * Table record for a tutorial entry. It holds an action key, behaviours with dialog, wait-widget
 * and time-stop settings, a save flag and a next index.
 */
using System;
public class Record_Tutorial : GameKernel.IRecord {
	public readonly int Index;
	public readonly string ActionKey;
	public Behaviour[] behaviours;
	public readonly bool SaveProgress;
	public readonly int NextIndex;

	public class Behaviour {
		public readonly string DialogPrefab;
		public readonly string DialogStringKey;
		public readonly string WaitWidget;
		public readonly string WaitUserActionKey;
		public readonly bool StopTime;
	}
}
