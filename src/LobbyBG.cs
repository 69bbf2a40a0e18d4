/*
 * Holds one lobby background. Awake maps the hero position nodes at array indices 0 to 2 onto
 * party slots. The background exposes the renderers to fade and the objects to destroy, so
 * LobbyBGRoot can cross-fade between backgrounds. Avatars are placed per slot and can be handed to
 * another background with MoveAvatarsTo.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 로비 배경
/// </summary>
public class LobbyBG : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private LobbyBGHeroNode[] positions = null;

    [UnityEngine.SerializeField]
    private MeshRenderer[] fadeOutRenderers = null;

    [UnityEngine.SerializeField]
    private GameObject[] fadeOutDestroys = null;

    /// <summary>
    /// Filled only in Awake, so slots must be configured before any SetAvatar or GetNode call.
    /// </summary>
    private Dictionary<Player_Info.ePartySlot, LobbyBGHeroNode> nodes = new Dictionary<Player_Info.ePartySlot, LobbyBGHeroNode>();

    #region property
    public MeshRenderer[] FadeInOutRenderers
    {
        get
        {
            return this.fadeOutRenderers;
        }
    }

    public GameObject[] FadeOutDestroyTargets
    {
        get
        {
            return this.fadeOutDestroys;
        }
    }
    #endregion

    #region unity
    void Awake()
    {
        for (int i = 0; i < this.positions.Length; ++i)
        {
            if (this.positions[i] == null)
                continue;

            // Only indices 0, 1 and 2 are cast to ePartySlot. Higher indices are logged and
            // skipped, and null entries leave that slot without a node.
            if (i > 2)
            {
                Debug.LogError("invalid slot " + this.gameObject + " " + i);
                continue;
            }

            this.nodes.Add((Player_Info.ePartySlot)i, this.positions[i]);
        }
    }
    #endregion

    #region member
    // 배경 설정이 바뀔 경우에 캐릭터들을 옮기는 용도
    public void MoveAvatarsTo(LobbyBG otherBG)
    {
        // Each node's avatar, null included, goes to the same slot of otherBG. A slot that otherBG
        // lacks is logged there and skipped.
        foreach (var pair in nodes)
        {
            otherBG.SetAvatar(pair.Key, pair.Value.Avatar);
        }
    }

    public void SetAvatar(Player_Info.ePartySlot i_slot, Avatar i_avatar)
    {
        LobbyBGHeroNode node;
        if (!this.nodes.TryGetValue(i_slot, out node))
        {
            Debug.LogError("cannot find " + i_slot + " from " + this.gameObject);
            return;
        }

        node.SetAvatar(i_avatar);
    }

    /// <summary>
    /// Returns null for an unmapped slot without logging, unlike SetAvatar.
    /// </summary>
    public LobbyBGHeroNode GetNode(Player_Info.ePartySlot i_slot)
    {
        LobbyBGHeroNode node;
        if (!this.nodes.TryGetValue(i_slot, out node))
        {
            return null;
        }

        return node;
    }
    #endregion
}
