using UnityEngine;
using System.Collections.Generic;
using static RootScript;
using GameKernel;
using System.Linq;

/// <summary>
/// Back-key stack. The last added token is undone first; with an empty stack the exit command runs
/// instead.
/// </summary>
public class UndoRoot : MonoBehaviour
{
    private static UndoRoot instance = null;

    public static bool UndoEnable = true;

    /// <summary>
    /// Command, panel token을 담아놓는 리스트
    /// </summary>
    private LinkedList<TokenBase> list = new LinkedList<TokenBase>();
    /// <summary>
    /// 마지막에 실행할 undo-command
    /// </summary>
    private UndoCommand exitCommand = null;

    /// <summary>
    /// Command token 혹은 Panel token으로 둘 중 하나의 형식만 가지고있는다.
    /// 이미 Undo된 토큰은 파괴할 때 원래 없는걸로 취급한다.
    /// </summary>
    public abstract class TokenBase
    {
        public abstract void Undo();
        public abstract bool CheckMatch(TokenBase other);
    }

    /// <summary>
    /// panel을 추적하는 토큰. 추적을 중단시키고 해당 panel을 닫으면 된다.
    /// 추적을 중단 시키는 시점은 다른 panel이 stack된 경우 혹은 Undo() 한 경우이다.
    /// </summary>
    private class TokenPanel : TokenBase
    {
        public MonoBehaviour panelScript;
        public System.Type panelType;

        public override void Undo()
        {
            // panel script에 달려있는 UndoRoot 소멸자 스크립트와의 연결을 끊는다
            // 중간에 Destroy 가 되면 Null object 상태가 되며, 이후로는 null 인지만 체크한다
            var autoParent = panelScript.GetComponent<AutoDeleteUndoPanel>();
            // Unlinking first stops the helper's OnDestroy from searching the stack again for a
            // token already popped.
            autoParent.UnlinkPanel();

            PanelRoot.Hide(panelType);
        }
        public override bool CheckMatch(TokenBase other)
        {
            // Panel tokens match by panel type only, so a probe token needs no script.
            var otherPanelToken = other as TokenPanel;
            if (otherPanelToken == null)
                return false;
            if (otherPanelToken.panelType != panelType)
                return false;

            return true;
        }
    }

    /// <summary>
    /// command를 추적하는 토큰. 추적을 중단시키고 누락된 command를 호출해주면 된다.
    /// 추적을 중단 시키는 시점은 다른 panel이 stack 된 경우, 혹은 정상적으로 실행이 필요한 command일 경우이다.
    /// relatedScript가 null 인 경우, autoScript는 null 이 되며,  연결이 끊어지는 경우는 없다.
    /// 어쨌든, UndoRoot 스크립트 객체가 null 인지만(Destroy 체크말고) 확인하는건 괜찮고, 보통은 autoScript를 체크하면 된다.
    /// </summary>
    private class TokenCommand : TokenBase
    {
        public UndoCommand command;
        public AutoDeleteUndoCommand autoScript;

        public override void Undo()
        {
            if (autoScript != null)
                autoScript.UnlinkCommand();
            if (command != null)
                command.Invoke();
        }
        public override bool CheckMatch(TokenBase other)
        {
            // Command tokens never match anything, so RemoveCommandFromStack never removes a
            // token.
            return false;
        }
    }

    // 돌아갈 명령에 대한 토큰
    public delegate void UndoCommand();

    public static void RegisterExitCommand(UndoCommand command)
    {
        // Ignored until Awake has set the instance. A later call replaces the earlier exit
        // command.
        if (instance == null)
            return;

        instance.exitCommand = command;
    }

    void Awake()
    {
        // Any newer UndoRoot replaces the static instance here.
        RootScript.Register<UndoRoot>(this);
        instance = this;
        UndoEnable = true;
    }
    void Update()
    {
        if (!Input.GetKeyUp(KeyCode.Escape))
            return;
        
        if (!UndoEnable)
            return;

        if (!Player_Info.instance.IsUseTouch())
            return;

        // An empty lock key is passed. If the lock fails, the back key is dropped for this frame.
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        Undo();
    }

