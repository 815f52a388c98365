using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TextGui : MonoBehaviour
{
	public string stringToEdit;

	public Transform car;

	public Transform prefabGATE;

	public TextGui()
	{
		stringToEdit = "Dots:";
	}

	public virtual void OnGUI()
	{
		// TextArea returns the edited text, so assigning it back keeps typing from the player;
		// 5000 caps its length.
		stringToEdit = GUI.TextArea(new Rect((float)10, (float)120, (float)400, (float)250), stringToEdit, 5000);
	}

	public virtual void Update()
	{
	}

	public virtual void updateGUI()
	{
		// Appends one line "position#rotation" of the car to the log, then drops a gate at that
		// same pose.
		stringToEdit = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(stringToEdit, "\n"), (object)((Component)car).transform.position), "#"), (object)((Component)car).transform.rotation);
		createGate();
	}

	public virtual void createGate()
	{
		UnityEngine.Object.Instantiate(prefabGATE, car.transform.position, car.transform.rotation);
	}
}
