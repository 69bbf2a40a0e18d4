/*
 * When its GameObject is destroyed, unregisters the panel type given to SetPanelType from
 * PanelRoot.
 */
using UnityEngine;
using System;

public class PanelAutoUnRegister : MonoBehaviour {

	private Type panelType;

	public void SetPanelType(Type type)
	{
		panelType = type;
	}

	void OnDestroy()
	{
		PanelRoot.Unregister(panelType);
	}
}
