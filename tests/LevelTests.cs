/*
 * Plays all fifty level scenes through right and wrong answers, hints, bombs and letter hints, and
 * also covers the key, popup and navigation buttons. Answers holds the input for level n at index
 * n - 1, and Type labels the keys with those symbols and presses them. Prefs are kept between loop
 * passes within a test, so coins and saved levels carry over from one level to the next unless a
 * test resets the coins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static readonly string[] Answers =
    {
        "4967", "4501", "2143", "3976", "8724", "7165", "1982", "3124", "5291", "45753",
        "3254", "4253", "AKQJ", "7133", "5234", "1235", "KEYHOLE", "CHECKBOOK", "WEBMAIL", "JELLYFISH",
        "TEABAG", "ALPHABET", "CORKSCREW", "CARPET", "CANNOT", "INSULT", "EXPRESS", "PARENT", "OFFICE", "SUNFLOWER",
        "PAYROLL", "ICEBERG", "RAINBOW", "START", "NETWORK", "LAPTOP", "CANDYWALK", "STEAMBOAT", "SEASON", "COCKTAIL",
        "ANGRYBIRD", "COFFEE", "PENDRIVE", "FOREHEAD", "DOLPHIN", "SNOWBIRD", "SWORDFISH", "ESCAPE", "EXPLAIN", "TURING",
    };

    [Fact]
    public void EveryLevelOpensTheDoorOnItsAnswerSavesTheNextLevelAndPaysTheFirstClearOnce()
    {
        for (int n = 1; n <= 50; n++)
        {
            Load("level" + n);
            Do("on passPopUP_Obj");
            Type(Answers[n - 1]);
            // Coins are read after typing but before the wait, so a payment made while the clear
            // finishes still counts as a rise.
            int coins = DataManger.GetCoins();
            Do("wait 4");
            Assert.True(Shown("levelClearObj"), "level " + n);
            Assert.True(Shown("active_play_panel"), "level " + n);
            Assert.Contains("open", Field<Animator>("animator").triggers);
            // The saved level is the next one, except at level 50, which stays 50.
            Assert.Equal(n == 50 ? 50 : n + 1, DataManger.GetCurrentLevel());
            Assert.Equal("level" + n, PlayerPrefs.GetString("level" + n));
            Assert.True(DataManger.GetCoins() > coins, "level " + n + " pays on the first clear");

            coins = DataManger.GetCoins();
            // CurrentScreen reloads the same level; clearing it again must still show the clear
            // panel but pay nothing.
            Do("CurrentScreen", "on passPopUP_Obj");
            Type(Answers[n - 1]);
            Do("wait 4");
            Assert.True(Shown("levelClearObj"), "level " + n + " replayed");
            Assert.Equal(coins, DataManger.GetCoins());
        }
    }

    [Fact]
    public void EveryLevelShowsTheWrongPanelForASecondOnAWrongAnswerThenClearsTheFields()
    {
        for (int n = 1; n <= 50; n++)
        {
            Load("level" + n);
            // Rotating the answer left by one keeps its length, so every field still fills; for
            // example, 4967 becomes 9674.
            string answer = Answers[n - 1], wrong = answer.Substring(1) + answer[0];
            int coins = DataManger.GetCoins(), vibrations = Count("vibrate");
            Type(wrong);
            Assert.True(Shown("wrongAnswerPanelObj"), "level " + n);
            Assert.Equal(vibrations + 1, Count("vibrate"));
            // After one second the panel hides and the fields are emptied; the first field and the
            // last field are the ones checked.
            Do("wait 1");
            Assert.False(Shown("wrongAnswerPanelObj"), "level " + n);
            Assert.Equal("", Text("input_1"));
            Assert.Equal("", Text("input_" + answer.Length));
            Assert.False(Shown("levelClearObj"));
            Assert.Equal(coins, DataManger.GetCoins());
            Assert.Equal(0, DataManger.GetCurrentLevel());
        }
    }

    [Fact]
    public void HintsAreChargedOnceAndRemembered()
    {
        for (int n = 2; n <= 50; n++)
        {
            DataManger.SaveCoins(100);
            Load("level" + n);
            Do("Hintbtn");
            Assert.True(DataManger.GetCoins() == 60, "level " + n + " hint 1 costs 40");
            Assert.True(Shown("hintSlide"), "level " + n);
            // CurrentScreen reloads the level, so this second Hintbtn shows the purchase was
            // remembered across the reload.
            Do("CurrentScreen", "Hintbtn");
            Assert.True(DataManger.GetCoins() == 60, "level " + n + " hint 1 is not charged again");
            Assert.True(Shown("hintSlide"), "level " + n + " a bought hint 1 shows again");
            Do("Hint2btn");
            Assert.True(DataManger.GetCoins() == 0, "level " + n + " hint 2 costs 60");
            Assert.False(Shown("hint2_btn"), "level " + n);
            // Coins are refilled to 60, so a second charge for hint 2 would show up as a drop to
            // 0.
            DataManger.SaveCoins(60);
            Do("CurrentScreen", "Hint2btn");
            Assert.True(DataManger.GetCoins() == 60, "level " + n + " hint 2 is not charged again");
            Do("Hintbtn");
            Assert.True(Shown("hint2Slide"), "level " + n + " a bought hint 2 shows again");
        }
    }

    [Fact]
    public void TooFewCoinsOpenTheCoinPanelAndChargeNothing()
    {
        foreach (string method in new[] { "Hintbtn", "Hint2btn", "BombPressed", "AddHintTextInputField" })
            for (int n = 2; n <= 50; n++)
            {
                // 39 is one coin under the 40 price, so each of the four actions must open the
                // coin panel, charge nothing and leave input_1 empty.
                DataManger.SaveCoins(39);
                Load("level" + n);
                Do(method);
                Assert.True(Shown("adCoinPanelObj"), "level " + n + " " + method);
                Assert.Equal(39, DataManger.GetCoins());
                Assert.Equal("", Text("input_1"));
            }
    }

    [Fact]
    public void BombsRemoveKeysForFortyCoinsAPressUntilNoneAreLeft()
    {
        for (int n = 2; n <= 50; n++)
        {
            DataManger.SaveCoins(1000);
            Load("level" + n);
            int removed = 0, coins = 1000;
            while (!Shown("adCoinPanelObj"))
            {
                Do("BombPressed");
                int hidden = Enumerable.Range(0, 10).Count(k => !Shown("btn" + k));
                // The comparison groups as (hidden > removed) == (coins fell by exactly 40): a
                // press that hides a key costs 40, such as 1000 to 960, and one that hides none
                // costs nothing.
                Assert.True(hidden > removed == (DataManger.GetCoins() == coins - 40), "level " + n);
                Assert.True(hidden > removed || Shown("adCoinPanelObj"), "level " + n);
                removed = hidden;
                coins = DataManger.GetCoins();
            }
            Assert.True(removed > 0, "level " + n);
            // For digit answers, the button named after each answer digit must stay visible.
            if (Answers[n - 1].All(char.IsDigit))
                foreach (char key in Answers[n - 1]) Assert.True(Shown("btn" + key), "level " + n + " keeps key " + key);
        }
    }

    [Fact]
    public void LetterHintsTypeTheAnswerForFortyCoinsEach()
    {
        for (int n = 2; n <= 50; n++)
        {
            DataManger.SaveCoins(1000);
            Load("level" + n);
            string answer = Answers[n - 1];
            // The first symbol goes into input_1 directly; each AddHintTextInputField then fills
            // the next field with its correct symbol for 40 coins.
            Do("set input_1 " + answer[0], "AddHintTextInputField");
            Assert.Equal(answer.Substring(1, 1), Text("input_2"));
            Assert.Equal(960, DataManger.GetCoins());
            // For level 2's 4501 this loop makes two more presses, filling input_3 and input_4,
            // and the level then clears.
            for (int i = 2; i < answer.Length; i++) Do("AddHintTextInputField");
            Do("wait 4");
            Assert.True(Shown("levelClearObj"), "level " + n);
        }
    }

    [Fact]
    public void KeysFillTheFieldsInOrderEraseRemovesTheLastAndKeysPastTheLastFieldAreIgnored()
    {
        Load("level1");
        Do("EraseTextInputField");
        Assert.Equal("", Text("input_1"));
        Type("49");
        Assert.Equal("4", Text("input_1"));
        Assert.Equal("9", Text("input_2"));
        Do("EraseTextInputField");
        Assert.Equal("4", Text("input_1"));
        Assert.Equal("", Text("input_2"));
        // With input_1 already holding 4, the keys labelled 1, 2 and 3 fill fields 2 to 4; the key
        // labelled 4 and ButtonFiveClick come after the last field and are dropped, which leaves
        // 4123.
        Type("1234");
        Do("ButtonFiveClick");
        Assert.Equal("4123", Text("input_1") + Text("input_2") + Text("input_3") + Text("input_4"));
    }

    [Fact]
    public void PopupsOpenAndCloseThroughTheirAnimationsAndAPressOutsideClosesThePanels()
    {
        Load("level1");
        // The press at 20, -30 leaves the pad open, while the press at 300, 0 starts its close;
        // the popup object stays on until passwordCloseAnimationCompleted.
        Do("on passPopUP_Obj", "PasswordPopUpAnimation", "press 20 -30");
        Assert.Equal(new[] { "open_popup" }, Field<Animator>("passwordPad_animator").triggers);
        Do("press 300 0");
        Assert.Equal(new[] { "open_popup", "close_popup" }, Field<Animator>("passwordPad_animator").triggers);
        Assert.True(Shown("passPopUP_Obj"));
        Do("passwordCloseAnimationCompleted");
        Assert.False(Shown("passPopUP_Obj"));

        Do("on PausePanelObj", "OpenPausePanelAnimation", "move PausePanelObj 500 500", "press 0 0", "pauseCloseAnimationCompleted");
        Assert.Equal(new[] { "open_pause", "close_pause" }, Field<Animator>("pausePad_animator").triggers);
        Assert.False(Shown("PausePanelObj"));

        Do("on hintPanelObj", "on adCoinPanelObj", "press 0 200");
        Assert.False(Shown("hintPanelObj"));
        Assert.False(Shown("adCoinPanelObj"));

        Do("key Escape");
        Assert.Equal("Home", Scene);
    }

    [Fact]
    public void LevelButtonsGoHomeRetryToTheLevelsPageAndToTheNextLevel()
    {
        Load("level43");
        Do("GotoLevelsScreen");
        Assert.Equal("levelScreen5", Scene);
        Load("level43");
        // A partial entry is typed so that the reload can be seen to clear input_1.
        Type("PEN");
        Do("CurrentScreen");
        Assert.Equal("level43", Scene);
        Assert.Equal("", Text("input_1"));
        Do("MoveToNextLevel");
        Assert.Equal("level44", Scene);
        Do("Home");
        Assert.Equal("Home", Scene);
    }

    [Fact]
    public void AButtonNamingASceneThatIsNotBuiltLeavesTheSceneAsItIs()
    {
        Load("level50");
        // level51 is not in the build list, so LoadScene logs an error and returns without setting
        // a pending scene.
        Do("MoveToNextLevel");
        Assert.Equal("level50", Scene);
        Assert.Contains(Host.Events, e => e.StartsWith("error: Scene 'level51'"));
    }
}
