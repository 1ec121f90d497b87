using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {
	System.DateTime clock;
	string currentClock ="00:00:00";
	public bool started = false;
	
	public void startTimer(){
		clock = System.DateTime.Now;
		started = true;
	}
	
	public void stopTimer (){
		started = false;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (started){
			System.TimeSpan ts = (System.DateTime.Now - clock);
			// Parts are not zero padded, so 1 min 5 s 30 ms shows as "1:5:30".
			currentClock = ts.Minutes.ToString() + ":" + ts.Seconds.ToString() +":" + ts.Milliseconds.ToString();
			GetComponent<Text>().text  = currentClock;
		}
		
		// Space starts the clock from zero, unless it is already running.
		if (!started && Input.GetKeyDown("space")){
			startTimer();
		}
		if (Input.GetKeyDown("escape")){
			stopTimer();
		}
	}
}
