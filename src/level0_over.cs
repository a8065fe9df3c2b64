/*
 * On start marks level 0 as passed and schedules a timer whose callback loads level 122.
 */
using UnityEngine;
using IxlaVan;
public class level0_over : MonoBehaviour {

	void Start () {
		IxlaVan.timerManager.GetInstance().addTimer(1, new Timer.TimerCallback(next));
		GameManager.SetPassLevel(0);
	}

	private void next(int id, object obj)
	{
		GameManager.GetInstance().loadLevel(122);
	}

	void Update () {
	
	}
}
