/*
 * Message view whose accept button disables the message input and whose delete button enables it
 * again; FriendID is a plain stored value.
 */
using UnityEngine;

public class UIPanel_Mail_Message : MonoBehaviour
{
    public UILabel Label_Name;
    public UIInput Label_Message;
	
	int friendID;
    public int FriendID 
    {
    	get{ return friendID; }
    	set{ friendID = value;}
    }
    
    private void OnClick_Btn_Accept()
    {
        Label_Message.enabled = false;
    }
    
    private void OnClick_Btn_Delete()
    {
        Label_Message.enabled = true;
    }
}
