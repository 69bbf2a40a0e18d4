/*
 * A slot that accepts runes of one fixed type and holds at most one rune. SetRune validates the
 * new rune, deactivates the current one and activates the replacement, so the rune bonuses always
 * reflect only the rune in the slot.
 */
using UnityEngine;

public class Rune_Slot
{
	/* enum */

	public enum eResult
	{
		success,
		invalidType,
		invalidRune,
		invalidSlot,
	};

	/**/

	public Rune_Slot( Record_Rune_Info.eType i_eSlotType ) {	slotType = i_eSlotType;	}

	public Record_Rune_Info.eType slotType	{	get; protected set;	}
	public Formula_Rune formulaRune		{	get; protected set;	}

	public eResult SetRune( Formula_Rune i_formulaRune )
	{
		// A null rune is allowed and clears the slot. Only non-null runes are checked for validity
		// and type.
		if ( null != i_formulaRune	&&	false == i_formulaRune.isValid )
			return eResult.invalidRune;
		if ( null != i_formulaRune	&&	slotType != i_formulaRune.recordRuneInfo.Type )
			return eResult.invalidType;

		// The old rune is removed before the new one is applied, so its bonus is never counted
		// together with the new rune's. A rejected rune leaves the current rune active.
		if ( null != formulaRune )
			formulaRune.Deactivate();
		formulaRune = i_formulaRune;
		if ( null != formulaRune )
			formulaRune.Activate();
		
		return eResult.success;
	}
};
