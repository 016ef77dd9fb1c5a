using UnityEngine;

public class AdNpcDieTrigger : MonoBehaviour
{

    /// <summary>
    /// Kills an AdNpc entering the trigger once; already dead ones are skipped.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        AdNpc npc = coll.GetComponent<AdNpc>();

        if( npc )
        {
            if( npc.isDie )
                return;

            npc.OnDie();
        }
    }
}
