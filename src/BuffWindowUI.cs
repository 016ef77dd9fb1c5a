/*
 * A pooled buff icon that counts its duration down. When it expires, it removes itself from
 * WindowBuffMgrUI and returns to the first window buff pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffWindowUI : MonoBehaviour {

	Image image = null;

	[HideInInspector] public int index;
	public float value;
	float time;
	bool isCounting = false;

	/// <summary>
	/// Original duration given to Set. ExtendTime leaves it unchanged, so WindowBuffMgrUI keeps
	/// matching the same icon.
	/// </summary>
	float setTime;

	void Awake(){
		image = GetComponent<Image> ();
	}

	void OnEnable(){
		transform.localPosition = Vector3.zero;
	}

	public float GetTime(){
		return setTime;
	}

	public void ExtendTime(float _time){
		// Restarts the countdown from the given value instead of adding to the time that remains.
		time = _time;
	}

	public void Set(int _index, float _value, Sprite _image, float _time){
		index = _index;
		value = _value;
		time = _time;
		setTime = time;
		image.sprite = _image;

		isCounting = true;

		// A time of -1 marks a buff with no countdown, so Update never expires it.
		if (time == -1) {
			isCounting = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isCounting) {
			time -= Time.deltaTime;
			if (time <= 0) {
				isCounting = false;
				// The icon is unregistered before it is released, so the manager never matches an
				// object that is back in the pool.
				SingletonMonoBehaviour<WindowBuffMgrUI>.Instance.DeActive (this);
				ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.windowBuffList [0];
				pool.ReleaseObject (gameObject);
			}
		}
	}

	void OnDisable(){
		isCounting = false;
	}
}
