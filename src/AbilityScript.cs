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
    /// Copies all three fields, which are value types, so the copy changes independently of source.
    /// A null source throws.
    /// </summary>
    public AbilityScript(AbilityScript source)
    {
        type = source.type;
        value = source.value;
        add = source.add;
    }
}
