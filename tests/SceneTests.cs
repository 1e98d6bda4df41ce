/*
 * Checks scripts outside the level puzzles: the level select pages, the coin that flies to the
 * meter, the long-press button and the bomb collision. Objects are added by name and then moved,
 * pressed or collided through player commands, and the results are read back from fields,
 * positions and host events.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void ClearedLevelsShowTheirMarkUnlockTheNextAndPageButtonsLoadTheirScenes()
    {
        // Only levels 1 and 45 are marked clear, so level 2 unlocks without a mark and level 3
        // stays locked; on levelScreen6, level 46 is unlocked and 47 stays locked.
        DataManger.saveFirstLevelClear();
        DataManger.saveFourtyfiveLevelClear();
        Load("levels");
        Assert.True(Shown("img_Lev1"));
        Assert.False(Shown("panel_lock2"));
        Assert.False(Shown("img_Lev2"));
        Assert.True(Shown("panel_lock3"));
        Do("level2");
        Assert.Equal("level2", Scene);
        Do("CurrentScreen");
        Assert.Equal("level2", Scene);
        Do("GotoLevelsScreen", "LevelsScreen2");
        Assert.Equal("levelScreen2", Scene);
        Load("levelScreen6");
        Assert.False(Shown("panel_lock46"));
        Assert.True(Shown("panel_lock47"));
        Do("BackScreen");
        Assert.Equal("levelScreen5", Scene);
    }

    [Fact]
    public void AFlyingCoinLandsOnTheMeterHidesAndPlaysTheCoinSound()
    {
        // After half a second the coin sits at the meter's 100, 200, is hidden, and has played the
        // coin sound once.
        Do("add coin_flip", "move meter 100 200", "wait 0.5");
        GameObject coin = Named("coin_flip");
        Assert.False(coin.activeSelf);
        Assert.Equal(100, coin.transform.position.x);
        Assert.Equal(200, coin.transform.position.y);
        Assert.Equal(1, Field<AudioSource>("coins_audio_source").timesPlayed);

        Do("add flytometer", "move meter 100 200", "wait 1");
        GameObject reward = Named("flytometer");
        Assert.False(reward.activeSelf);
        // The flytometer is hidden after a second but stays at x 0, and the coin sound's play
        // count stays at 1.
        Assert.Equal(0, reward.transform.position.x);
        Assert.Equal(1, Field<AudioSource>("coins_audio_source").timesPlayed);
    }

    [Fact]
    public void AHoldOfTwoSecondsFiresTheLongClickOnceAndAnEarlierReleaseFiresNone()
    {
        Do("add longPress", "OnPointerDown", "wait 2");
        Assert.Equal(1, Count("event: onLongClick"));
        Assert.Equal(new[] { "button_pressed", "button_release" }, Field<Animator>("slide_animator").triggers);
        // A release after 1.5 seconds, short of the two-second hold, leaves the long-click count
        // at 1.
        Do("OnPointerDown", "wait 1.5", "OnPointerUp", "wait 2");
        Assert.Equal(1, Count("event: onLongClick"));
    }

    [Fact]
    public void OnlyACollisionWithAnActiveBombOpensThePlayPanel()
    {
        // A collision with an Untagged object is ignored; only the activeBomb tag opens the play
        // panel and disables d_active_img.
        Do("add active_bomb_16_de_lvl21", "collide active_bomb_16_de_lvl21 Untagged");
        Assert.False(Shown("active_play_panel"));
        Do("collide active_bomb_16_de_lvl21 activeBomb");
        Assert.True(Shown("active_play_panel"));
        Assert.False(Field<Image>("d_active_img").enabled);
        // The level screen button then loads levelScreen3, and the saved current level is 22.
        Do("levelScreenButton");
        Assert.Equal("levelScreen3", Scene);
        Assert.Equal(22, DataManger.GetCurrentLevel());
    }
}
