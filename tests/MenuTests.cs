/*
 * Checks the in-game exit popup, which Escape opens, the No button hides and the Yes button
 * answers by calling Application.Quit. Also checks PlayerScripts, whose movement follows the
 * Vertical and Horizontal axes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EscapeShowsTheExitPopupNoHidesItYesQuits()
    {
        Play.Fresh();
        GameScene.Menus();
        var popup = Host.Objects.Single(o => o.name == "Popup").GetComponent<PopUpMenuScriptInGame>();
        Host.Run(0.1f);
        Assert.False(popup.PopupExitMenuUI.activeSelf);

        Host.PressKey(KeyCode.Escape);
        Host.Run(0.04f);
        Assert.True(popup.PopupExitMenuUI.activeSelf);
        popup.NoButton();
        Host.Frame();
        Assert.False(popup.PopupExitMenuUI.activeSelf);
        Assert.False(Host.QuitCalled);
        popup.YesButton();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void FreeMoverGoesForwardAndTurnsWithTheAxes()
    {
        Play.Fresh();
        var mover = new GameObject("Mover").AddComponent<PlayerScripts>();
        Host.SetAxis("Vertical", 1f);
        Host.Frame();
        // One frame with Vertical at 1 is expected to move the mover 0.5 along z.
        Assert.Equal(0.5f, mover.transform.position.z, 3);

        Host.SetAxis("Vertical", 0f);
        Host.SetAxis("Horizontal", 0.5f);
        Host.Run(0.5f);
        Host.SetAxis("Horizontal", 0f);
        // After half a second of turning, playerMovementLeft is expected to shift x by 1 and leave
        // z at 0.5.
        mover.playerMovementLeft();
        Assert.Equal(1f, mover.transform.position.x, 3);
        Assert.Equal(0.5f, mover.transform.position.z, 3);
    }
}
