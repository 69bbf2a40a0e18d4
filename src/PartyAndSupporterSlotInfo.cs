/*
 * Serializable pairs, each linking one slot widget with a separate GameObject named allow, so both
 * can be assigned together in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class PartySlotInfo
{
	public UIItem_PartySlot	partySlot;
	
	public GameObject allow;	
}

[System.Serializable]
public class SupporterSlotInfo
{
	public UIHero_Icon_Sub          supporterSlot;
	
	public GameObject allow;	
}
