/*
 * Base for input sources: hasInput reports a pending flag once, then clears it.
 */
using UnityEngine;




public abstract class InputReceiver : MonoBehaviour
{	
	protected bool inputReceived;

	public bool hasInput()
	{
		bool output = inputReceived;
		if(inputReceived)
			inputReceived = false;
		return output;
	}


}
