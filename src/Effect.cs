/*
 * Pooled visual effect driven by an EffectScript chosen by scriptIndex. An Initialize overload
 * places it at a transform, owner or point, schedules ReleaseObject after its lifetime and matches
 * child audio to the sound setting. ReleaseObject unregisters owner-bound instances from
 * EffectMgr, returns the object to its pool by script index and may launch a linked follow-up
 * effect. SetScript must run before Initialize, since the overloads read script.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    public EffectScript script;
    public BaseCharacter owner;
    public float time;
    public int scriptIndex;

    public void SetScript()
    {
        script = Singleton<ScriptMgr>.Instance.effectScript[scriptIndex];
    }

    public void Initialize(Transform parent)
    {
        Initialize();

        // When flagged, the script position replaces the parent position as a world position;
        // attaching then overrides both.
        transform.position = parent.position;
        if (script.isScriptPosition)
        {
            transform.position = script.position;
        }

        if (script.isOwnerRot)
        {
            transform.rotation = parent.rotation;
        }

        if (script.isAttach)
        {
            // Zeroing and then Translate leaves the script offset in the transform's values, and
            // SetParent with worldPositionStays false keeps those values as a local offset from
            // the parent.
            transform.position = Vector3.zero;
            transform.Translate(script.position);
            transform.SetParent(parent, false);
        }
    }

    public void Initialize(BaseCharacter _owner)
    {
        owner = _owner;
        Initialize(owner.position);
        if (script.isOwnerRot)
        {
            transform.rotation = _owner.transform.rotation;
        }
        if (script.isAttach)
        {
            transform.position = Vector3.zero;
            transform.Translate(script.position);
            transform.SetParent(owner.transform, false);
        }
        if (script.isScriptPosition)
        {
            transform.position = script.position;
        }
    }

    public void Initialize()
    {
        // A positive time set beforehand, as EffectMgr does for timed owner effects, overrides
        // script.life; for example, time 2 releases the effect after 2 seconds.
        if (time <= 0)
        {
            time = script.life;
        }

        Invoke("ReleaseObject", time);

        CheckAudio();
    }

    public void Initialize(Vector3 position)
    {
        transform.position = position;
        transform.Translate(script.position);
        if (time <= 0)
        {
            time = script.life;
        }

        Invoke("ReleaseObject", time);

        CheckAudio();
    }

    public void Initialize(Vector3 position, Quaternion rotation)
    {
        transform.rotation = rotation;

        Initialize(position);
    }

    void CheckAudio()
    {
        var audioOn = SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn();

        var audios = GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = audioOn;
        }
    }

    void OnEnable()
    {
        transform.rotation = Quaternion.identity;
    }

    public void ReleaseObject()
    {
        // Cancels the pending timed release, so a manual release is not followed by a second one.
        CancelInvoke();
        if (owner != null)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.RemoveOwnerEff(this);
        }

        var effPool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.effectList[script.index];
        effPool.ReleaseObject(gameObject);

        if (script.link >= 0)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.link, transform.position);
        }
    }

}
