/*
 * Test panel that reads guild commands from text inputs and forwards them to GuildManager.
 * ShowApplications is the path by which an applicant list comes back into a label.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Clan/Panel_GuildTest", "Anchor_Center")]
public class UIPanel_GuildTest: MonoBehaviour {

	[SerializeField]
	private UIInput guildCreate;
	[SerializeField]
	private UIInput guildApply;
	[SerializeField]
	private UILabel guildApplyList;
	[SerializeField]
    private UIInput guildApplyAccept;
	[SerializeField]
    private UIInput guildApplyReject;
	[SerializeField]
    private UIInput guildKick;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_GuildTest>(this);
	}


	public void OnClick_Button_Create()
	{
		// Each handler returns quietly when its input field is unassigned.
		if(null==guildCreate)
			return;
		
		string guildName = guildCreate.text;

		GuildManager.instance.CreateGuild(guildName);
	}


    public void OnClick_Button_Apply()
	{
		if(null==guildApply)
			return;
		
		int clanNo = 0;
		// Non-numeric text aborts with no message. The guild number to apply to parses as an int,
		// while the accept, reject and kick targets below parse as long.
		if (!int.TryParse(guildApply.text, out clanNo))
			return;

		GuildManager.instance.ApplyGuild(clanNo);
		
	}

	public void OnClick_Button_ApplicationList()
	{

        GuildManager.instance.ShowApplications();
	}

	
	public void OnClick_Button_ApplicationAccept()
	{
		if(null==guildApplyAccept)
			return;
		
		long targetUserNo = 0;
		if (!long.TryParse(guildApplyAccept.text, out targetUserNo))
			return;
		
		
		Debug.Log("Clan Accept TargetNo : " + targetUserNo.ToString());
        GuildManager.instance.AcceptApplication(targetUserNo);
	}

	
	public void OnClick_Button_ApplicationReject()
	{
		if(null==guildApplyReject)
			return;
		
		long targetUserNo = 0;
		if (!long.TryParse(guildApplyReject.text, out targetUserNo))
			return;

        GuildManager.instance.RejectApplication(targetUserNo);
	}

	
	public void OnClick_Button_ClannerKick()
	{
		if(null==guildKick)
			return;		
		
		long targetUserNo = 0;
		if (!long.TryParse(guildKick.text, out targetUserNo))
			return;

        GuildManager.instance.KickClanner(targetUserNo);
	}

	public void OnClick_Button_ClanLogin()
	{
        GuildManager.instance.ClannerLogin();
	}

	/// <summary>
	/// If no list label is assigned, the applicants are written to the warning log instead.
	/// </summary>
	public void ShowApplications(string Applicants)
	{
		if(null==guildApplyList)
		{
			Debug.LogWarning("GuildAppliacationList : " + Applicants);
			return;
		}
		
		guildApplyList.text = Applicants;
	}
}
