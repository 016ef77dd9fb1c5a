/*
 * Static helpers shared across the game: display names, colors and sprites for item parts, reward
 * types and abilities; spending and granting gold, diamonds and potions through GameOption and
 * PotionMgr; rotations toward a point; random rolls, shuffles and distinct draws; and a check for
 * a pointer or touch over UI. Lookups fall back to an empty string or a default sprite or color
 * for unlisted cases.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Util
{
    /// <summary>
    /// Returns the display name for a part, or an empty string for parts not listed.
    /// </summary>
    public static string GetItemName(ItemParts parts) {
        string name = string.Empty;
        switch (parts) {
            case ItemParts.ARMOR:
            name = "갑옷";
            break;
            case ItemParts.HELMET:
            name = "투구";
            break;
            case ItemParts.SHOES:
            name = "신발";
            break;
            case ItemParts.WEAPON:
            name = "발차기";
            break;
            case ItemParts.NECK:
            name = "목걸이";
            break;
            case ItemParts.EARRING:
            name = "귀걸이";
            break;
        }
        return name;
    }

    /// <summary>
    /// Diamond cost grows with the square of the level, so level 3 costs 900. In int arithmetic the
    /// product passes int.MaxValue from level 4635 and wraps.
    /// </summary>
    public static int GetUpgradeDia(int lv) {
        int diaUpgrade = 100;
        return diaUpgrade * lv * lv;
    }

    /// <summary>
    /// Indexes 1 and 2 pick the B and C potion sprites; every other index keeps the A sprite.
    /// </summary>
    public static Sprite GetPotionImage(int index) {
        Sprite image = Singleton<ScriptMgr>.Instance.GetSprite("potion_1_A", SpritesType.POTION);
        switch(index)
        {
            case 1:
                image = Singleton<ScriptMgr>.Instance.GetSprite("potion_1_B", SpritesType.POTION);
                break;
            case 2:
                image = Singleton<ScriptMgr>.Instance.GetSprite("potion_1_C", SpritesType.POTION);
                break;

        }
        return image;
    }

    /// <summary>
    /// Diamonds map to magenta, potions to green, and gold and every other type to yellow.
    /// </summary>
    public static Color GetRewardColor(RewardType type) {
        Color color = Color.yellow;
        switch (type) {
            case RewardType.DIA:
            color = Color.magenta;
            break;
            case RewardType.POTION:
            color = Color.green;
            break;
        }
        return color;
    }

    /// <summary>
    /// Falls back to the coin sprite for gold and for any type other than diamonds and potions.
    /// </summary>
    public static Sprite GetRewardImage(RewardType type) {
        Sprite sprite = Singleton<ScriptMgr>.Instance.GetSprite("coin_small_1", SpritesType.REWARD);
        switch(type) {
            case RewardType.DIA:
            sprite = Singleton<ScriptMgr>.Instance.GetSprite("gem_A_1", SpritesType.REWARD);
            break;
            case RewardType.POTION:
            sprite = Singleton<ScriptMgr>.Instance.GetSprite("potion", SpritesType.REWARD);
            break;
        }
        return sprite;
    }

    /// <summary>
    /// Checks first and charges second, so nothing is deducted when the balance falls short. gold
    /// is the amount in whichever currency type names. The coin sound plays only on success. A type
    /// outside the three cases passes both switches and returns true with nothing charged.
    /// </summary>
    public static bool UseGoldRewardType(int gold, RewardType type) {
        switch(type) {
            case RewardType.GOLD:
            if (SingletonMonoBehaviour<GameOption>.Instance.gold < gold)
                return false;
            break;

            case RewardType.DIA:
            
            if (SingletonMonoBehaviour<GameOption>.Instance.dia < gold)
                return false;
            break;

            case RewardType.POTION: {
                // PotionMgr's answer alone decides whether the potion charge goes ahead.
                bool isValid  = Singleton<PotionMgr>.Instance.IsValidUseReward(gold);
                if (isValid == false)
                    return false;
            }
            break;
        }

        switch (type) {
                case RewardType.GOLD:
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(-gold);
                break;

                case RewardType.DIA:
                SingletonMonoBehaviour<GameOption>.Instance.AddDia(-gold);
                break;

                case RewardType.POTION:
                //얼맹이 만큼만 지우기
                Singleton<PotionMgr>.Instance.AllAdd(-gold);
                break;
            }
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");
        return true;
    }

    /// <summary>
    /// Checks and charges only GOLD and DIA, so POTION or any other type returns true without
    /// deducting anything.
    /// </summary>
    public static bool UseGoldRewardType(BigInteger gold, RewardType type) {
        switch (type) {
            case RewardType.GOLD:
            if (SingletonMonoBehaviour<GameOption>.Instance.gold < gold)
                return false;
            break;

            case RewardType.DIA:
            if (SingletonMonoBehaviour<GameOption>.Instance.dia < gold)
                return false;
            break;

        }

        switch (type) {
            case RewardType.GOLD:
            SingletonMonoBehaviour<GameOption>.Instance.AddGold(-gold);
            break;

            case RewardType.DIA:
            SingletonMonoBehaviour<GameOption>.Instance.AddDia(-gold);
            break;

        }
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");
        return true;
    }

    public static string GetRewardName(RewardType type) {
        string name = string.Empty;
        switch (type) {
            case RewardType.GOLD:
            name = "골드";
            break;
            case RewardType.DIA:
            name = "다이아";
            break;
            case RewardType.POTION:
            name = "물약";
            break;
        }
        return name;
    }

    /// <summary>
    /// Adds the amount to the matching balance, with no sound and no return value.
    /// </summary>
    public static void GetReward(int gold, RewardType type) {
        switch (type) {
            case RewardType.GOLD:
            SingletonMonoBehaviour<GameOption>.Instance.AddGold(gold);
            break;
            case RewardType.DIA:
            SingletonMonoBehaviour<GameOption>.Instance.AddDia(gold);
            break;
            case RewardType.POTION:
            Singleton<PotionMgr>.Instance.AllAdd(gold);
            break;

        }
    }

    /// <summary>
    /// Angle of the vector from p2 to p1 in the XY plane, in degrees, turned about z and offset by
    /// addRotate. For example, p1 at (0,1,0) and p2 at the origin give atan2(1, 0) = 90 degrees.
    /// </summary>
    public static Quaternion GetQuaternionToDest(Vector3 p1, Vector3 p2, float addRotate = 0.0f) {
        float dy = p1.y - p2.y;
        float dx = p1.x - p2.x;
        float theta = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;

        return Quaternion.Euler(0f, 0f, addRotate + theta); // z방향으로 계산
    }

    //능력치를 타입에 맞게 출력해줌
    public static string GetAbilityPrefix(AbilityType type) {
        // Returns an empty string for every type.
        return string.Empty;
    }

    /// <summary>
    /// Appends a percent sign for the six types listed, and returns an empty string for all others.
    /// </summary>
    public static string GetAbilitySuffix(AbilityType type) {
        string str = string.Empty;
        switch(type) {
            case AbilityType.CRI:
            case AbilityType.CRI_CHANCE:
            case AbilityType.GOLD:
            case AbilityType.POTION_PERCENTAGE:
            case AbilityType.DIA_PERCENTAGE:
            case AbilityType.AD_NPC_TIME:
            str += "%";
            break;
        }
        return str;
    }

    /// <summary>
    /// Display name per ability type, or empty for types not listed.
    /// </summary>
    public static string GetAbilityName(AbilityType type) {
        string str = string.Empty;
        switch(type) {
            case AbilityType.ATT:
            str = "공격력";
            break;
            case AbilityType.CRI:
            str = "치명타";
            break;
            case AbilityType.CRI_CHANCE:
            str = "치명타 확률";
            break;
            case AbilityType.HP:
            str = "체력";
            break;
            case AbilityType.AUTO_ATT_TIME:
            str = "자동 공격속도 감소";
            break;
            case AbilityType.DIA_PERCENTAGE:
            str = "보석 획득 확률";
            break;
            case AbilityType.POTION_PERCENTAGE:
            str = "물약 획득 확률";
            break;
            case AbilityType.AD_NPC_TIME:
            str = "새 출현 확률";
            break;
            case AbilityType.GOLD:
            str = "골드 획득 증가";
            break;
            case AbilityType.AVOID:
            str = "회피";
            break;
            case AbilityType.PENETRATE:
            str = "관통";
            break;
            case AbilityType.DEF:
            str = "방어력";
            break;
        }
        return str;
    }

    /// <summary>
    /// Swaps two randomly picked slots, once per element. Both picks may hit the same slot, which
    /// leaves that step a no-op. An empty list is left as it is.
    /// </summary>
    public static void ShuffleList<T>(ref List<T> list) {
        int cnt = list.Count;
        int selectIndex1 = 0;
        int selectIndex2 = 0;
        T temp;
        //카드 섞기
        for (int i = 0; i < cnt; ++i) {
            selectIndex1 = UnityEngine.Random.Range(0, cnt);
            selectIndex2 = UnityEngine.Random.Range(0, cnt);

            temp = list[selectIndex1];
            list[selectIndex1] = list[selectIndex2];
            list[selectIndex2] = temp;
        }
    }

    /// <summary>
    /// Appends count distinct ints drawn from min up to but not including max. When a draw repeats
    /// an earlier one, i steps back so that slot is drawn again. count must not exceed max - min,
    /// or the loop never ends. For example, count 3 over 0 to 5 might append 4, 0, 2.
    /// </summary>
    public static void RandomNoOverlap(ref List<int> list, int count, int min, int max) {
        int[] result = new int[count];
        for (int i = 0; i < count; ++i) {
            result[i] = Rand(min, max);
            for (int j = 0; j <= i; ++j) {
                if (result[i] == result[j] && j != i) {
                    i--;
                }
            }

        }
        // Grows capacity once so the adds below do not reallocate.
        list.Capacity = list.Count + count;
        for (int i = 0; i < count; i++)
            list.Add(result[i]);
    }

    /// <summary>
    /// Yaw about y toward p1 from p2 on the XZ plane. atan2(dx, dz) makes +z read as 0 degrees and
    /// +x as 90.
    /// </summary>
    public static Quaternion GetDotVector(Vector3 p1, Vector3 p2) {
        float dz = p1.z - p2.z;
        float dx = p1.x - p2.x;
        //(x,z)
        float theta = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg;

        return Quaternion.Euler(0f, theta, 0f); // y방향으로 계산
    }

    /// <summary>
    /// Percent-chance roll: a value of 25 succeeds about one time in four. Zero or less never
    /// succeeds, and 100 or more always does because the roll never exceeds 100.
    /// </summary>
    public static bool Rand(float value) {
        if (value <= 0f)
            return false;
        float roll = UnityEngine.Random.Range(0f, 100f);
        if (roll <= value)
            return true;
        return false;
    }

    /// <summary>
    /// Unity's float Range includes both min and max.
    /// </summary>
    public static float Rand(float min, float max) {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// Unity's int Range excludes max, so Rand(0, 3) returns 0, 1 or 2.
    /// </summary>
    public static int Rand(int min, int max) {
        return UnityEngine.Random.Range(min, max);
    }

    ///<summary>
    /// 기존의  Color의 색상값 중 Alpha값만 바꾸어 반환
    ///</summary>
    public static Color ChangeAlpha(Color color, float alpha) {
        // Color is a struct, so this edits a copy and the caller's value is unchanged.
        Color _color = color;
        _color.a = alpha;
        return _color;
    }

    /// <summary>
    /// Returns true if the mouse pointer, any active touch, or a raycast at the mouse position hits
    /// something the EventSystem raycasters see. Needs EventSystem.current to exist.
    /// </summary>
    public static bool IsPointerOverGameObject() {
        //check mouse
        if (EventSystem.current.IsPointerOverGameObject())
            return true;
        // The parameterless check covers only the mouse pointer, so each touch is tested by its
        // fingerId.
        if (Input.touchCount > 0) {
           
            Touch[] touches =Input.touches;
            foreach (Touch touch in touches) {
                if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                    return true;
            }

        }
        //check touch
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return results.Count > 0;
    }

}
