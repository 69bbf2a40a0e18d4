/*
 * An empty MonoBehaviour component with no fields or behaviour.
 */
using UnityEngine;
using AssetBundles;


public class UIGuild_Search : MonoBehaviour
{
	
}
