using UnityEngine;

public class Horse : MonoBehaviour {
	
	private Animator anim;
	public bool footDown;
	public string leftKey;
	public string rightKey;
	/// <summary>
	/// Frames left before the gallop animation freezes; every accepted key press resets it to 20.
	/// </summary>
	public int timeout =10;
	private bool started = false;
	private bool shitMode = false;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
		anim.speed = 0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown("space")){
			started = true;
		}

		if (Input.GetKeyDown("[")){
			shitMode = true;
		}

		if (started){
			if (Input.GetKeyDown(leftKey))
			{
				processFoot(true);
			}

			if (Input.GetKeyDown(rightKey))
			{
				processFoot(false);
			}

			timeout--;
			if (timeout < 0){
				anim.speed = 0f;
			}
		}
		
		if (shitMode){
			// Roughly a 1 in 15 chance per frame of each foot, so horses drift forward on their
			// own.
			float rand = Mathf.Floor(Random.Range(0, 15));
			if (rand == 0){
				processFoot(true);
			}
			if (rand == 1){
				processFoot(false);
			}
		}
	}
	
	void processFoot(bool down){
		// A step only counts when the left key follows a right key, so players must alternate;
		// repeated left presses do nothing.
		if (down && !footDown){
			timeout = 20;
			anim.Play("HorseRun");
			anim.speed = 1f;
			footDown = true;
			
			
			// A fixed distance per step (as at 60 frames a second), so it does not depend on frame rate.
			transform.position += Vector3.right * (10f / 60f);
		}
		if (down == false){
			if (footDown){
				footDown = false;
				timeout =20;
			}
		}
	}
}
