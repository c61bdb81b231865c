/*
 * Tests for the car's dashboard buttons, weather and sky toggles, the seat-belt reminder, the
 * customization choices and the traffic-rule triggers. Each test builds a fresh Level(3), or a
 * bare GameObject, on top of Play, which clears the saved preferences and the game's boolean
 * flags. It then calls the button handlers directly or sends trigger messages by name with
 * SendMessage. It checks the ConstantClass flags, the sprites on the buttons' Image components and
 * the saved points. Time moves only through Engine.Frame(seconds), so timed locks and repeating
 * penalties are checked on either side of their deadline.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarButtonTests : Play
{
    [Fact]
    public void LightsCycleThroughThreeStates()
    {
        CarButtonFunctions buttons = new Level(3).buttons;
        Image light = buttons.LightBtn.GetComponent<Image>();
        // Three presses form the checked cycle: headlights 1 alone with LightS, then both with
        // LightDarkS, then both off with NoLightS.
        buttons.CarLightsPrompt();
        Assert.True(ConstantClass.CarHeadLights1 && !ConstantClass.CarHeadLights2);
        Assert.Same(buttons.LightS, light.sprite);
        buttons.CarLightsPrompt();
        Assert.True(ConstantClass.CarHeadLights1 && ConstantClass.CarHeadLights2);
        Assert.Same(buttons.LightDarkS, light.sprite);
        buttons.CarLightsPrompt();
        Assert.False(ConstantClass.CarHeadLights1 || ConstantClass.CarHeadLights2);
        Assert.Same(buttons.NoLightS, light.sprite);
    }

    [Fact]
    public void IndicatorsAndHazardAreOnOneAtATime()
    {
        CarButtonFunctions buttons = new Level(3).buttons;
        // Caution is switched on first so the left-indicator press can be seen to switch it off.
        // Each later press turns on one signal, turns off the one before it and puts that button's
        // simple sprite back.
        buttons.CautionButtonPrompt();
        buttons.LeftIndicatorPrompt();
        Assert.True(ConstantClass.LeftIndicatorLight && ConstantClass.LI);
        Assert.False(ConstantClass.CautionLights);
        Assert.Same(buttons.PressedLeftIndicator, buttons.LeftIndicatorBtn.GetComponent<Image>().sprite);

        buttons.RightIndicatorPrompt();
        Assert.True(ConstantClass.RightIndicatorLight && ConstantClass.RI);
        Assert.False(ConstantClass.LeftIndicatorLight);
        Assert.Same(buttons.LeftIndicatorSimple, buttons.LeftIndicatorBtn.GetComponent<Image>().sprite);

        buttons.CautionButtonPrompt();
        Assert.True(ConstantClass.CautionLights);
        Assert.False(ConstantClass.RightIndicatorLight);
        Assert.Same(buttons.PressedWarning, buttons.WarningButton.GetComponent<Image>().sprite);
        Assert.Same(buttons.RightIndicatorSimple, buttons.RightIndicatorBtn.GetComponent<Image>().sprite);

        // A second caution press turns it off and restores WarningSimple, so caution toggles
        // rather than cycling.
        buttons.CautionButtonPrompt();
        Assert.False(ConstantClass.CautionLights);
        Assert.Same(buttons.WarningSimple, buttons.WarningButton.GetComponent<Image>().sprite);
    }
}

public class WeatherTests : Play
{
    [Fact]
    public void RainAndSnowCycleAndTheButtonStaysLockedThreeSeconds()
    {
        CarButtonFunctions buttons = new Level(3).buttons;
        Button button = buttons.RainSnowButton.GetComponent<Button>();
        Image image = buttons.RainSnowButton.GetComponent<Image>();
        buttons.RainSnowPrompt();
        Assert.True(ConstantClass.Rain && buttons.Rain.activeSelf);
        Assert.Same(buttons.RainS, image.sprite);
        // While locked, the Button is disabled and the Image stops taking raycasts, so taps are
        // ignored on both counts.
        Assert.False(button.enabled || image.raycastTarget);
        // The 2.9 s frame stays just short of a 3 s lock, and 0.2 s more, 3.1 s in all, passes it.
        Engine.Frame(2.9f);
        Assert.False(button.enabled);
        Engine.Frame(0.2f);
        Assert.True(button.enabled && image.raycastTarget);

        // Weather cycles nothing, rain, snow, nothing, and switching to snow deactivates the Rain
        // object.
        buttons.RainSnowPrompt();
        Assert.True(ConstantClass.Snow && buttons.Snow.activeSelf);
        Assert.False(buttons.Rain.activeSelf);
        buttons.RainSnowPrompt();
        Assert.False(ConstantClass.Rain || ConstantClass.Snow || buttons.Snow.activeSelf);
        Assert.Same(buttons.NothingS, image.sprite);
    }

    [Fact]
    public void SkyCyclesDayEveningNight()
    {
        CarButtonFunctions buttons = new Level(3).buttons;
        Skybox sky = buttons.SkyBoxCamera.GetComponent<Skybox>();
        // Each press moves day to evening to night and back to day, activates one of the three sky
        // objects, sets its ConstantClass flag and swaps the material on the camera's Skybox.
        buttons.SkyBoxChange();
        Assert.True(buttons.Evening.activeSelf && ConstantClass.Evening);
        Assert.False(buttons.Day.activeSelf);
        Assert.Same(buttons.EveningSkyBoxMaterial, sky.material);
        buttons.SkyBoxChange();
        Assert.True(buttons.Night.activeSelf && ConstantClass.Night);
        Assert.Same(buttons.NightSkyBoxMaterial, sky.material);
        buttons.SkyBoxChange();
        Assert.True(buttons.Day.activeSelf);
        Assert.False(buttons.Night.activeSelf || ConstantClass.Evening || ConstantClass.Night);
        Assert.Same(buttons.DaySkyBoxMaterial, sky.material);
        Assert.Same(buttons.DayS, buttons.SkyboxButton.GetComponent<Image>().sprite);
    }

    [Fact]
    public void ATimeScaleOfZeroKeepsTheButtonLocked()
    {
        CarButtonFunctions buttons = new Level(3).buttons;
        buttons.SkyBoxChange();
        // With timeScale 0, five seconds of frames do not release the lock, so the lock is
        // expected to run on scaled time rather than real time.
        Time.timeScale = 0;
        Engine.Frame(5);
        Assert.False(buttons.SkyboxButton.GetComponent<Button>().enabled);
    }
}

public class SeatBeltTests : Play
{
    [Fact]
    public void TheReminderRepeatsUntilTheBeltIsOnWhichPaysOnce()
    {
        CarButtonFunctions buttons = new Level(3).buttons;
        GameObject popUp = PointsPopUp.Instance.PopUp;
        Animation animation = buttons.seatBeltBtn.GetComponent<Animation>();
        // After 4.6 s nothing has been taken, after 5.6 s 5 points have, and after 10.6 s 10, so
        // the penalty repeats every 5 s while the belt is off.
        Engine.Frame(0.1f);
        Engine.Frame(4.5f);
        Assert.Equal(0, SavedPoints);
        Engine.Frame(1);
        Assert.Equal(-5, SavedPoints);
        Assert.True(animation.isPlaying && popUp.activeSelf);
        Assert.Equal("-5 Fasten your seat belt", popUp.GetComponent<Text>().text);
        Engine.Frame(5);
        Assert.Equal(-10, SavedPoints);

        // Fastening takes the saved points from -10 to 0, stops the animation, disables the button
        // and shows PressedSeatBelt.
        buttons.SeatBelt();
        Assert.Equal(0, SavedPoints);
        Assert.False(animation.isPlaying || buttons.SeatBeltBtn.GetComponent<Button>().enabled);
        Assert.Same(buttons.PressedSeatBelt, buttons.seatBeltBtn.GetComponent<Image>().sprite);
        // Two more 5 s frames check that the reminder has stopped and takes nothing further.
        Engine.Frame(5);
        Engine.Frame(5);
        Assert.Equal(0, SavedPoints);
    }
}

public class CustomizationTests : Play
{
    [Fact]
    public void ControlsAndDriveTypeTakeOnlyTheirExactNames()
    {
        CarCustomization customization = new GameObject("Customize", typeof(CarCustomization)).GetComponent<CarCustomization>();
        // "tilt" and "4WD" are not accepted names, so the earlier choices "Buttons" and "RWD" stay
        // in place.
        customization.Controls("Buttons");
        customization.Controls("tilt");
        Assert.Equal("Buttons", ConstantClass.ControlSelected);
        customization.DriveType("RWD");
        customization.DriveType("4WD");
        Assert.Equal("RWD", ConstantClass.DriveTypeSelected);
    }
}

public class TrafficRuleTests : Play
{
    [Fact]
    public void TurnsAndTheSolidLineChangeTheSavedPointsAndShowThePopUp()
    {
        Level level = new Level(3);
        Collider body = level.carBody.GetComponent<Collider>();
        GameObject popUp = PointsPopUp.Instance.PopUp;

        // The indicator is switched on before the car body leaves the right-turn trigger, which
        // pays 10 points, shows the popup text, sets RightTurn and deactivates the trigger so it
        // cannot pay twice.
        level.buttons.RightIndicatorPrompt();
        level.rightTurn.SendMessage("OnTriggerExit", body);
        Assert.Equal(10, SavedPoints);
        Assert.Equal("+10 Right indicator used", popUp.GetComponent<Text>().text);
        Assert.True(popUp.activeSelf && ConstantClass.RightTurn);
        Assert.False(level.rightTurn.activeSelf);
        // The popup is expected to hide itself within 2.5 s.
        Engine.Frame(2.5f);
        Assert.False(popUp.activeSelf);

        // Entering the solid line changes nothing, and leaving it takes 10 points, from 10 back to
        // 0, and shows the popup again.
        GameObject solidLine = new GameObject("SolidLine", typeof(Collider), typeof(SolidLineTrigger));
        solidLine.SendMessage("OnTriggerEnter", body);
        Assert.Equal(10, SavedPoints);
        solidLine.SendMessage("OnTriggerExit", body);
        Assert.Equal(0, SavedPoints);
        Assert.True(popUp.activeSelf);

        // After a second right-indicator press, leaving the indicator check takes 10 points, from
        // 0 to -10, and the check deactivates itself.
        level.buttons.RightIndicatorPrompt();
        GameObject indicatorCheck = new GameObject("IndicatorCheck", typeof(Collider), typeof(RightIndicatorScript));
        indicatorCheck.SendMessage("OnTriggerExit", body);
        Assert.Equal(-10, SavedPoints);
        Assert.False(indicatorCheck.activeSelf);
    }

    [Fact]
    public void NoPointsChangeWithoutTheIndicatorAtATurnWithItAtTheCheckOrForAnotherCar()
    {
        Level level = new Level(3);
        GameObject indicatorCheck = new GameObject("IndicatorCheck", typeof(Collider), typeof(RightIndicatorScript));
        // Without the indicator, leaving the turn pays nothing and the trigger stays active for
        // another try.
        level.rightTurn.SendMessage("OnTriggerExit", level.carBody.GetComponent<Collider>());
        Assert.True(level.rightTurn.activeSelf);

        // With the flag set directly, leaving the indicator check takes nothing. The turn is then
        // left by level.car's collider rather than the car body's, which the test expects to be
        // ignored.
        ConstantClass.RI = true;
        indicatorCheck.SendMessage("OnTriggerExit", level.carBody.GetComponent<Collider>());
        level.rightTurn.SendMessage("OnTriggerExit", level.car.GetComponent<Collider>());
        Assert.True(indicatorCheck.activeSelf && level.rightTurn.activeSelf);
        Assert.Equal(0, SavedPoints);
    }
}