    /// <summary>
    /// panel을 Hide 시키는 명령을 stack 한다.
    /// exitPanel 을 체크하지 않을 경우, 튜토리얼 중 cage나 sortie가 열림을 방지하기 위함. 현재는 postion, inventory 등등에 해당된다.
    /// </summary>
    public static void StackPanel<T>(T panelScript, bool exitPanel = false) where T : MonoBehaviour
    {
        if (instance == null)
            return;
        // Before the "EndTutorial" history exists, only panels stacked with exitPanel true are
        // tracked.
        if (exitPanel == false)
        {
            if (GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial") == false)
                return;
        }

        var panelType = typeof(T);
        var token = new TokenPanel { panelType = panelType, panelScript = panelScript };
        instance.list.AddLast(token);

        // panel 의 소멸시점 추적
        var scriptHelper = panelScript.gameObject.AddComponent<AutoDeleteUndoPanel>();
        scriptHelper.SetPanel(typeof(T), panelScript);
    }
    public static void RemovePanelFromStack(System.Type panelType)
    {
        if (instance == null)
            return;

        TokenBase checkToken;
        var token = new TokenPanel { panelType = panelType };
        checkToken = token;

        removeMatchToken(checkToken);

    }
    public static void RemoveCommandFromStack(UndoCommand undoCommand)
    {
        if (instance == null)
            return;

        TokenBase checkToken;
        var token = new TokenCommand { command = undoCommand };
        checkToken = token;

        removeMatchToken(checkToken);

    }
    private static void removeMatchToken(TokenBase checkToken)
    {
        TokenBase lastMatchToken = null;
        // This keeps the last match, so with duplicate types the most recently stacked panel is
        // removed.
        foreach (var x in instance.list)
        {
            if (x.CheckMatch(checkToken) == false)
                continue;
            lastMatchToken = x;
        }
        if (lastMatchToken == null)
            return;

        instance.list.Remove(lastMatchToken);
    }

    // The same with the panel's type named, as the gem shop and hack exit panels call it
    public static void StackCommand<T>(T relatedScript, UndoCommand undoCommand, bool exitPanel = false) where T : MonoBehaviour { StackCommand((MonoBehaviour)relatedScript, undoCommand, exitPanel); }

    /// <summary>
    /// 유니티 오브젝트에 달라붙지 않는 사용자 정의의 커맨드 delegate를 받아 stack 한다. 대표적으로 exit 버튼이 있다
    /// relatedScript 가 null 이 아닌 경우, 해당 object 가 소멸되는 시점에서 목록에서 자동 제거된다
    /// </summary>
    public static void StackCommand(MonoBehaviour relatedScript, UndoCommand undoCommand, bool exitPanel = false)
    {
        if (instance == null)
        {
            Debug.LogError("null UndoRoot");
            return;
        }
        if (exitPanel == false)
        {
            if (GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial") == false)
                return;
        }

        // Without a related object, the token stays until it is undone or Clear is called.
        if (relatedScript == null)
        {
            TokenBase t = new TokenCommand { command = undoCommand };
            instance.list.AddLast(t);
            return;
        }

        var scriptHelper = relatedScript.gameObject.AddComponent<AutoDeleteUndoCommand>();
        scriptHelper.SetCommand(undoCommand);
        TokenBase token = new TokenCommand { command = undoCommand, autoScript = scriptHelper };

        instance.list.AddLast(token);
        
    }

    public static void Undo()
    {
        if (instance == null)
        {
            Debug.LogError("null UndoRoot");
            return;
        }

        if (instance.list.Count <= 0)
        {
            if (instance.exitCommand == null)
                return;
            instance.exitCommand();
            return;
        }

        // The token is removed before Undo so that callbacks stacking new tokens do not pop it
        // again.
        var token = instance.list.Last.Value;

        instance.list.RemoveLast();
        token.Undo();
    }
    /// <summary>
    /// Clear does not touch the exit command or the helper components already attached.
    /// </summary>
    public static void Clear()
    {
        if (instance == null)
            return;

        instance.list.Clear();
    }
}
