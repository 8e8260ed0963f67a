/*
 * Checks three groups of screens on the shared test World: the bomb keypad with its countdown,
 * field objects (a coin, two rats and an outfit) and menu panels. Each test builds a named screen
 * and drives it with Click or with timed Engine frames. It then reads labels, scene objects, the
 * static Bomb and RamboState fields, or the console text that World captures. Frame lengths
 * matter, because several checks sit just before and just after a time limit.
 */
using UnityEngine;
using Xunit;

public class BombTests : World
{
    static GameObject Arm()
    {
        Screens.Build("bomb");
        return GameObject.Find("BombPanel");
    }

    /// <summary>
    /// Presses one keypad button per character, named "Button " plus the digit.
    /// </summary>
    static void Type(string digits)
    {
        foreach (char digit in digits)
            Click("Button " + digit);
    }

    [Fact]
    public void TheBombCountsDownTenSecondsAndKillsOnTheEleventh()
    {
        Arm();
        // The shown code is six digits, which the other tests read back from Bomb.randomString.
        Assert.Matches("^[0-9]{6}$", Find<dfLabel>("RandomLabel").Text);
        Assert.Equal("TIME TO DEATH: 10", Find<dfLabel>("CountDown").Text);
        // Ten one-second frames bring the display from 10 down to 0 without killing; only the
        // eleventh second kills.
        for (int i = 0; i < 10; i++)
            Engine.Frame(1);
        Assert.Equal("TIME TO DEATH: 0", Find<dfLabel>("CountDown").Text);
        Assert.False(Bomb.dead);
        Engine.Frame(1);
        Assert.True(Bomb.dead);
    }

    [Fact]
    public void TheShownCodeAndEnterDefuseTheBombAndTheNextBombCountsAgain()
    {
        GameObject panel = Arm();
        Type(Bomb.randomString);
        Click("Button Enter");
        Assert.True(Bomb.enter);
        Assert.False(panel.activeSelf);
        // Reactivating the panel arms the next bomb; one second later it reads 9, so the count
        // started again from 10.
        panel.SetActive(true);
        Engine.Frame(1);
        Assert.Equal("TIME TO DEATH: 9", Find<dfLabel>("CountDown").Text);
    }

    [Fact]
    public void AWrongFirstDigitKillsOnTheNextFrame()
    {
        Arm();
        // Adding one modulo 10 always gives a different first digit, for example 9 becomes 0.
        Type(((Bomb.randomString[0] - '0' + 1) % 10).ToString());
        Assert.False(Bomb.dead);
        // The wrong digit kills only on the next frame, not on the click itself.
        Engine.Frame(0.1f);
        Assert.True(Bomb.dead);
    }

    [Fact]
    public void ASeventhDigitClearsTheInputAndKills()
    {
        Arm();
        // Six correct digits plus a seventh clear the input and kill at once, with no frame run.
        Type(Bomb.randomString + "0");
        Assert.Equal("", Bomb.inputString);
        Assert.True(Bomb.dead);
    }

    [Fact]
    public void EnterAfterFiveDigitsKills()
    {
        GameObject panel = Arm();
        Type(Bomb.randomString.Substring(0, 5));
        Click("Button Enter");
        // Enter after five digits kills, leaves the panel open and leaves enter unset.
        Assert.True(Bomb.dead);
        Assert.False(Bomb.enter);
        Assert.True(panel.activeSelf);
    }
}

public class FieldTests : World
{
    [Fact]
    public void ACoinCollectsItselfAfterOneSecond()
    {
        RamboState.dola = 50;
        RamboState.score = 7;
        Screens.Build("coin");
        Vector3 at = GameObject.Find("Coin").transform.position;
        // At 0.5 s the coin is still waiting; at 1.1 s it has collected itself.
        Engine.Frame(0.5f);
        Assert.Equal(50, RamboState.dola);
        Engine.Frame(0.6f);
        // Collecting adds 200 to dola (50 to 250) and 300 to score (7 to 307).
        Assert.Equal(250, RamboState.dola);
        Assert.Equal(307, RamboState.score);
        GameObject text = GameObject.Find("FloatingText(Clone)");
        Assert.Equal("200", text.GetComponent<TextMesh>().text);
        // The floating text shows 200 and sits one unit lower on z than the coin; the effect
        // spawns at the coin's own position.
        Assert.Equal(at + new Vector3(0, 0, -1), text.transform.position);
        Assert.Equal(at, GameObject.Find("hieuungbanvang(Clone)").transform.position);
        Assert.Null(GameObject.Find("Coin"));
        Assert.Contains("Sound: anvatpham", output.ToString());
    }

