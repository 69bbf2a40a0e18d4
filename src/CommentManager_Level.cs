using UnityEngine;

/// <summary>
/// Puts a short line over a party hero's button when something happens to it in battle (tag,
/// kill, death, being hit, the friend arriving and leaving). Lines are locale keys
/// "HeroComment.Level.&lt;event&gt;"; an event whose key the table lacks says nothing. A hit
/// speaks only now and then, and no line follows another within commentCoolTime unless it is a
/// tag or friend line.
/// </summary>
public class CommentManager_Level : MonoBehaviour
{
	public float commentCoolTime = 5f;
	public float damageCommentRate = 0.05f;

	private float m_fLastCommentTime = float.MinValue;

	public void OnTagHero(Avatar i_avatar)
	{
		Comment(i_avatar, "HeroComment.Level.Tag", true);
	}

	public void OnDead(Avatar i_avatar, Avatar i_avatarCaster)
	{
		Comment(i_avatarCaster, "HeroComment.Level.Kill", false);
		Comment(i_avatar, "HeroComment.Level.Dead", true);
	}

	public void OnDamage(Avatar i_avatarCaster, Avatar i_avatarTarget)
	{
		if (Random.value < damageCommentRate)
			Comment(i_avatarTarget, "HeroComment.Level.Damage", false);
	}

	public void OnCallFriend()
	{
		Comment(AvatarManager.instance.avatarFriend, "HeroComment.Level.CallFriend", true);
	}

	public void OnLeaveFriend()
	{
		Comment(AvatarManager.instance.avatarFriend, "HeroComment.Level.LeaveFriend", true);
	}

	/// <summary>
	/// Only heroes that have a button on the player panel get the line; monsters match none.
	/// </summary>
	private void Comment(Avatar i_avatar, string i_stringCommentIndex, bool i_isForce)
	{
		if (null == i_avatar || null == i_avatar.formula || !LocaleString.Has(i_stringCommentIndex))
			return;
		if (!i_isForce && Time.time - m_fLastCommentTime < commentCoolTime)
			return;

		UIPanel_Level_Player panel = FindObjectOfType(typeof(UIPanel_Level_Player)) as UIPanel_Level_Player;
		if (null == panel)
			return;

		m_fLastCommentTime = Time.time;
		panel.HeroComment(i_avatar.formula.currentStatus.playHeroInfo, i_stringCommentIndex);
	}
}
