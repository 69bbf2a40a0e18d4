/*
 * Empty component that declares no fields or methods.
 */
using UnityEngine;

public class UIMyGuild : MonoBehaviour 
{
}
