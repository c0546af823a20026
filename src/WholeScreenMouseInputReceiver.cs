/*
 * Reports whether the left mouse button was held on any physics step, by setting the inputReceived
 * flag inherited from the base class.
 */
using UnityEngine;

// captures any input to the mouse and reports it
public class WholeScreenMouseInputReceiver : InputReceiver {
	
	void Start () {
		
	}
	
	/* 
	 * I have no idea why this works but it's the only thing that seems to 
	 * work and behave well enough that we can recieve one of our very choppy/sparse 
	 * input touches.  Additional hours should be wasted on discovering why things 
	 * are behaving this way if we have nothing better to do.  There is an alternate 
	 * approach that just listens for mouse down which is choppy but the frame gets 
	 * absolutely decimated.  Also there's an approach with update() instead of 
	 * fixedupdate but with the way it calls input it issues a shit ton of triggers.  
	 * The real solution is probably contained in the input class but getting 
	 * ahold of that puppy is tough, if anybody want's to point out exactly 
	 * what difference calling methods through fixed update instead of update 
	 * makes that'd be awesome.
	 */
	void FixedUpdate () {
		// This checks whether the button is held rather than newly pressed, so holding it sets the
		// flag on every step; this class only ever sets the flag to true.
		if(Input.GetMouseButton(0)){
			inputReceived = true;
		}
	}
}
