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
            int coins = DataManger.GetCoins();
            Do("wait 4");
            Assert.True(Shown("levelClearObj"), "level " + n);
            Assert.True(Shown("active_play_panel"), "level " + n);
            Assert.Contains("open", Field<Animator>("animator").triggers);
            Assert.Equal(n == 50 ? 50 : n + 1, DataManger.GetCurrentLevel());
            Assert.Equal("level" + n, PlayerPrefs.GetString("level" + n));
            Assert.True(DataManger.GetCoins() > coins, "level " + n + " pays on the first clear");

            coins = DataManger.GetCoins();
            Do("CurrentScreen", "on passPopUP_Obj");
            Type(Answers[n - 1]);
            Do("wait 4");
            Assert.True(Shown("levelClearObj"), "level " + n + " replayed");
            Assert.Equal(coins, DataManger.GetCoins());
        }
    }
}
