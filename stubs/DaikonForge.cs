// Stand-in for the Daikon Forge GUI: only the controls and members that the game's scripts call.
// Nothing is drawn, so draw order and keyboard focus do nothing; a control keeps its position,
// size, visibility and content.
using System;
using UnityEngine;

public class dfControl : MonoBehaviour
{
    public Vector3 RelativePosition { get; set; }
    public Vector2 Size { get; set; }
    public bool IsVisible { get; set; } = true;

    public void Show() { IsVisible = true; }
    public void Hide() { IsVisible = false; }
    public void BringToFront() { }
    public void Focus() { }

    public Vector2 GetHitPosition(dfMouseEventArgs args)
    {
        return args.Position - (Vector2)RelativePosition;
    }
}

public class dfLabel : dfControl
{
    public string Text { get; set; }
}

public class dfButton : dfControl
{
    public string BackgroundSprite { get; set; }
}

public class dfPanel : dfControl
{
}

public class dfCoverflow : dfControl
{
    public int selectedIndex;
}

[Flags]
public enum dfMouseButtons { None = 0, Left = 1, Right = 2, Middle = 4 }

public class dfMouseEventArgs
{
    public dfMouseEventArgs(dfMouseButtons buttons, Vector2 position)
    {
        Buttons = buttons;
        Position = position;
    }

    public dfMouseButtons Buttons { get; private set; }
    public Vector2 Position { get; private set; }
    public bool Used { get; private set; }

    public void Use() { Used = true; }
}

public class dfRadialMenu : MonoBehaviour
{
    public dfControl host;
    public event Action<dfRadialMenu> MenuClosed;

    public bool IsOpen { get; private set; }

    public void Open() { IsOpen = true; }

    public void Close()
    {
        IsOpen = false;
        if (MenuClosed != null)
            MenuClosed(this);
    }
}

// The frames between start and end are drawing, which is not rebuilt: Play lands on the end value.
public class dfTweenVector3 : MonoBehaviour
{
    public dfControl Target;
    public Vector3 EndValue;

    public void Play() { Target.RelativePosition = EndValue; }
}
