/*
 * Runs an eight-horse race: while started, each frame checks every horse named Horse0 to Horse7,
 * and each one past the finish line is recorded once, in order, with the timer's displayed text at
 * that moment. When all eight are recorded, or Escape is pressed, completeRace writes places and
 * times into each horse's own Place and Score rows and shows the results. Space starts the race,
 * plus resets it, and Return hides the logo.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Main : MonoBehaviour {
	
	bool winner = false;
	ArrayList rankings = new ArrayList();
	ArrayList times = new ArrayList();
	bool started = false;
	// Use this for initialization
	void Start () {
		resetGame();
	}
	
	// Update is called once per frame
	void Update () {
		// After completeRace clears started, this check stops, so the results are written only
		// once per race.
		if (started){
			if (rankings.Count < 8){
				for (int i=0; i < 8; i++){
					checkComplete(i);
				}
			}else {
				completeRace();
			}
		}
		
		handleKeys();
	}
	
	void resetGame(){
		//Show Logo
		GameObject theLogo = GameObject.Find("LogoImage");
		theLogo.GetComponent<Renderer>().enabled = true;
		
		//Reset's  all horses
		for (int i = 0; i < 8; i ++){
			GameObject theHorse = GameObject.Find("Horse" + i);
			// The start line is x = -8.22; y and z are kept, so each horse stays in its own lane.
			theHorse.transform.position = new Vector3(-8.22f, theHorse.transform.position.y, theHorse.transform.position.z);
		}
		
		rankings.Clear();
		times.Clear();
		
		//Hide's Scores
		GameObject finalScores  = GameObject.Find("FinalScores");
		finalScores.GetComponent<Renderer>().enabled = false;
		
		//Hide's Final UI
		GameObject finalScreen = GameObject.Find("Final");
		finalScreen.GetComponent<Canvas>().enabled = false;
		
		GameObject timer = GameObject.Find("Timer");
		timer.GetComponent<UnityEngine.UI.Text>().text = "00:00:00";
		// Only the clock is stopped here; the timer restarts from zero on its own when Space is
		// pressed.
		timer.GetComponent<timer>().stopTimer();
		
		started = false;
		
	}
	
	void checkComplete(int x){
		GameObject theHorse = GameObject.Find("Horse" + x);
		
		// The finish line is x = 8, about 16.2 units from the start.
		if (theHorse.transform.position.x > 8f){
			winner = true;
			
			//What place did they come in?
			if (!rankings.Contains (x)){ //x isnt already in there...
				// rankings and times are parallel lists: times[i] is the finish time of horse
				// rankings[i].
				rankings.Add(x);
				GameObject timer = GameObject.Find("Timer");
				times.Add(timer.GetComponent<UnityEngine.UI.Text>().text);
			}
		}
	}
	
	void completeRace(){
		started = false;
		GameObject.Find("Timer").GetComponent<timer>().stopTimer();
		
		for (int i =0; i < rankings.Count; i++){
			// rankings[i] is a horse index, so if Horse3 finishes first, rankings[0] is 3 and
			// Place3 shows "1st" with Score3 showing times[0].
			GameObject theName = GameObject.Find ("Place" + rankings[i]);
			
			string nameString = string.Empty;
			// The finisher's own row gets the label of its finish position i.
			switch (i){
				case 0:
				nameString = "1st";
				break;
				case 1:
				nameString = "2nd";
				break;
				case 2:
				nameString = "3rd";
				break;
				case 3:
				nameString = "4th";
				break;
				case 4:
				nameString = "5th";
				break;
				case 5:
				nameString = "6th";
				break;
				case 6:
				nameString = "7th";
				break;
				case 7:
				nameString = "8th";
				break;
			}
			
			theName.GetComponent<UnityEngine.UI.Text>().text = nameString;
			
			GameObject theScore = GameObject.Find ("Score" + rankings[i]);
			theScore.GetComponent<UnityEngine.UI.Text>().text = times[i].ToString();
			
		}
		
		for (int i =0; i < 8; i++){
			// Escape can end the race early, so horses missing from rankings get "No Finish" and
			// no time on the rows matching their index.
			if (!rankings.Contains(i)){
				GameObject theName = GameObject.Find ("Place" + i);
				theName.GetComponent<UnityEngine.UI.Text>().text = "No Finish";
				GameObject.Find ("Score" + i).GetComponent<UnityEngine.UI.Text>().text = string.Empty;
			}
		}
		GameObject finalScores  = GameObject.Find("FinalScores");
		finalScores.GetComponent<Renderer>().enabled = true;
		
		GameObject finalScreen = GameObject.Find("Final");
		finalScreen.GetComponent<Canvas>().enabled = true;
		
		
		
	}
	
	void startRace(){
		started = true;
	}
	
	void handleKeys(){
		if (Input.GetKeyDown("return")){
			GameObject theLogo = GameObject.Find("LogoImage");
			theLogo.GetComponent<Renderer>().enabled = false;
		}
		if (!started){
			if (Input.GetKeyDown("space")){
				startRace();
			}
		}
		if (Input.GetKeyDown("+")){
			resetGame();
		}
		if (Input.GetKeyDown ("escape")){
			completeRace();
		}
	}
}
