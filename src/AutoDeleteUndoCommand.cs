/*
 * On destruction, removes the linked command from UndoRoot's stack; UnlinkCommand, called when the
 * token undoes, suppresses that removal.
 */
using UnityEngine;

public class AutoDeleteUndoCommand : MonoBehaviour 
{
    UndoRoot.UndoCommand command;
    public void SetCommand(UndoRoot.UndoCommand command)
    {
        this.command = command;
    }
    public void UnlinkCommand()
    {
        command = null;
    }
    void OnDestroy()
    {
        if (command == null)
            return;

        UndoRoot.RemoveCommandFromStack(command);
    }
}