    [Fact]
    public void AShotRatIsRemovedAfterFourSeconds()
    {
        Screens.Build("rats");
        // 39 frames of 0.1 s reach 3.9 s, just under four; one more 0.2 s frame passes it.
        for (int i = 0; i < 39; i++)
            Engine.Frame(0.1f);
        Assert.NotNull(GameObject.Find("ChuotgiaBan"));
        Engine.Frame(0.2f);
        Assert.Null(GameObject.Find("ChuotgiaBan"));
    }

    [Fact]
    public void AnExplodingRatFliesUpSpinsFallsAndBurns()
    {
        Screens.Build("rats");
        ChuotgiaNoControl rat = Find<ChuotgiaNoControl>("ChuotgiaNo");
        Engine.Frame(0.1f);
        Assert.True(rat.rigidbody.velocity.y > 0);
        Assert.True(rat.transform.eulerAngles.z > 0);
        // The loop stops once the rat drops below y = 1, capped at 40 frames (4 s).
        for (int i = 0; i < 40 && rat.transform.position.y >= 1; i++)
            Engine.Frame(0.1f);
        Assert.False(rat.than.activeSelf);
        float landed = rat.transform.eulerAngles.z;
        // On the frame after landing, than appears, the collider turns off and the spin stops at
        // the landed angle.
        Engine.Frame(0.1f);
        Assert.True(rat.than.activeSelf);
        Assert.False(rat.GetComponent<BoxCollider>().enabled);
        Assert.Equal(landed, rat.transform.eulerAngles.z);
        // Two more seconds are enough for the rat to be gone.
        for (int i = 0; i < 20; i++)
            Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("ChuotgiaNo"));
    }

    [Fact]
    public void AnOutfitSetsTheTextureAndAddsItsHealth()
    {
        RamboState.state_clothes = 10;
        RamboState.HP_RAMBO = 5;
        Screens.Build("outfit");
        Engine.Frame(0.02f);
        Clothers hero = Find<Clothers>("Rambo");
        // With outfit 10 and HP_RAMBO 5, the test expects hp_rambo 20 and texture slot 0 holding
        // clothes[10].
        Assert.Equal(20, RamboState.hp_rambo);
        Assert.Same(hero.clothes[10], hero.mt_rambo.GetTexture(0));
    }

    [Theory]
    [InlineData(7, 3)]
    [InlineData(0, 0)]
    public void OnlySomeOutfitsGiveFreeSaves(int outfit, int saves)
    {
        RamboState.state_clothes = outfit;
        RamboState.saveme_free = 2;
        Screens.Build("outfit");
        Engine.Frame(0.02f);
        Assert.Equal(saves, RamboState.saveme_free);
    }
}

public class MenuTests : World
{
    // Builds the radial menu screen and runs the first frame, where the helper's Start hooks the menu.
    static dfRadialMenu OpenSurface()
    {
        Screens.Build("radialmenu");
        Engine.Frame(0.02f);
        return Find<dfRadialMenu>("RadialMenu");
    }

    [Fact]
    public void FreeCoinButtonsCloseThePanelAndShowAds()
    {
        Screens.Build("freecoin");
        Click("Bt_back_freecoin");
        // Back moves the panel to x = -4000.
        Assert.Equal(new Vector3(-4000, 0, 0), Find<dfPanel>("Freecoin").RelativePosition);
        Click("Bt_vungle");
        Click("Bt_tapjoy");
        // Carriage returns are stripped so the check holds under either line ending.
        Assert.Equal("Ad: Vungle video\nAd: Tapjoy offer wall\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void ARightClickOpensTheRadialMenuThereAndASecondClosesIt()
    {
        dfRadialMenu menu = OpenSurface();
        Click("Surface", dfMouseButtons.Right, 300, 150);
        Assert.True(menu.IsOpen);
        Assert.True(menu.host.IsVisible);
        // A right click at (300, 150) puts the menu host at (200, 100).
        Assert.Equal(new Vector3(200, 100, 0), menu.host.RelativePosition);
        // The same right click a second time shuts the menu and hides the host.
        Click("Surface", dfMouseButtons.Right, 300, 150);
        Assert.False(menu.IsOpen);
        Assert.False(menu.host.IsVisible);
    }

    [Fact]
    public void ALeftClickOrAUsedEventLeavesTheRadialMenuShut()
    {
        dfRadialMenu menu = OpenSurface();
        Click("Surface", dfMouseButtons.Left, 300, 150);
        dfMouseEventArgs used = new dfMouseEventArgs(dfMouseButtons.Right, new Vector2(300, 150));
        // Use marks the event as handled; passing it straight to OnMouseDown shows that the
        // handler then opens nothing.
        used.Use();
        Find<RadialContextMenu>("Surface").OnMouseDown(Find<dfPanel>("Surface"), used);
        Assert.False(menu.IsOpen);
        Assert.False(menu.host.IsVisible);
    }
}
