using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Push an Undo command into stack.
/// Pop a Undo command fro stack.
/// </summary>
public class UndoSupport : MonoBehaviour
{
    public enum Command
    {
        LoadLevel,
        ChangeUIState,
        ClosePanel,
        QuitApplication,
    }

    /// <summary>
    /// This is set while Escape is reported down, so one press triggers one Undo.
    /// </summary>
    private bool pressEsc;

    [SerializeField]
    bool undoWithEsc = true;

    // undo command holder
    Stack<Token> stack = new Stack<Token>();

    #region Unity Built-in methods

    // Use this for initialization
    void Awake()
    {
        // Reset is called after registration, so the stack starts empty.
        RootScript.Register<UndoSupport>(this);
        Reset();
    }

    //捕获ESC键，只能在PC上用
    public void Update()
    {
        if (!undoWithEsc)
            return;

        bool keydown = Input.GetKeyDown(KeyCode.Escape);

        if (keydown)
        {
            if (!pressEsc)
            {
                pressEsc = true;
                Undo();
            }
        }
        else
        {
            pressEsc = false;
        }
    }

    #endregion

    #region Public functions

    /// <summary>
    /// Push an undo command.
    /// </summary>
    /// <param name="command"></param>
    public void Push(Command command)
    {
        // Clearing before pushing means only one command is held, so undo is a single step.
        stack.Clear();
        stack.Push(new Token(command));
    }

    public void Push(Command command, object value)
    {
        stack.Clear();
        stack.Push(new Token(command, value));
    }
    /// <summary>
    /// Clean up the stack
    /// </summary>
    public void Reset()
    {
        stack.Clear();
    }

    /// <summary>
    /// Undo a command
    /// </summary>
    public void Undo()
    {
        // An empty stack only logs, so Escape with nothing pushed does nothing.
        if (stack.Count <= 0)
        {
            Debug.LogWarning("No item in UNDO stack");
            return;
        }

        var token = stack.Pop();

        switch (token.Command)
        {
            case Command.QuitApplication:
                LevelFacade.Quit();
                break;
            case Command.LoadLevel:
                // Value must be a string here, a Type for ClosePanel, and something that unboxes
                // as int for ChangeUIState, or the cast throws.
                LevelFacade.LoadLevel((String)token.Value);
                break;
            case Command.ClosePanel:
                PanelRoot.Hide((Type)token.Value);
                break;
            case Command.ChangeUIState:
                PanelRoot.SetState((PanelRoot.UIState)(int)token.Value);
                break;
        }
    }

    #endregion

    /// <summary>
    /// Undo command
    /// </summary>
    private class Token
    {
        public readonly Command Command;

        //command matched value. 
        //Command.ChangeUIState   -> PanelRoot.UIState
        //Command.ClosePanel      -> panel type
        //Command.LoadLevel       -> level name
        public readonly object Value;

        /// <summary>
        /// Used for commands such as QuitApplication that need no value.
        /// </summary>
        public Token(Command command)
        {
            Command = command;
            Value = null;
        }

        public Token(Command command, object value)
        {
            Command = command;
            Value = value;
        }
    }
}
