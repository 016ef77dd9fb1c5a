/*
 * A buff button. A click disables it, shows the buff in WindowBuffMgrUI, registers a cooldown with
 * CollTimerMgr and launches the buff on player. CollTimerMgr re-enables it through CoolEnd, and
 * buff and player must be set before the first click.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoolTimeUI : MonoBehaviour {

	public Image whiteImage = null;
	public Image image = null;
	protected Button btn = null;

	protected BuffScript buff;
	protected BaseCharacter player = null;

	protected CoolUIType type;

	protected bool isAuto = false;

	void Awake()
	{
		btn = GetComponent<Button> ();
		btn.onClick.AddListener(() => {OnClicked(false);});
	}

	public void OnAutoClicked(){
		// Toggles auto mode. Turning it on fires the buff at once if the button is currently
		// enabled.
		isAuto = !isAuto;

		if (isAuto && btn.enabled) {
			OnClicked (true);
		}
	}

	public virtual void SetPlayer(BaseCharacter _player)
	{
		player = _player;
	}

	public void Cool(float f){
	}

	void ActiveCollImage()
	{
		whiteImage.enabled = true;
		// Invoke finds the method by its name, so renaming DisableCoolImage would stop the 0.1
		// second flash from ending.
		Invoke ("DisableCoolImage", 0.1f);
	}

	void DisableCoolImage()
	{
		whiteImage.enabled = false;
	}

	public virtual void CoolEnd()
	{
		btn.enabled = true;
		image.fillAmount = 1;
	}

	public virtual void OnClicked(bool isAutoClicked){
		btn.enabled = false;

		float dur = buff.time;
		float delay = 0;
		float value = buff.value;

		SingletonMonoBehaviour<WindowBuffMgrUI>.Instance.Active (buff.index, value, image.sprite, dur);
		SingletonMonoBehaviour<CollTimerMgr>.Instance.Add (type, buff.index, delay, this);

		player.LaunchBuff (buff.index, dur, value); 
	}
}
