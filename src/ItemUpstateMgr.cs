/// <summary>
/// Adds an ability (upgrade, equipment, background, helper) to a character: value times multi goes
/// to the matching BaseCharacter.Add* method. A negative multi takes it away again.
/// </summary>
public class ItemUpstateMgr : Singleton<ItemUpstateMgr>
{
    public void UpState(BaseCharacter character, AbilityType type, float value, float multi)
    {
        float v = value * multi;
        switch (type)
        {
            case AbilityType.ATT: character.AddAtt(v); break;
            case AbilityType.CRI: character.AddCritical(v); break;
            case AbilityType.CRI_CHANCE: character.AddCriChance(v); break;
            case AbilityType.HP: character.AddHp(v); break;
            // 자동 공격 시간 감소: the value shortens the time between auto attacks.
            case AbilityType.AUTO_ATT_TIME: character.AddAutoAttTime(-v); break;
            case AbilityType.GOLD: character.AddGold(v); break;
            case AbilityType.POTION_TIME_A: character.AddPotionTimeA(v); break;
            case AbilityType.POTION_TIME_B: character.AddPotionTimeB(v); break;
            case AbilityType.POTION_TIME_C: character.AddPotionTimeC(v); break;
            case AbilityType.POTION_PERCENTAGE_A: character.AddPotionPerA(v); break;
            case AbilityType.POTION_PERCENTAGE_B: character.AddPotionPerB(v); break;
            case AbilityType.POTION_PERCENTAGE_C: character.AddPotionPerC(v); break;
            case AbilityType.POTION_PERCENTAGE:
                character.AddPotionPerA(v);
                character.AddPotionPerB(v);
                character.AddPotionPerC(v);
                break;
            case AbilityType.DIA_PERCENTAGE: character.AddDiaPer(v); break;
            case AbilityType.AD_NPC_TIME: character.AddAdNpcTime(v); break;
            case AbilityType.AVOID: character.AddAvoid(v); break;
            case AbilityType.PENETRATE: character.AddPenetrate(v); break;
            case AbilityType.DEF: character.AddDef(v); break;
        }
    }
}
