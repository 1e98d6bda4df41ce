/*
 * Keeps a player's progress in Unity's PlayerPrefs store through pairs of static save and read
 * helpers, so values outlive a single run of the game. One int key holds the current level and
 * another holds the coin total. Each hint flag is an int under a key built from the level number
 * and the hint number, such as level7hint2. Each cleared flag is a string stored under a key such
 * as level7, whose value is that same key. Readers fall back to a default when a key is missing,
 * so every query answers 0 or false until its key has been written. No helper calls another and
 * the class has no fields, so PlayerPrefs is the only shared state, and a save and its reader must
 * use the same literal key to see each other's value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every save and read helper is static and the class declares no fields, so callers reach them as
/// DataManger.GetCoins() and the like without a scene instance. None of the helpers call
/// PlayerPrefs.Save, so values set here stay in memory until Unity writes PlayerPrefs out, which it
/// does on a normal application quit.
/// </summary>
public class DataManger : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    // 当前关卡数保存
    public static void SaveCurrentLevel(int level)
    {
        // Overwrites the single int under the key level, with no range check: 0, negative numbers
        // or numbers above 50 are stored unchanged. This bare key is separate from the per-level
        // cleared keys such as level1, so saving the current level never marks a level cleared.
        PlayerPrefs.SetInt("level", level);
    }

    public static int GetCurrentLevel()
    {
        // Returns 0 when the key was never written, so a fresh install reads the same as an
        // explicit SaveCurrentLevel(0). Example: SaveCurrentLevel(7) followed by GetCurrentLevel()
        // returns 7 in the same session, because reads see the in-memory PlayerPrefs value before
        // it reaches disk.
        return PlayerPrefs.GetInt("level", 0);
    }

    // 金币数保存
    public static void SaveCoins(int coins)
    {
        // Replaces the stored total rather than adding to it, so a change is a read-modify-write
        // done by the caller: with GetCoins() at 120, spending 30 means calling SaveCoins(90).
        // Negative totals are stored as given.
        PlayerPrefs.SetInt("coins", coins);
    }

    public static int GetCoins()
    {
        // Yields 0 on a fresh install; otherwise it returns exactly what the last SaveCoins wrote,
        // with no clamp applied on the way out.
        return PlayerPrefs.GetInt("coins", 0);
    }

    // 第一关提示1是否获得
    public static void saveFirstLevelHint1State(int isAcquire)
    {
        // Stores the int exactly as passed and leaves its meaning to the paired reader. Passing 1
        // marks the hint acquired and passing 0 returns it to not acquired. Any other value, such
        // as 2 or -1, is kept but reads back as not acquired.
        PlayerPrefs.SetInt("level1hint1", isAcquire);
    }

    public static bool isFirstLevelHint1Acquire()
    {
        // The 0 fallback covers a key that was never written, so this returns false before any
        // save.
        int isAcquire = PlayerPrefs.GetInt("level1hint1", 0);
        // This is a strict comparison with 1, not a nonzero test, so a stored 2 makes the method
        // return false. Every hint reader in the class applies the same rule that only 1 means
        // true.
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二关提示1是否获得
    public static void saveSecondLevelHint1State(int isAcquire)
    {
        // Level 1 has only one hint key, level1hint1. From level 2 onward each level has two keys,
        // made of the level number followed by hint1 or hint2, as with level2hint1 here.
        PlayerPrefs.SetInt("level2hint1", isAcquire);
    }

    public static bool isSecondLevelHint1Acquire()
    {
        // Reads only level2hint1. The level2hint2 flag and the level2 cleared string are separate
        // keys, so either can be true while this returns false.
        int isAcquire = PlayerPrefs.GetInt("level2hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二关提示2是否获得
    public static void saveSecondLevelHint2State(int isAcquire)
    {
        // Writes level2hint2 without checking level2hint1, so a second hint can be recorded before
        // or without the first.
        PlayerPrefs.SetInt("level2hint2", isAcquire);
    }

    public static bool isSecondLevelHint2Acquire()
    {
        // The last write wins: after saveSecondLevelHint2State(1) and then
        // saveSecondLevelHint2State(0), this returns false.
        int isAcquire = PlayerPrefs.GetInt("level2hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三关提示1是否获得
    public static void saveThirdLevelHint1State(int isAcquire)
    {
        // The key number is the level number written as digits, so this level's first hint is
        // level3hint1. The writer and the reader in each pair must keep identical literals, or
        // they address two different keys.
        PlayerPrefs.SetInt("level3hint1", isAcquire);
    }

    public static bool isThirdLevelHint1Acquire()
    {
        // Reading never creates the key: GetInt only hands back the 0 fallback when level3hint1 is
        // absent, so calling this leaves storage unchanged.
        int isAcquire = PlayerPrefs.GetInt("level3hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三关提示2是否获得
    public static void saveThirdLevelHint2State(int isAcquire)
    {
        // Hint flags are stored with SetInt, while cleared flags use SetString under keys without
        // the hint suffix, so level3hint2 and level3 never overwrite each other.
        PlayerPrefs.SetInt("level3hint2", isAcquire);
    }

    public static bool isThirdLevelHint2Acquire()
    {
        // Example: a stored 1 under level3hint2 passes the comparison and gives true. The same
        // stored 1 under level3hint1 has no effect on this result, because the two readers fetch
        // different keys.
        int isAcquire = PlayerPrefs.GetInt("level3hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四关提示1是否获得
    public static void saveFourLevelHint1State(int isAcquire)
    {
        // Saving a hint does not move the current level: writing level4hint1 leaves the int under
        // level untouched, so GetCurrentLevel() returns what it did before.
        PlayerPrefs.SetInt("level4hint1", isAcquire);
    }

    public static bool isFourLevelHint1Acquire()
    {
        // Example: on a fresh install GetInt finds no level4hint1 and returns the 0 fallback; 0 is
        // not 1, so the result is false.
        int isAcquire = PlayerPrefs.GetInt("level4hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四关提示2是否获得
    public static void saveFourLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level4hint2", isAcquire);
    }

    public static bool isFourLevelHint2Acquire()
    {
        // Example across sessions: saveFourLevelHint2State(1) runs in one session and PlayerPrefs
        // is written out at quit. In the next run this fetches 1 from level4hint2 and returns true
        // with no save in between.
        int isAcquire = PlayerPrefs.GetInt("level4hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第五关提示1是否获得
    public static void saveFiveLevelHint1State(int isAcquire)
    {
        // Keys are matched as whole strings, so level5hint1 and level50hint1 are separate keys
        // even though both start with level5.
        PlayerPrefs.SetInt("level5hint1", isAcquire);
    }

    public static bool isFiveLevelHint1Acquire()
    {
        // Returns true only after a 1 has been stored under level5hint1. The method reads storage
        // on every call rather than caching, so a later save is seen on the next call.
        int isAcquire = PlayerPrefs.GetInt("level5hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第五关提示2是否获得
    public static void saveFiveLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level5hint2", isAcquire);
    }

    public static bool isFiveLevelHint2Acquire()
    {
        // Example: saveFiveLevelHint2State(3) stores 3, so this returns false even though a
        // nonzero value is present. A caller must pass exactly 1 for the hint to count.
        int isAcquire = PlayerPrefs.GetInt("level5hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第六关提示1是否获得
    public static void saveSixLevelHint1State(int isAcquire)
    {
        // Once PlayerPrefs is written out, the stored value carries into later sessions, so a flag
        // set during one run is still reported after a restart.
        PlayerPrefs.SetInt("level6hint1", isAcquire);
    }

    public static bool isSixLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level6hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第六关提示2是否获得
    public static void saveSixLevelHint2State(int isAcquire)
    {
        // Writing 0 here is the only way these helpers turn level 6's second hint back to not
        // acquired, since no helper deletes a key.
        PlayerPrefs.SetInt("level6hint2", isAcquire);
    }

    public static bool isSixLevelHint2Acquire()
    {
        // After a write of 0 the key exists with value 0, and this reads it exactly like a missing
        // key: false either way.
        int isAcquire = PlayerPrefs.GetInt("level6hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第七关提示1是否获得
    public static void saveSevenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level7hint1", isAcquire);
    }

    public static bool isSevenLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level7hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第七关提示2是否获得
    public static void saveSevenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level7hint2", isAcquire);
    }

    public static bool isSevenLevelHint2Acquire()
    {
        // Example: saveSevenLevelHint2State(1) sets level7hint2 to 1. This reader then fetches 1,
        // compares it equal and returns true, while isSevenLevelHint1Acquire still returns false.
        int isAcquire = PlayerPrefs.GetInt("level7hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第八关提示1是否获得
    public static void saveEightLevelHint1State(int isAcquire)
    {
        // Replaces any earlier int under level8hint1 in one step without reading the old value. A
        // caller that needs to know whether the hint is new must call isEightLevelHint1Acquire
        // first.
        PlayerPrefs.SetInt("level8hint1", isAcquire);
    }

    public static bool isEightLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level8hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第八关提示2是否获得
    public static void saveEightLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level8hint2", isAcquire);
    }

    public static bool isEightLevelHint2Acquire()
    {
        // The if and the two returns give the same result as returning isAcquire == 1.
        int isAcquire = PlayerPrefs.GetInt("level8hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第九关提示1是否获得
    public static void saveNineLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level9hint1", isAcquire);
    }

    public static bool isNineLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level9hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第九关提示2是否获得
    public static void saveNineLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level9hint2", isAcquire);
    }

    public static bool isNineLevelHint2Acquire()
    {
        // Example: saveNineLevelHint2State(1), then saveNineLevelHint1State(0): this still returns
        // true, as the second call touched only level9hint1.
        int isAcquire = PlayerPrefs.GetInt("level9hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十关提示1是否获得
    public static void saveTenLevelHint1State(int isAcquire)
    {
        // From level 10 the key number has two digits, as in level10hint1. The number is written
        // in full with no padding, so level 1 uses level1hint1 and not level01hint1.
        PlayerPrefs.SetInt("level10hint1", isAcquire);
    }

    public static bool isTenLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level10hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十关提示2是否获得
    public static void saveTenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level10hint2", isAcquire);
    }

    public static bool isTenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level10hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十一关提示1是否获得
    public static void saveElevenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level11hint1", isAcquire);
    }

    public static bool isElevenLevelHint1Acquire()
    {
        // Example: a stored 1 under level1hint1 does not make this true, because the key read here
        // is level11hint1, a different whole string.
        int isAcquire = PlayerPrefs.GetInt("level11hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十一关提示2是否获得
    public static void saveElevenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level11hint2", isAcquire);
    }

    public static bool isElevenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level11hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十二关提示1是否获得
    public static void saveTwelveLevelHint1State(int isAcquire)
    {
        // Nothing links this flag to the coin count: storing level12hint1 does not change the
        // coins key, so GetCoins() reports the same total before and after.
        PlayerPrefs.SetInt("level12hint1", isAcquire);
    }

    public static bool isTwelveLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level12hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十二关提示2是否获得
    public static void saveTwelveLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level12hint2", isAcquire);
    }

    public static bool isTwelveLevelHint2Acquire()
    {
        // Example: with level12hint1 at 1 and level12hint2 never written,
        // isTwelveLevelHint1Acquire returns true and this returns false, since each reader fetches
        // only its own key.
        int isAcquire = PlayerPrefs.GetInt("level12hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十三关提示1是否获得
    public static void saveThirteenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level13hint1", isAcquire);
    }

    public static bool isThirteenLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level13hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十三关提示2是否获得
    public static void saveThirteenLevelHint2State(int isAcquire)
    {
        // Repeated saves of the same value leave the same stored result, so writing 1 twice is the
        // same as writing it once.
        PlayerPrefs.SetInt("level13hint2", isAcquire);
    }

    public static bool isThirteenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level13hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十四关提示1是否获得
    public static void saveFourteenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level14hint1", isAcquire);
    }

    public static bool isFourteenLevelHint1Acquire()
    {
        // Example: on a fresh install where only level14hint2 has been saved as 1, this fetches
        // level14hint1, gets the 0 fallback and returns false.
        int isAcquire = PlayerPrefs.GetInt("level14hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十四关提示2是否获得
    public static void saveFourteenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level14hint2", isAcquire);
    }

    public static bool isFourteenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level14hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十五关提示1是否获得
    public static void saveFifteenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level15hint1", isAcquire);
    }

    public static bool isFifteenLevelHint1Acquire()
    {
        // No helper reports a level's hints as a group, so a caller that wants to know whether
        // both level 15 hints are held must call this and isFifteenLevelHint2Acquire and combine
        // the two results.
        int isAcquire = PlayerPrefs.GetInt("level15hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十五关提示2是否获得
    public static void saveFifteenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level15hint2", isAcquire);
    }

    public static bool isFifteenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level15hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十六关提示1是否获得
    public static void saveSixteenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level16hint1", isAcquire);
    }

    public static bool isSixteenLevelHint1Acquire()
    {
        // Each read is a separate PlayerPrefs lookup, so checking both hints of level 16 takes two
        // lookups: one here and one in isSixteenLevelHint2Acquire.
        int isAcquire = PlayerPrefs.GetInt("level16hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十六关提示2是否获得
    public static void saveSixteenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level16hint2", isAcquire);
    }

    public static bool isSixteenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level16hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十七关提示1是否获得
    public static void saveSeventeenLevelHint1State(int isAcquire)
    {
        // The argument is named isAcquire but is an int, not a bool. A caller holding a bool must
        // convert it, with true becoming 1, for the reader to return true.
        PlayerPrefs.SetInt("level17hint1", isAcquire);
    }

    public static bool isSeventeenLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level17hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十七关提示2是否获得
    public static void saveSeventeenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level17hint2", isAcquire);
    }

    public static bool isSeventeenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level17hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十八关提示1是否获得
    public static void saveEightteenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level18hint1", isAcquire);
    }

    public static bool isEightteenLevelHint1Acquire()
    {
        // Example: if storage holds 1 under level18hint1 from an earlier session, the first call
        // after launch returns true without any save in the current run.
        int isAcquire = PlayerPrefs.GetInt("level18hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十八关提示2是否获得
    public static void saveEightteenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level18hint2", isAcquire);
    }

    public static bool isEightteenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level18hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十九关提示1是否获得
    public static void saveNineteenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level19hint1", isAcquire);
    }

    public static bool isNineteenLevelHint1Acquire()
    {
        // Example: after saveNineteenLevelHint1State(1) and saveNineteenLevelClear(), both this
        // and isNineteenLevelClear return true. One reads level19hint1 as an int and the other
        // reads level19 as a string.
        int isAcquire = PlayerPrefs.GetInt("level19hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第十九关提示2是否获得
    public static void saveNineteenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level19hint2", isAcquire);
    }

    public static bool isNineteenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level19hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十关提示1是否获得
    public static void saveTwentyLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level20hint1", isAcquire);
    }

    public static bool isTwentyLevelHint1Acquire()
    {
        // Example: with level20hint1 stored as 1 and level2hint1 never written, this returns true
        // and isSecondLevelHint1Acquire returns false, because the digits after the word level
        // differ.
        int isAcquire = PlayerPrefs.GetInt("level20hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十关提示2是否获得
    public static void saveTwentyLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level20hint2", isAcquire);
    }

    public static bool isTwentyLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level20hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十一关提示1是否获得
    public static void saveTwentyoneLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level21hint1", isAcquire);
    }

    public static bool isTwentyoneLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level21hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十一关提示2是否获得
    public static void saveTwentyoneLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level21hint2", isAcquire);
    }

    public static bool isTwentyoneLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level21hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十二关提示1是否获得
    public static void saveTwentytwoLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level22hint1", isAcquire);
    }

    public static bool isTwentytwoLevelHint1Acquire()
    {
        // Example: saveTwentytwoLevelHint1State(-1) stores -1; this compares -1 with 1 and returns
        // false.
        int isAcquire = PlayerPrefs.GetInt("level22hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十二关提示2是否获得
    public static void saveTwentytwoLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level22hint2", isAcquire);
    }

    public static bool isTwentytwoLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level22hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十三关提示1是否获得
    public static void saveTwentythreeLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level23hint1", isAcquire);
    }

    public static bool isTwentythreeLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level23hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十三关提示2是否获得
    public static void saveTwentythreeLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level23hint2", isAcquire);
    }

    public static bool isTwentythreeLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level23hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十四关提示1是否获得
    public static void saveTwentyfourLevelHint1State(int isAcquire)
    {
        // Like every hint writer here, this performs one SetInt and returns nothing. The only way
        // for a caller to confirm the write is to read it back through
        // isTwentyfourLevelHint1Acquire.
        PlayerPrefs.SetInt("level24hint1", isAcquire);
    }

    public static bool isTwentyfourLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level24hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十四关提示2是否获得
    public static void saveTwentyfourLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level24hint2", isAcquire);
    }

    public static bool isTwentyfourLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level24hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十五关提示1是否获得
    public static void saveTwentyfiveLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level25hint1", isAcquire);
    }

    public static bool isTwentyfiveLevelHint1Acquire()
    {
        // The value is read at call time, so if saveTwentyfiveLevelHint1State(0) runs just before
        // this call, the result is false immediately, even if 1 was stored earlier.
        int isAcquire = PlayerPrefs.GetInt("level25hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十五关提示2是否获得
    public static void saveTwentyfiveLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level25hint2", isAcquire);
    }

    public static bool isTwentyfiveLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level25hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十六关提示1是否获得
    public static void saveTwentysixLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level26hint1", isAcquire);
    }

    public static bool isTwentysixLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level26hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十六关提示2是否获得
    public static void saveTwentysixLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level26hint2", isAcquire);
    }

    public static bool isTwentysixLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level26hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十七关提示1是否获得
    public static void saveTwentysevenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level27hint1", isAcquire);
    }

    public static bool isTwentysevenLevelHint1Acquire()
    {
        // Example: saveTwentysevenLevelHint1State(1) followed by SaveCurrentLevel(27) gives true
        // here and 27 from GetCurrentLevel(). Both are int keys, written separately.
        int isAcquire = PlayerPrefs.GetInt("level27hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十七关提示2是否获得
    public static void saveTwentysevenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level27hint2", isAcquire);
    }

    public static bool isTwentysevenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level27hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十八关提示1是否获得
    public static void saveTwentyeightLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level28hint1", isAcquire);
    }

    public static bool isTwentyeightLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level28hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十八关提示2是否获得
    public static void saveTwentyeightLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level28hint2", isAcquire);
    }

    public static bool isTwentyeightLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level28hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十九关提示1是否获得
    public static void saveTwentynineLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level29hint1", isAcquire);
    }

    public static bool isTwentynineLevelHint1Acquire()
    {
        // Example: level29hint1 holds 1 from an earlier run and saveTwentynineLevelHint1State(0)
        // is called in this run. This returns false now, and in the next run once PlayerPrefs has
        // been written out.
        int isAcquire = PlayerPrefs.GetInt("level29hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第二十九关提示2是否获得
    public static void saveTwentynineLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level29hint2", isAcquire);
    }

    public static bool isTwentynineLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level29hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十关提示1是否获得
    public static void saveThirtyLevelHint1State(int isAcquire)
    {
        // Level 30's first hint lives under level30hint1, while the cleared flag for the same
        // level is the string key level30, read by isThirtyLevelClear.
        PlayerPrefs.SetInt("level30hint1", isAcquire);
    }

    public static bool isThirtyLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level30hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十关提示2是否获得
    public static void saveThirtyLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level30hint2", isAcquire);
    }

    public static bool isThirtyLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level30hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十一关提示1是否获得
    public static void saveThirtyoneLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level31hint1", isAcquire);
    }

    public static bool isThirtyoneLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level31hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十一关提示2是否获得
    public static void saveThirtyoneLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level31hint2", isAcquire);
    }

    public static bool isThirtyoneLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level31hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十二关提示1是否获得
    public static void saveThirtytwoLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level32hint1", isAcquire);
    }

    public static bool isThirtytwoLevelHint1Acquire()
    {
        // Example: with level32hint1 and level32hint2 both at 1, both readers return true. Neither
        // flag depends on level 31 or on the level32 cleared string.
        int isAcquire = PlayerPrefs.GetInt("level32hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十二关提示2是否获得
    public static void saveThirtytwoLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level32hint2", isAcquire);
    }

    public static bool isThirtytwoLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level32hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十三关提示1是否获得
    public static void saveThirtythreeLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level33hint1", isAcquire);
    }

    public static bool isThirtythreeLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level33hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十三关提示2是否获得
    public static void saveThirtythreeLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level33hint2", isAcquire);
    }

    public static bool isThirtythreeLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level33hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十四关提示1是否获得
    public static void saveThirtyfourLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level34hint1", isAcquire);
    }

    public static bool isThirtyfourLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level34hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十四关提示2是否获得
    public static void saveThirtyfourLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level34hint2", isAcquire);
    }

    public static bool isThirtyfourLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level34hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十五关提示1是否获得
    public static void saveThirtyfiveLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level35hint1", isAcquire);
    }

    public static bool isThirtyfiveLevelHint1Acquire()
    {
        // Example: after saveThirtyfiveLevelHint1State(1) and saveThirtyfiveLevelHint2State(0),
        // this returns true and isThirtyfiveLevelHint2Acquire returns false. The two flags sit
        // side by side under level35hint1 and level35hint2.
        int isAcquire = PlayerPrefs.GetInt("level35hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十五关提示2是否获得
    public static void saveThirtyfiveLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level35hint2", isAcquire);
    }

    public static bool isThirtyfiveLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level35hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十六关提示1是否获得
    public static void saveThirtysixLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level36hint1", isAcquire);
    }

    public static bool isThirtysixLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level36hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十六关提示2是否获得
    public static void saveThirtysixLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level36hint2", isAcquire);
    }

    public static bool isThirtysixLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level36hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十七关提示1是否获得
    public static void saveThirtysevenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level37hint1", isAcquire);
    }

    public static bool isThirtysevenLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level37hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十七关提示2是否获得
    public static void saveThirtysevenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level37hint2", isAcquire);
    }

    public static bool isThirtysevenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level37hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十八关提示1是否获得
    public static void saveThirtyeightLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level38hint1", isAcquire);
    }

    public static bool isThirtyeightLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level38hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十八关提示2是否获得
    public static void saveThirtyeightLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level38hint2", isAcquire);
    }

    public static bool isThirtyeightLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level38hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十九关提示1是否获得
    public static void saveThirtynineLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level39hint1", isAcquire);
    }

    public static bool isThirtynineLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level39hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第三十九关提示2是否获得
    public static void saveThirtynineLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level39hint2", isAcquire);
    }

    public static bool isThirtynineLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level39hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十关提示1是否获得
    public static void saveFourtyLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level40hint1", isAcquire);
    }

    public static bool isFourtyLevelHint1Acquire()
    {
        // Example: with level40hint1 holding 1 and level4hint1 holding 0, this returns true while
        // isFourLevelHint1Acquire returns false.
        int isAcquire = PlayerPrefs.GetInt("level40hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十关提示2是否获得
    public static void saveFourtyLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level40hint2", isAcquire);
    }

    public static bool isFourtyLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level40hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十一关提示1是否获得
    public static void saveFourtyoneLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level41hint1", isAcquire);
    }

    public static bool isFourtyoneLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level41hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十一关提示2是否获得
    public static void saveFourtyoneLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level41hint2", isAcquire);
    }

    public static bool isFourtyoneLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level41hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十二关提示1是否获得
    public static void saveFourtytwoLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level42hint1", isAcquire);
    }

    public static bool isFourtytwoLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level42hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十二关提示2是否获得
    public static void saveFourtytwoLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level42hint2", isAcquire);
    }

    public static bool isFourtytwoLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level42hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十三关提示1是否获得
    public static void saveFourtythreeLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level43hint1", isAcquire);
    }

    public static bool isFourtythreeLevelHint1Acquire()
    {
        // Example: with level43hint1 at 1 and no level43 marker, this returns true while
        // isFourtythreeLevelClear returns false, since hint and cleared flags live under different
        // keys and types.
        int isAcquire = PlayerPrefs.GetInt("level43hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十三关提示2是否获得
    public static void saveFourtythreeLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level43hint2", isAcquire);
    }

    public static bool isFourtythreeLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level43hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十四关提示1是否获得
    public static void saveFourtyfourLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level44hint1", isAcquire);
    }

    public static bool isFourtyfourLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level44hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十四关提示2是否获得
    public static void saveFourtyfourLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level44hint2", isAcquire);
    }

    public static bool isFourtyfourLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level44hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十五关提示1是否获得
    public static void saveFourtyfiveLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level45hint1", isAcquire);
    }

    public static bool isFourtyfiveLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level45hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十五关提示2是否获得
    public static void saveFourtyfiveLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level45hint2", isAcquire);
    }

    public static bool isFourtyfiveLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level45hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十六关提示1是否获得
    public static void saveFourtysixLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level46hint1", isAcquire);
    }

    public static bool isFourtysixLevelHint1Acquire()
    {
        // Example: on a fresh install, this and isFourtysixLevelHint2Acquire both fetch the 0
        // fallback and both return false.
        int isAcquire = PlayerPrefs.GetInt("level46hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十六关提示2是否获得
    public static void saveFourtysixLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level46hint2", isAcquire);
    }

    public static bool isFourtysixLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level46hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十七关提示1是否获得
    public static void saveFourtysevenLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level47hint1", isAcquire);
    }

    public static bool isFourtysevenLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level47hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十七关提示2是否获得
    public static void saveFourtysevenLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level47hint2", isAcquire);
    }

    public static bool isFourtysevenLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level47hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十八关提示1是否获得
    public static void saveFourtyeightLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level48hint1", isAcquire);
    }

    public static bool isFourtyeightLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level48hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十八关提示2是否获得
    public static void saveFourtyeightLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level48hint2", isAcquire);
    }

    public static bool isFourtyeightLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level48hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十九关提示1是否获得
    public static void saveFourtynineLevelHint1State(int isAcquire)
    {
        PlayerPrefs.SetInt("level49hint1", isAcquire);
    }

    public static bool isFourtynineLevelHint1Acquire()
    {
        // Example: saveFourtynineLevelHint1State(1) leaves level49hint2 untouched, so
        // isFourtynineLevelHint2Acquire still gives the answer it gave before.
        int isAcquire = PlayerPrefs.GetInt("level49hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第四十九关提示2是否获得
    public static void saveFourtynineLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level49hint2", isAcquire);
    }

    public static bool isFourtynineLevelHint2Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level49hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第五十关提示1是否获得
    public static void saveFiftyLevelHint1State(int isAcquire)
    {
        // Level 50 is the highest level with hint keys in this class; no helper writes a hint for
        // level 51 or above.
        PlayerPrefs.SetInt("level50hint1", isAcquire);
    }

    public static bool isFiftyLevelHint1Acquire()
    {
        int isAcquire = PlayerPrefs.GetInt("level50hint1", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第五十关提示2是否获得
    public static void saveFiftyLevelHint2State(int isAcquire)
    {
        PlayerPrefs.SetInt("level50hint2", isAcquire);
    }

    public static bool isFiftyLevelHint2Acquire()
    {
        // Example: level50hint2 stored as 1 gives true, and stored as 5 gives false.
        int isAcquire = PlayerPrefs.GetInt("level50hint2", 0);
        if (isAcquire == 1)
            return true;
        return false;
    }

    // 第一关是否通关
    public static void saveFirstLevelClear()
    {
        // A cleared level is marked by storing a string equal to its own key, here level1 under
        // level1. The helper takes no argument, so these helpers can mark a level cleared but
        // never unmark it.
        PlayerPrefs.SetString("level1", "level1");
    }

    public static bool isFirstLevelClear()
    {
        // The fallback passed here is returned when level1 was never written. It does not equal
        // the marker, so a fresh install reports the level as not cleared.
        string cleared = PlayerPrefs.GetString("level1", string.Empty);
        // string.Equals(string) is an ordinal, case-sensitive comparison, so a value such as
        // LEVEL1, or level1 with a trailing space, stored under this key reads as not cleared.
        if (cleared.Equals("level1"))
            return true;
        return false;
    }

    // 第二关是否通关
    public static void saveSecondLevelClear()
    {
        // Saving twice writes the same string twice, so repeating the call after replaying level 2
        // leaves the result unchanged.
        PlayerPrefs.SetString("level2", "level2");
    }

    public static bool isSecondLevelClear()
    {
        // Cleared flags and hint flags are read independently: level2 can read as cleared while
        // level2hint1 and level2hint2 are still 0.
        string cleared = PlayerPrefs.GetString("level2", string.Empty);
        if (cleared.Equals("level2"))
            return true;
        return false;
    }

    // 第三关是否通关
    public static void saveThirdLevelClear()
    {
        // Clearing is not tied to order: this writes level3 whether or not level2 is marked, so
        // level 3 can read as cleared while level 2 does not.
        PlayerPrefs.SetString("level3", "level3");
    }

    public static bool isThirdLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level3", string.Empty);
        if (cleared.Equals("level3"))
            return true;
        return false;
    }

    // 第四关是否通关
    public static void saveFourLevelClear()
    {
        // Marking level 4 cleared does not advance the int under level; the current level changes
        // only through SaveCurrentLevel.
        PlayerPrefs.SetString("level4", "level4");
    }

    public static bool isFourLevelClear()
    {
        // Example: after saveFourLevelClear(), GetString returns level4, Equals matches, and the
        // result is true.
        string cleared = PlayerPrefs.GetString("level4", string.Empty);
        if (cleared.Equals("level4"))
            return true;
        return false;
    }

    // 第五关是否通关
    public static void saveFiveLevelClear()
    {
        PlayerPrefs.SetString("level5", "level5");
    }

    public static bool isFiveLevelClear()
    {
        // Example: after saveFiveLevelClear(), level5 holds level5 and this returns true, while
        // isFiftyLevelClear still reads level50 and is unaffected.
        string cleared = PlayerPrefs.GetString("level5", string.Empty);
        if (cleared.Equals("level5"))
            return true;
        return false;
    }

    // 第六关是否通关
    public static void saveSixLevelClear()
    {
        PlayerPrefs.SetString("level6", "level6");
    }

    public static bool isSixLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level6", string.Empty);
        if (cleared.Equals("level6"))
            return true;
        return false;
    }

    // 第七关是否通关
    public static void saveSevenLevelClear()
    {
        PlayerPrefs.SetString("level7", "level7");
    }

    public static bool isSevenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level7", string.Empty);
        if (cleared.Equals("level7"))
            return true;
        return false;
    }

    // 第八关是否通关
    public static void saveEightLevelClear()
    {
        PlayerPrefs.SetString("level8", "level8");
    }

    public static bool isEightLevelClear()
    {
        // Example: saveEightLevelClear() writes level8 under level8, and GetCurrentLevel() still
        // returns its earlier value, since level8 and level are different keys.
        string cleared = PlayerPrefs.GetString("level8", string.Empty);
        if (cleared.Equals("level8"))
            return true;
        return false;
    }

    // 第九关是否通关
    public static void saveNineLevelClear()
    {
        PlayerPrefs.SetString("level9", "level9");
    }

    public static bool isNineLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level9", string.Empty);
        if (cleared.Equals("level9"))
            return true;
        return false;
    }

    // 第十关是否通关
    public static void saveTenLevelClear()
    {
        // Example: clearing level 10 writes level10. isFirstLevelClear still reads level1, which
        // is unchanged, so it returns false if level 1 was never cleared.
        PlayerPrefs.SetString("level10", "level10");
    }

    public static bool isTenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level10", string.Empty);
        if (cleared.Equals("level10"))
            return true;
        return false;
    }

    // 第十一关是否通关
    public static void saveElevenLevelClear()
    {
        PlayerPrefs.SetString("level11", "level11");
    }

    public static bool isElevenLevelClear()
    {
        // Example: with level1 marked and level11 not, this fetches level11, gets the fallback and
        // returns false, even though isFirstLevelClear returns true.
        string cleared = PlayerPrefs.GetString("level11", string.Empty);
        if (cleared.Equals("level11"))
            return true;
        return false;
    }

    // 第十二关是否通关
    public static void saveTwelveLevelClear()
    {
        PlayerPrefs.SetString("level12", "level12");
    }

    public static bool isTwelveLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level12", string.Empty);
        if (cleared.Equals("level12"))
            return true;
        return false;
    }

    // 第十三关是否通关
    public static void saveThirteenLevelClear()
    {
        PlayerPrefs.SetString("level13", "level13");
    }

    public static bool isThirteenLevelClear()
    {
        // Example: with level 13 cleared and its hints untouched, this returns true while
        // isThirteenLevelHint1Acquire and isThirteenLevelHint2Acquire return false.
        string cleared = PlayerPrefs.GetString("level13", string.Empty);
        if (cleared.Equals("level13"))
            return true;
        return false;
    }

    // 第十四关是否通关
    public static void saveFourteenLevelClear()
    {
        PlayerPrefs.SetString("level14", "level14");
    }

    public static bool isFourteenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level14", string.Empty);
        if (cleared.Equals("level14"))
            return true;
        return false;
    }

    // 第十五关是否通关
    public static void saveFifteenLevelClear()
    {
        PlayerPrefs.SetString("level15", "level15");
    }

    public static bool isFifteenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level15", string.Empty);
        if (cleared.Equals("level15"))
            return true;
        return false;
    }

    // 第十六关是否通关
    public static void saveSixteenLevelClear()
    {
        PlayerPrefs.SetString("level16", "level16");
    }

    public static bool isSixteenLevelClear()
    {
        // Unlike the readers for levels 1 to 15, this calls GetString with the key alone. That
        // overload falls back to the same value the earlier readers pass as string.Empty, so a
        // missing level16 still gives false. Every cleared reader from level 16 to 50 uses this
        // form.
        string cleared = PlayerPrefs.GetString("level16");
        if (cleared.Equals("level16"))
            return true;
        return false;
    }

    // 第十七关是否通关
    public static void saveSeventeenLevelClear()
    {
        PlayerPrefs.SetString("level17", "level17");
    }

    public static bool isSeventeenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level17");
        if (cleared.Equals("level17"))
            return true;
        return false;
    }

    // 第十八关是否通关
    public static void saveEighteenLevelClear()
    {
        PlayerPrefs.SetString("level18", "level18");
    }

    public static bool isEighteenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level18");
        if (cleared.Equals("level18"))
            return true;
        return false;
    }

    // 第十九关是否通关
    public static void saveNineteenLevelClear()
    {
        PlayerPrefs.SetString("level19", "level19");
    }

    public static bool isNineteenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level19");
        if (cleared.Equals("level19"))
            return true;
        return false;
    }

    // 第二十关是否通关
    public static void saveTwentyLevelClear()
    {
        PlayerPrefs.SetString("level20", "level20");
    }

    public static bool isTwentyLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level20");
        if (cleared.Equals("level20"))
            return true;
        return false;
    }

    // 第二十一关是否通关
    public static void saveTwentyOneLevelClear()
    {
        PlayerPrefs.SetString("level21", "level21");
    }

    public static bool isTwentyOneLevelClear()
    {
        // Example: before saveTwentyOneLevelClear() runs this returns false, and after it this
        // returns true. The writer takes no argument, so this pair can never store anything but
        // the marker.
        string cleared = PlayerPrefs.GetString("level21");
        if (cleared.Equals("level21"))
            return true;
        return false;
    }

    // 第二十二关是否通关
    public static void saveTwentyTwoLevelClear()
    {
        PlayerPrefs.SetString("level22", "level22");
    }

    public static bool isTwentyTwoLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level22");
        if (cleared.Equals("level22"))
            return true;
        return false;
    }

    // 第二十三关是否通关
    public static void saveTwentyThreeLevelClear()
    {
        PlayerPrefs.SetString("level23", "level23");
    }

    public static bool isTwentyThreeLevelClear()
    {
        // Example: saveTwentyThreeLevelClear() runs, PlayerPrefs is written out and the game
        // restarts. The next run fetches level23, matches it and returns true with no further
        // save.
        string cleared = PlayerPrefs.GetString("level23");
        if (cleared.Equals("level23"))
            return true;
        return false;
    }

    // 第二十四关是否通关
    public static void saveTwentyFourLevelClear()
    {
        PlayerPrefs.SetString("level24", "level24");
    }

    public static bool isTwentyFourLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level24");
        if (cleared.Equals("level24"))
            return true;
        return false;
    }

    // 第二十五关是否通关
    public static void saveTwentyFiveLevelClear()
    {
        PlayerPrefs.SetString("level25", "level25");
    }

    public static bool isTwentyFiveLevelClear()
    {
        // The reader fetches and compares on every call with no caching, so a marker written
        // earlier in the same session is reported at once.
        string cleared = PlayerPrefs.GetString("level25");
        if (cleared.Equals("level25"))
            return true;
        return false;
    }

    // 第二十六关是否通关
    public static void saveTwentySixLevelClear()
    {
        PlayerPrefs.SetString("level26", "level26");
    }

    public static bool isTwentySixLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level26");
        if (cleared.Equals("level26"))
            return true;
        return false;
    }

    // 第二十七关是否通关
    public static void saveTwentySevenLevelClear()
    {
        PlayerPrefs.SetString("level27", "level27");
    }

    public static bool isTwentySevenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level27");
        if (cleared.Equals("level27"))
            return true;
        return false;
    }

    // 第二十八关是否通关
    public static void saveTwentyEightLevelClear()
    {
        PlayerPrefs.SetString("level28", "level28");
    }

    public static bool isTwentyEightLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level28");
        if (cleared.Equals("level28"))
            return true;
        return false;
    }

    // 第二十九关是否通关
    public static void saveTwentyNineLevelClear()
    {
        PlayerPrefs.SetString("level29", "level29");
    }

    public static bool isTwentyNineLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level29");
        if (cleared.Equals("level29"))
            return true;
        return false;
    }

    // 第三十关是否通关
    public static void saveThirtyLevelClear()
    {
        PlayerPrefs.SetString("level30", "level30");
    }

    public static bool isThirtyLevelClear()
    {
        // Example for level 30: before saveThirtyLevelClear() the fetch returns the fallback and
        // the result is false. After it, the fetch returns level30 and the result is true, which
        // carries into later sessions once PlayerPrefs is written out.
        string cleared = PlayerPrefs.GetString("level30");
        if (cleared.Equals("level30"))
            return true;
        return false;
    }

    // 第三十一关是否通关
    public static void saveThirtyoneLevelClear()
    {
        PlayerPrefs.SetString("level31", "level31");
    }

    public static bool isThirtyoneLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level31");
        if (cleared.Equals("level31"))
            return true;
        return false;
    }

    // 第三十二关是否通关
    public static void saveThirtytwoLevelClear()
    {
        PlayerPrefs.SetString("level32", "level32");
    }

    public static bool isThirtytwoLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level32");
        if (cleared.Equals("level32"))
            return true;
        return false;
    }

    // 第三十三关是否通关
    public static void saveThirtythreeLevelClear()
    {
        PlayerPrefs.SetString("level33", "level33");
    }

    public static bool isThirtythreeLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level33");
        if (cleared.Equals("level33"))
            return true;
        return false;
    }

    // 第三十四关是否通关
    public static void saveThirtyfourLevelClear()
    {
        PlayerPrefs.SetString("level34", "level34");
    }

    public static bool isThirtyfourLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level34");
        if (cleared.Equals("level34"))
            return true;
        return false;
    }

    // 第三十五关是否通关
    public static void saveThirtyfiveLevelClear()
    {
        PlayerPrefs.SetString("level35", "level35");
    }

    public static bool isThirtyfiveLevelClear()
    {
        // Example: levels 34 and 35 each have their own marker, and clearing 35 writes only
        // level35, so isThirtyfourLevelClear keeps its earlier answer.
        string cleared = PlayerPrefs.GetString("level35");
        if (cleared.Equals("level35"))
            return true;
        return false;
    }

    // 第三十六关是否通关
    public static void saveThirtysixLevelClear()
    {
        PlayerPrefs.SetString("level36", "level36");
    }

    public static bool isThirtysixLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level36");
        if (cleared.Equals("level36"))
            return true;
        return false;
    }

    // 第三十七关是否通关
    public static void saveThirtysevenLevelClear()
    {
        PlayerPrefs.SetString("level37", "level37");
    }

    public static bool isThirtysevenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level37");
        if (cleared.Equals("level37"))
            return true;
        return false;
    }

    // 第三十八关是否通关
    public static void saveThirtyeightLevelClear()
    {
        PlayerPrefs.SetString("level38", "level38");
    }

    public static bool isThirtyeightLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level38");
        if (cleared.Equals("level38"))
            return true;
        return false;
    }

    // 第三十九关是否通关
    public static void saveThirtynineLevelClear()
    {
        PlayerPrefs.SetString("level39", "level39");
    }

    public static bool isThirtynineLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level39");
        if (cleared.Equals("level39"))
            return true;
        return false;
    }

    // 第四十关是否通关
    public static void saveFourtyLevelClear()
    {
        PlayerPrefs.SetString("level40", "level40");
    }

    public static bool isFourtyLevelClear()
    {
        // Example: with level40 marked and level4 not, this returns true while isFourLevelClear
        // returns false, since level4 is a different whole key.
        string cleared = PlayerPrefs.GetString("level40");
        if (cleared.Equals("level40"))
            return true;
        return false;
    }

    // 第四十一关是否通关
    public static void saveFourtyoneLevelClear()
    {
        PlayerPrefs.SetString("level41", "level41");
    }

    public static bool isFourtyoneLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level41");
        if (cleared.Equals("level41"))
            return true;
        return false;
    }

    // 第四十二关是否通关
    public static void saveFourtytwoLevelClear()
    {
        PlayerPrefs.SetString("level42", "level42");
    }

    public static bool isFourtytwoLevelClear()
    {
        // Example: with level42 marked and level41 not, this returns true and
        // isFourtyoneLevelClear returns false, because each reader checks only its own level.
        string cleared = PlayerPrefs.GetString("level42");
        if (cleared.Equals("level42"))
            return true;
        return false;
    }

    // 第四十三关是否通关
    public static void saveFourtythreeLevelClear()
    {
        PlayerPrefs.SetString("level43", "level43");
    }

    public static bool isFourtythreeLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level43");
        if (cleared.Equals("level43"))
            return true;
        return false;
    }

    // 第四十四关是否通关
    public static void saveFourtyfourLevelClear()
    {
        PlayerPrefs.SetString("level44", "level44");
    }

    public static bool isFourtyfourLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level44");
        if (cleared.Equals("level44"))
            return true;
        return false;
    }

    // 第四十五关是否通关
    public static void saveFourtyfiveLevelClear()
    {
        PlayerPrefs.SetString("level45", "level45");
    }

    public static bool isFourtyfiveLevelClear()
    {
        // Example: saving level45hint1 as 1 does not mark level 45 cleared, so this still fetches
        // level45, finds nothing and returns false.
        string cleared = PlayerPrefs.GetString("level45");
        if (cleared.Equals("level45"))
            return true;
        return false;
    }

    // 第四十六关是否通关
    public static void saveFourtysixLevelClear()
    {
        PlayerPrefs.SetString("level46", "level46");
    }

    public static bool isFourtysixLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level46");
        if (cleared.Equals("level46"))
            return true;
        return false;
    }

    // 第四十七关是否通关
    public static void saveFourtysevenLevelClear()
    {
        PlayerPrefs.SetString("level47", "level47");
    }

    public static bool isFourtysevenLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level47");
        if (cleared.Equals("level47"))
            return true;
        return false;
    }

    // 第四十八关是否通关
    public static void saveFourtyeightLevelClear()
    {
        PlayerPrefs.SetString("level48", "level48");
    }

    public static bool isFourtyeightLevelClear()
    {
        // Example: on a fresh install there is no level48 key, the fallback fails the comparison,
        // and this returns false until saveFourtyeightLevelClear() runs.
        string cleared = PlayerPrefs.GetString("level48");
        if (cleared.Equals("level48"))
            return true;
        return false;
    }

    // 第四十九关是否通关
    public static void saveFourtynineLevelClear()
    {
        PlayerPrefs.SetString("level49", "level49");
    }

    public static bool isFourtynineLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level49");
        if (cleared.Equals("level49"))
            return true;
        return false;
    }

    // 第五十关是否通关
    public static void saveFiftyLevelClear()
    {
        // Level 50 is the last level with a cleared helper, and the marker written is level50,
        // matching the comparison in isFiftyLevelClear.
        PlayerPrefs.SetString("level50", "level50");
    }

    public static bool isFiftyLevelClear()
    {
        string cleared = PlayerPrefs.GetString("level50");
        if (cleared.Equals("level50"))
            return true;
        return false;
    }
}
