using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text timerText;
	private void Start()
	{
	}
	private void Update()
	{
		//Creating floats for game's timer
		float timer = Time.timeSinceLevelLoad;
		//hour 0:00
		string hour = ((int)timer / 60).ToString().PadLeft(1, '0');
		//second 0.00
		string second = (timer % 60f).ToString("f2");
		//display timer with above code
		timerText.text = hour.PadLeft(2, '0') + ":" + second.PadLeft(5, '0');

	}
}
