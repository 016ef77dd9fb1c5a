/*
 * Record of one running cooldown: its id, seconds left, starting seconds and the UI to notify.
 */
using UnityEngine;

public class CoolTimeInfo {
	public int index;
	public float currtime;
	public float scriptTime;
	public CoolTimeUI ui;
}
