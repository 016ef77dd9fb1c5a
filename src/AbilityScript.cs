using UnityEngine;

public class AbilityScript
{
    public AbilityType type;
    public float value;
    public float add;

    public AbilityScript()
    {
        
    }

    /// <summary>
    /// Copies all three fields, which are value types, so the copy changes independently of dest. A
    /// null dest throws.
    /// </summary>
    public AbilityScript(AbilityScript dest)
    {
        type = dest.type;
        value = dest.value;
        add = dest.add;
    }
}
