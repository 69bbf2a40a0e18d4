/*
 * This is the base for Remote behaviours. InitializeRemote caches the sibling Avatar_Remote and
 * the transform that subclasses use.
 */
using UnityEngine;


public class Remote : MonoBehaviour
{
	protected		Avatar_Remote				m_avatarRemote;
	protected		Transform					remoteTransform;

	
	public virtual void InitializeRemote()
	{
		m_avatarRemote							= gameObject.GetComponent<Avatar_Remote>();
		remoteTransform							= gameObject.transform;
	}
}
